/*
 * Checks that the database schema applied by ServerFixture from sql.json supports the login
 * history and print log operations. The login history part saves three rows and reads the last
 * user back. The print log part adds an entry, bulk-updates statuses, fetches pending entries and
 * marks one as printed.
 */
using System.Linq;
using Model;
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
        /// <summary>
        /// The fixture is taken only so that xUnit builds it, with the schema applied, before this
        /// test runs; it is not used afterwards.
        /// </summary>
        public SchemaTests(ServerFixture server) { }

        /// <summary>
        /// The tables Res/sql.json creates at login hold the login history and the kitchen print queue.
        /// </summary>
        [Fact]
        public void ShippedSchemaHoldsTheLocalTables()
        {
            Assert.True(LoginService.UpdateLoginHistory(new LoginHistory { Account = "18800000001", UserId = "10001", Password = "x", IsSave = true }).IsSucc);
            Assert.Equal("x", LoginService.GetLastUser().Data.Password);
            Assert.True(LoginService.UpdateLoginHistory(new LoginHistory { Account = "zhangsan", UserId = "10001", IsSave = false }).IsSucc);
            Assert.True(LoginService.UpdateLoginHistory(new LoginHistory { Account = "18800000001", UserId = "10001", Password = "y", IsSave = true }).IsSucc);
            Assert.Equal("y", LoginService.GetLastUser().Data.Password);
            using (var db = new DataBase())
                Assert.Equal(1, db.Set<LoginHistory>().Count(q => q.Account == "18800000001"));

            var printLog = new CateringKitchenPrinterDAL();
            Assert.True(printLog.AddPrintLog(new PrinterData { Ip = "127.0.0.1", Port = 9100, Name = "热菜厨房" }));
            Assert.True(printLog.UpdatePrintLogListStatus());
            // The entry added above must still be pending after the bulk status update; Single
            // fails if more than one pending entry uses port 9100.
            var pending = printLog.GetPendingPrintData().Single(q => q.Port == 9100);
            // The status is passed as the enum's int value.
            Assert.True(printLog.UpdatePrintLogStatus(pending.Id, (int)LogStatus.PrintSuccess));
        }
    }
}
