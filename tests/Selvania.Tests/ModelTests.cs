using System.Collections.Generic;
using Newtonsoft.Json;
using Selvania.Model;
using Xunit;

namespace Selvania.Tests
{
    public class ModelTests
    {
        [Fact]
        public void ProductImagesExposeTheFirstImageCode()
        {
            var product = new sv_product { sv_p_images = JsonConvert.SerializeObject(new List<ProductImages> { new ProductImages { code = "a.png" }, new ProductImages { code = "b.png" } }) };
            Assert.Equal("a.png", product.sv_p_images2);
            Assert.Equal(2, product.sv_p_imagesList.Count);
        }
    }
}
