using System;
using System.Collections.Generic;
using DAL;
using Newtonsoft.Json;
using Selvania.Common;
using Selvania.IDAL;
using Selvania.Model;

namespace Selvania.DAL
{
    /// <summary>
    /// 商品收藏
    /// </summary>
    public class ProductCollectDAL : IProductCollectDAL
    {
        public bool OperateProductCollectByProductId(ProductCollectModel model, bool operateType)
        {
            return HttpUtils.Post("/api/ProductCollect/OperateProductCollectByProductId?key=" + Global.Setting.Token + "&operateType=" + operateType, JsonConvert.SerializeObject(model)).succeed;
        }

        public List<ProductCollectModel> GetProductCollectListByShopUserId(int shopUserId, int pageIndex, int pageSize, string seach)
        {
            CheckResult result = HttpUtils.Get("/api/ProductCollect/GetProductCollectListByShopUserId?key=" + Global.Setting.Token + "&shopUserId=" + shopUserId + "&pageIndex=" + pageIndex + "&pageSize=" + pageSize + "&seach=" + seach);
            return result.succeed && result.values != null ? JsonConvert.DeserializeObject<List<ProductCollectModel>>(result.values.ToString()) : new List<ProductCollectModel>();
        }

        public ProductCollectModel GetProductCollectModelByByByShopUserId(int shopUserId, int productId)
        {
            CheckResult result = HttpUtils.Get("/api/ProductCollect/GetProductCollectModelByByByShopUserId?key=" + Global.Setting.Token + "&shopUserId=" + shopUserId + "&productId=" + productId);
            return result.succeed && result.values != null ? JsonConvert.DeserializeObject<ProductCollectModel>(result.values.ToString()) : null;
        }
    }
}
