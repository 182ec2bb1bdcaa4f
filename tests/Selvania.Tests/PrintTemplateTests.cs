using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;
using Selvania.Common;
using Selvania.Model;
using Selvania.Model.Extension;
using Xunit;

namespace Selvania.Tests
{
    [Collection("server")]
    public class PrintTemplateTests
    {
        private readonly ServerFixture server;

        public PrintTemplateTests(ServerFixture server) => this.server = server;

        private static order_list Order() => new order_list
        {
            order_running_id = "0000000021",
            sv_catering_grade = "A1",
            order_operator = "李四",
            order_datetime = new DateTime(2026, 1, 2, 12, 30, 0),
            order_receivable = 76m,
            order_payment = "现金",
            order_money = 80m,
            order_change = 4m,
            prlist = new List<order_product>
            {
                new order_product { product_name = "宫保鸡丁", product_num = 2, product_unitprice = 38m, product_total = 76m,
                    ProductTasteList = new List<OrderProductTasteModel> { new OrderProductTasteModel { sv_taste_data_name = "微辣" } } },
                new order_product { product_name = "可乐", product_num = 1, product_unitprice = 5m, product_total = 5m },
            },
        };

        /// <summary>
        /// CashierHome's receipt data: goods with their tastes, totals, the discount and the shop from the user.
        /// </summary>
        [Fact]
        public void OrderBecomesReceiptData()
        {
            var data = Order().ToPrinterTemplateData(new sv_userinfo { sv_us_name = "大小超市", sv_us_phone = "020-0000000" });

            Assert.Equal("大小超市", data.ShopName);
            Assert.Equal("A1", data.TableNo);
            Assert.Equal("李四", data.Cashier);
            Assert.Equal(new[] { "宫保鸡丁[微辣]", "可乐" }, data.GoodsList.Select(q => q.Name));
            Assert.Equal(3m, data.GoodsTatolCount);
            Assert.Equal(81m, data.OriginalPrice);
            Assert.Equal(5m, data.Coupon);
            Assert.Equal(76m, data.PaidIn);

            var labels = Order().ToLabelTemplateData(new sv_userinfo { sv_us_name = "大小超市" });
            Assert.Equal(new[] { 2, 1 }, labels.Select(q => q.Value));
            Assert.Equal("2/2", labels[1].Key.NumberOfDishes);
        }

        /// <summary>
        /// PageInfo.SaveTemplate's path: the template is stored under the edited type in the user config and read back when
        /// a printed type that shares it (结账单 prints with the 结账单 editor's template) is built, also after logging in again.
        /// </summary>
        [Fact]
        public void SavedTemplateIsReadBackForTheTypesThatPrintIt()
        {
            server.Login();
            // SaveTemplate's save (PageInfo itself holds WPF types, which don't load here)
            Assert.True(PrintTemplateSaveExtensions.Save(new { PageWidth = 80 }, PrinterTemplateType.SettleBill).IsSucc);
            Assert.Equal(80, (int)PrintTemplateStore.Load<JObject>(PrinterTemplateType.Name1)["PageWidth"]);

            server.Login();
            Assert.Equal(80, (int)PrintTemplateStore.Load<JObject>(PrinterTemplateType.结账单)["PageWidth"]);
            Assert.Null(PrintTemplateStore.Load<JObject>(PrinterTemplateType.GuestBill));
        }
    }
}
