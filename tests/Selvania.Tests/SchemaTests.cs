using System;
using System.Data;
using System.IO;
using System.Linq;
using Model;
using Newtonsoft.Json.Linq;
using Selvania.Common;
using Selvania.DAL;
using Selvania.Model;
using Selvania.Model.Map;
using Xunit;

namespace Selvania.Tests
{
    [Collection("server")]
    public class SchemaTests
    {
        public SchemaTests(ServerFixture server) { }

        /// <summary>
        /// Applies Res/sql.json again (drop, then create), then stores and reads a row of
        /// every local table through the program's own classes.
        /// </summary>
        [Fact]
        public void ShippedSchemaHoldsTheLocalTables()
        {
            ServerFixture.ApplySchema();

            Assert.True(LoginService.UpdateLoginHistory(new LoginHistory { Account = "18800000001", UserId = "10001", Password = "x", IsSave = true }).IsSucc);
            Assert.Equal("x", LoginService.GetLastUser().Data.Password);
            Assert.True(LoginService.UpdateLoginHistory(new LoginHistory { Account = "zhangsan", UserId = "10001", IsSave = false }).IsSucc);
            Assert.True(LoginService.UpdateLoginHistory(new LoginHistory { Account = "18800000001", UserId = "10001", Password = "y", IsSave = true }).IsSucc);
            Assert.Equal("y", LoginService.GetLastUser().Data.Password);
            using (var db = new DataBase())
                Assert.Equal(2, db.Set<LoginHistory>().Count());

            RoundTrip(new SyncRecord { TableName = "Product" });
            RoundTrip(new FileCache { Code = "logo", Bytes = new byte[] { 1, 2 }, ExpireDate = DateTime.Today });
            RoundTrip(new Employee { Name = "张三", Birthday = DateTime.Today, BasePay = 3000.5 });
            RoundTrip(new ProductCategory { Name = "热菜", ParentId = 0 });
            RoundTrip(new Product { Name = "宫保鸡丁", UnitPriceOfOriginal = 38.5m, IsMinqing = true });
            RoundTrip(new PrinterAssociation { PrinterId = 1, CategoryIdJson = "1,2" });

            var printLog = new CateringKitchenPrinterDAL();
            Assert.True(printLog.AddPrintLog(new PrinterData { Ip = "127.0.0.1", Port = 9100, Name = "热菜厨房" }));
            Assert.True(printLog.UpdatePrintLogListStatus());
            var pending = printLog.GetPendingPrintData().Single();
            Assert.True(printLog.UpdatePrintLogStatus(pending.Id, (int)LogStatus.PrintSuccess));
        }

        private static void RoundTrip<T>(T entity) where T : IDBModelBase, new()
        {
            using (var db = new DataBase())
            {
                Assert.Equal(1, db.Add(entity));
                entity.Remarks = "changed";
                Assert.Equal(1, db.Update(entity));
                Assert.Equal("changed", db.Set<T>().Single(q => q.OfflineId == entity.OfflineId).Remarks);
                Assert.Equal(1, db.Delete(entity));
                Assert.Empty(db.Set<T>().Where(q => q.OfflineId == entity.OfflineId));
            }
        }
    }
}
