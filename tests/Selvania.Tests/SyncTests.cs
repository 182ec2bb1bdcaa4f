/*
 * Logs in against the fixture's server and calls the services that fetch categories, products,
 * clerks and printers, checking names, counts and paging against the data that server returns.
 * Login stores the session in Global.Setting, and each service call takes the token read from it.
 */
using System.Linq;
using Selvania.Common;
using Selvania.DAL;
using Xunit;

namespace Selvania.Tests
{
    [Collection("server")]
    public class SyncTests
    {
        /// <summary>
        /// The fixture is kept so the test logs in itself before reading the token.
        /// </summary>
        private readonly ServerFixture server;

        public SyncTests(ServerFixture server) => this.server = server;

        /// <summary>
        /// What DataSynchronize fetches after login: categories, products, clerks, printers.
        /// </summary>
        [Fact]
        public void SynchroniseFetchesTheCatalogueClerksAndPrinters()
        {
            server.Login();
            var token = Global.Setting.Token;

            var first = ProductService.GetFirstCategory(token, true);
            Assert.True(first.IsSucc, first.Msg);
            Assert.Equal(new[] { "热菜", "凉菜", "时令菜", "酒水" }, first.Data.Select(q => q.Name));
            // Without the second argument the same call returns 3 of the 4 top-level categories,
            // so that flag changes which categories come back.
            Assert.Equal(3, ProductService.GetFirstCategory(token).Data.Count);

            // Asks for page 1 with up to 1000 rows of the first top-level category's
            // subcategories; each returned row must carry that category's OnlineId as ParentId.
            var second = ProductService.GetCategoryById(token, first.Data[0].OnlineId, 1, 1000);
            Assert.Equal(new[] { "川菜", "粤菜" }, second.Data.Select(q => q.Name));
            Assert.All(second.Data, q => Assert.Equal(first.Data[0].OnlineId, q.ParentId));

            // Page 1 with a page size of 2: Item1 is the total count (6), and Item2 holds only the
            // two products on that page.
            var products = ProductService.GetProductList(token, 1, 2);
            Assert.True(products.IsSucc, products.Msg);
            Assert.Equal(6, products.Data.Item1);
            Assert.Equal(new[] { "宫保鸡丁", "白切鸡" }, products.Data.Item2.Select(q => q.Name));
            Assert.Equal("白切鸡", ProductService.GetSelectList(token).Data.Single().Name);

            var clerks = EmployeeService.GetEmployeePageList(token);
            Assert.True(clerks.IsSucc, clerks.Msg);
            Assert.Equal(new[] { "张三", "李四" }, clerks.Data.Select(q => q.Name));

            var printers = PrintService.GetPrinterModels(token);
            Assert.Equal(new[] { "热菜厨房", "凉菜间" }, printers.Data.Select(q => q.sv_printer_name));
            var associations = PrintService.GetPrinterAssociated(token);
            // CategoryIdJson holds the category ids joined by a comma, here "2,4" for printer 2.
            Assert.Equal("2,4", associations.Data.Single(q => q.PrinterId == 2).CategoryIdJson);
        }
    }
}
