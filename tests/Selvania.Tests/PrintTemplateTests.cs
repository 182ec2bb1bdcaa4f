using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using Selvania.Common;
using Selvania.DAL;
using Selvania.Model;
using Xunit;

namespace Selvania.Tests
{
    [Collection("server")]
    public class PrintTemplateTests
    {
        private static readonly Encoding Gbk;

        static PrintTemplateTests()
        {
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
            Gbk = Encoding.GetEncoding("gbk");
        }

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
        /// The ESC/POS stream a network printer receives on its port: init, GBK text, table rows in columns, cut.
        /// </summary>
        [Fact]
        public async Task ReceiptBytesReachTheNetworkPrinter()
        {
            var data = Order().ToPrinterTemplateData(new sv_userinfo { sv_us_name = "大小超市" });
            var writer = new EscPosWriter(32, Gbk);
            writer.Line(data.ShopName, EscPosWriter.Align.Center, true, true);
            writer.Rule();
            foreach (var goods in data.GoodsList)
                writer.Row(new[] { goods.Name, goods.Count.ToString("0.##"), goods.TotalPrice.ToString("0.00") }, new[] { 3d, 1d, 1.5d },
                    new[] { EscPosWriter.Align.Left, EscPosWriter.Align.Right, EscPosWriter.Align.Right }, false, false);
            var bytes = writer.ToByte();

            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            try
            {
                var accept = listener.AcceptTcpClientAsync();
                using (var client = new TcpClient())
                {
                    await client.ConnectAsync(IPAddress.Loopback, ((IPEndPoint)listener.LocalEndpoint).Port);
                    await client.GetStream().WriteAsync(bytes, 0, bytes.Length);
                }
                byte[] received;
                using (var printer = await accept)
                using (var buffer = new MemoryStream())
                {
                    await printer.GetStream().CopyToAsync(buffer);
                    received = buffer.ToArray();
                }

                Assert.Equal(bytes, received);
                Assert.Equal(new byte[] { 0x1B, 0x40 }, received.Take(2));
                Assert.Equal(new byte[] { 0x1D, 0x56, 0x42, 0x00 }, received.Skip(received.Length - 4));
                var text = Gbk.GetString(received);
                Assert.Contains("\u001b\u0061\u0001\u001d\u0021\u0011\u001b\u0045\u0001大小超市\n", text);
                Assert.Contains(new string('-', 32) + "\n", text);
                // 32 columns shared 3 : 1 : 1.5 -> 19, 5, 8 (a CJK character takes two)
                Assert.Contains("宫保鸡丁[微辣]" + new string(' ', 9) + "2   76.00\n", text);
                Assert.Contains("可乐" + new string(' ', 19) + "1    5.00\n", text);
            }
            finally
            {
                listener.Stop();
            }
        }

        /// <summary>
        /// PageInfo.SaveTemplate's path: the template is stored under the edited type in the user config and read back when
        /// a printed type that shares it (结账单 prints with the 结账单 editor's template) is built, also after logging in again.
        /// </summary>
        [Fact]
        public void SavedTemplateIsReadBackForTheTypesThatPrintIt()
        {
            server.Login();
            var value = PrintTemplateStore.Merge(PrinterTemplateType.SettleBill, new { PageWidth = 80 });
            Assert.True(LoginService.UpdateUserConfigValue(Global.Setting.Token, PrintTemplateStore.ModuleCode, PrintTemplateStore.ConfigCode, value).IsSucc);
            Assert.Equal(80, (int)PrintTemplateStore.Load<JObject>(PrinterTemplateType.Name1)["PageWidth"]);

            server.Login();
            Assert.Equal(80, (int)PrintTemplateStore.Load<JObject>(PrinterTemplateType.结账单)["PageWidth"]);
            Assert.Null(PrintTemplateStore.Load<JObject>(PrinterTemplateType.GuestBill));
        }
    }
}
