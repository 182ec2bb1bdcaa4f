using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.AspNetCore.Builder;
using Newtonsoft.Json;
using Selvania.BLL;
using Selvania.Common;
using Selvania.DAL;
using Selvania.Model;
using Selvania.Model.Map;
using Xunit;

namespace Selvania.Tests
{
    /// <summary>
    /// The shop's server stand-in on a free port of 127.0.0.1, and the local database in a temp folder.
    /// </summary>
    public sealed class ServerFixture : IDisposable
    {
        public const string Account = "18800000001", Password = "123456";
        private readonly WebApplication app;

        public ServerFixture()
        {
            (app, var address) = SelvaniaServer.Program.Start("http://127.0.0.1:0");
            Global.ServerUrl = Global.ImagesUrl = address + "/";
            DataBase.FilePath = Path.Combine(Directory.CreateTempSubdirectory("selvania").FullName, "Selvania.db");
            // Res/sql.json, applied as the login applies it
            Assert.True(LoginService.UpdateDatabase(File.ReadAllText("sql.json")).IsSucc);
        }

        /// <summary>
        /// Logs in as the login form does and keeps the session in Global.Setting.
        /// </summary>
        public ResultInfo<Tuple<sv_userinfo, Check>> Login(string account = Account, string password = Password)
        {
            var result = LoginService.Userlogin(new L_LoginBasis { userName = account, md5PassWord = EncryptHelper.MD5Encrypt(password) });
            if (result.IsSucc) LoginService.SaveSession(result.Data, account);
            return result;
        }

        public void Dispose() => app.StopAsync().GetAwaiter().GetResult();
    }

    /// <summary>
    /// Bills and orders as the counter and the checkout build them.
    /// </summary>
    public static class Shop
    {
        /// <summary>One table as the table map shows it.</summary>
        public static CateringTableModel Table(int id) =>
            ((CashierRegionTableInfoModel)new global::BLL.Restaurant.CateringBLL().GetCashierRegionTableInfo().values).CateringTablePageList.Single(q => q.sv_table_id == id);

        public static order_product Dish(int productId, string name, decimal price, double num = 1) => new order_product
        {
            product_id = productId, product_name = name, product_num = num, product_price = price, product_unitprice = price,
            product_total = price * (decimal)num
        };

        /// <summary>
        /// Holds the dishes on a table (0: no table) as CounterMain.withoutList does and returns the stored bill.
        /// </summary>
        public static without_list Hold(int tableId, params order_product[] dishes)
        {
            var result = new ProductBLL().Post_guadan(new without_list { sv_table_id = tableId, prlist = new List<order_product>(dishes) });
            Assert.True(result.succeed, result.errmsg as string);
            return JsonConvert.DeserializeObject<without_list>(result.values.ToString());
        }

        /// <summary>
        /// The order CashierHome settles for a bill, paid with one method.
        /// </summary>
        public static order_list Order(without_list bill, string payment = "现金", string memberId = "0")
        {
            var total = bill.prlist.Sum(q => q.product_total);
            return new order_list
            {
                prlist = bill.prlist, sv_without_list_id = bill.sv_without_list_id, sv_table_id = bill.sv_table_id, user_cardno = memberId,
                order_payment = payment, order_money = total, order_payment2 = "待收", order_receivable = total,
                order_operator = Global.Setting.Salesclerk.SalesclerkId
            };
        }

        /// <summary>
        /// Holds the dishes without a table and settles them; returns the order's id (values) and number (Result).
        /// </summary>
        public static CheckResult Sell(string payment, string memberId, params order_product[] dishes)
        {
            var result = new ProductBLL().Post_settle(Order(new without_list { prlist = new List<order_product>(dishes) }, payment, memberId));
            Assert.True(result.succeed, result.errmsg as string);
            return result;
        }
    }

    [CollectionDefinition("server")]
    public class ServerCollection : ICollectionFixture<ServerFixture> { }
}
