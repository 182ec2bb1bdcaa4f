/*
 * Covers product data through ProductBLL and ProductService: the sold-out limit list, paging and
 * search, adding products and categories, the set meal's stored groups, and the local sold-out
 * remainder kept in Global.Setting.Products. Page wraps GetMoveHotProductList, casting its untyped
 * values to the product list and passing the page count out.
 */
using System.Collections.Generic;
using System.Linq;
using MelveLor.Counter.Table;
using Model.Product;
using Newtonsoft.Json;
using Selvania.BLL;
using Selvania.Common;
using Selvania.DAL;
using Selvania.Model;
using Xunit;

namespace Selvania.Tests
{
    [Collection("server")]
    public class ProductTests
    {
        private readonly ProductBLL products = new ProductBLL();

        public ProductTests(ServerFixture server) => server.Login();

        /// <summary>
        /// The category is passed as text such as "4,41", "-1,-1" or "1,-1", or as null; as the
        /// barcode case shows, search matches barcodes as well as names.
        /// </summary>
        private List<sv_product> Page(string category, int page, int size, string search, out int pages) =>
            (List<sv_product>)products.GetMoveHotProductList(category, page, size, search, out pages).values;

        [Fact]
        public void SoldOutLimitIsListedAndCancelled()
        {
            // Turning on the limit for 103 with a count of 5 and a remainder of 5 lists it after
            // 白切鸡.
            var cucumber = new sv_product { product_id = 103, sv_is_select = true, sv_select_count = 5, sv_select_remaining = 5 };
            Assert.True(products.OperateProductExtend(cucumber).succeed);
            Assert.Equal(new[] { "白切鸡", "拍黄瓜" }, products.GetSelectList().Select(q => q.sv_p_name));

            cucumber.sv_select_remaining = 6;
            // A remainder of 6, above the count of 5, is refused with a message naming 剩余数量.
            // Saving 103 without the flags takes it off the list.
            Assert.Contains("剩余数量", (string)products.OperateProductExtend(cucumber).errmsg);
            Assert.True(products.OperateProductExtend(new sv_product { product_id = 103 }).succeed);
            Assert.Equal("白切鸡", products.GetSelectList().Single().sv_p_name);
        }

        [Fact]
        public void ProductsArePagedAndSearched()
        {
            int pages;
            // The search 鸡 matches two products. With a page size of 1 there are 2 pages: 宫保鸡丁 on
            // page 1 and 白切鸡 on page 2.
            Assert.Equal("宫保鸡丁", Page(null, 1, 1, "鸡", out pages).Single().sv_p_name);
            Assert.Equal(2, pages);
            Assert.Equal("白切鸡", Page(null, 2, 1, "鸡", out pages).Single().sv_p_name);
            // Category "4,41" with an empty search gives only 青岛啤酒. With "-1,-1", 白切鸡 is found by
            // its barcode.
            Assert.Equal("青岛啤酒", Page("4,41", 1, 20, "", out pages).Single().sv_p_name);
            Assert.Equal("白切鸡", Page("-1,-1", 1, 20, "6900000000102", out pages).Single().sv_p_name);
        }

        [Fact]
        public void AddedProductIsFoundAndItsBarCodeIsItsOwn()
        {
            var product = new sv_product { sv_p_name = "凉拌木耳", sv_p_barcode = "6900000000106", productcategory_id = 2, sv_p_unitprice = 16 };
            Assert.True(products.AddProduct(product).succeed);
            int pages;
            Assert.Equal(16, Page(null, 1, 20, "木耳", out pages).Single().sv_p_unitprice);

            // Adding the same product again fails with 条码已存在, and a product without a name fails
            // with 商品名称不能为空.
            Assert.Equal("条码已存在", products.AddProduct(product).errmsg);
            Assert.Equal("商品名称不能为空", products.AddProduct(new sv_product()).errmsg);

            // 沽清 "+ 新增" (NewProductController) saves the local product through ProductService.
            Assert.True(ProductService.AddProductNew(Global.Setting.Token, new Product { Name = "凉拌海带", BarCode = "6900000000107", CategoryIdOfFirst = 2, UnitPriceOfOriginal = 14 }).IsSucc);
            Assert.Equal(14, Page(null, 1, 20, "海带", out pages).Single().sv_p_unitprice);
        }

        /// <summary>
        /// AddCategoryItem sends a second-level category as sv_productcategory, NewCategory as ProductCategory.
        /// </summary>
        [Fact]
        public void SavedSecondLevelCategoriesAreListedUnderTheirParent()
        {
            // With producttype_id -1 the category is saved under parent 2 and read back by
            // GetCategoryById. Saving the same name again under that parent fails with 分类名称已存在.
            Assert.True(products.OperateProductCategory(new sv_productcategory { productcategory_id = 2, producttype_id = -1, sv_pc_name = "素凉菜" }).succeed);
            Assert.Equal("素凉菜", ProductService.GetCategoryById(Global.Setting.Token, 2, 1, 100).Data.Single().Name);
            Assert.Equal("分类名称已存在", products.OperateProductCategory(new sv_productcategory { productcategory_id = 2, producttype_id = -1, sv_pc_name = "素凉菜" }).errmsg);

            // SaveCategory with ParentId 4 lists 白酒 after the existing 啤酒.
            var saved = ProductService.SaveCategory(Global.Setting.Token, new ProductCategory { Name = "白酒", ParentId = 4 });
            Assert.True(saved.IsSucc, saved.Msg);
            Assert.Equal(new[] { "啤酒", "白酒" }, ProductService.GetCategoryById(Global.Setting.Token, 4, 1, 100).Data.Select(q => q.Name));
        }

        /// <summary>
        /// 套餐: the counter's product page (CounterMain.AsynLoadPage) carries the groups, dishes and member price
        /// that Combination and AddDishes read from the dish.
        /// </summary>
        [Fact]
        public void SetMealCarriesItsGroupsDishesAndMemberPrice()
        {
            int pages;
            // The set meal must have type 2 and a member price of 60. sv_groupjson and
            // combination_new are JSON strings, parsed here into its two groups and the dish ids
            // 101, 103 and 105.
            var set = Page("1,-1", 1, 20, "套餐", out pages).Single();
            Assert.Equal(2, set.sv_product_type);
            Assert.Equal(60, set.sv_p_memberprice);
            Assert.Equal(new[] { "主菜", "小菜酒水" }, JsonConvert.DeserializeObject<List<sv_product_group>>(set.sv_groupjson).Select(q => q.name));
            Assert.Equal(new[] { 101, 103, 105 }, JsonConvert.DeserializeObject<List<sv_combination_barcode>>((string)set.combination_new).Select(q => q.product_list_id));
        }

        /// <summary>
        /// An order placed (CounterMain) lowers the sold-out remainder of the synchronised product; a returned dish raises it.
        /// </summary>
        [Fact]
        public void OrderLowersTheSoldOutRemainderAndReturnRaisesIt()
        {
            // SetMinqing changes the product list held in Global.Setting.Products, so that list is
            // loaded from the server first. The item with OnlineId 102 is changed in place, which
            // is why the chicken variable sees the new remainder.
            Global.Setting.Products = ProductService.GetProductList(Global.Setting.Token, 1, 100).Data.Item2;
            var chicken = Global.Setting.Products.Single(q => q.OnlineId == 102);
            decimal left = chicken.QuantityOfMinqing;
            var line = Shop.Dish(102, "白切鸡", 58, 2);

            // Without the flag the line's quantity of 2 is subtracted (left - 2); with true the
            // same 2 is added back, restoring left.
            DataHelper.SetMinqing(line);
            Assert.Equal(left - 2, chicken.QuantityOfMinqing);
            DataHelper.SetMinqing(line, true);
            Assert.Equal(left, chicken.QuantityOfMinqing);
        }
    }
}
