/*
 * Checks the sales reports by selling through the Shop helper and comparing report figures before
 * and after each sale. The server's data builds up across tests, so totals are compared as
 * differences and never as absolute values. xUnit builds a new instance for each test, so the
 * constructor logs in as lisi before every test. The Begin and End strings bound today, and
 * Summary and Sold wrap the two queries that most tests repeat. The handover tests use
 * SuccessionAndExit both as an action and, through the next login, as the source of the shift
 * start.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Selvania.BLL;
using Selvania.Common;
using Selvania.DAL;
using Selvania.Model;
using Xunit;

namespace Selvania.Tests
{
    /// <summary>
    /// Reports of the clerk 李四 (id 2), whose orders only these tests settle.
    /// </summary>
    [Collection("server")]
    public class ReportTests
    {
        private const string Clerk = "2";
        /// <summary>
        /// Begin is today at 00:00:00 and End is today at 23:59:59, both in the yyyy-MM-dd HH:mm:ss
        /// form the services take.
        /// </summary>
        private static readonly string Begin = DateTime.Today.ToString("yyyy-MM-dd HH:mm:ss"), End = DateTime.Today.AddDays(1).AddSeconds(-1).ToString("yyyy-MM-dd HH:mm:ss");

        private readonly ServerFixture server;

        public ReportTests(ServerFixture server)
        {
            this.server = server;
            server.Login("lisi", "888888");
        }

        /// <summary>
        /// Shift summary for clerk "2" over today. It fails the test at once if the call is
        /// refused, so callers get usable data.
        /// </summary>
        private static inteligemetemyzd Summary()
        {
            var result = IntelligentService.GetToolDian(Global.Setting.Token, Clerk, Begin, End, 1);
            Assert.True(result.IsSucc, result.Msg);
            return result.Data;
        }

        /// <summary>
        /// Deserializes the analysis JSON and returns the count sold under that name, or 0 when the
        /// product is not listed. The count is cast to decimal so fractional quantities such as 1.5
        /// compare exactly.
        /// </summary>
        private static decimal Sold(string name)
        {
            var analysis = IntelligentService.GetProductAnalysis(Global.Setting.Token, 4, Begin, End);
            return (decimal)(JsonConvert.DeserializeObject<ProductAnalysisModel>(analysis.values.ToString()).ProList.SingleOrDefault(q => q.sv_mr_name == name)?.count ?? 0);
        }

        [Fact]
        public void ShiftSummaryAddsUpTheDaysOrdersByPayment()
        {
            var before = Summary();
            Shop.Sell("现金", "0", Shop.Dish(101, "宫保鸡丁", 38));
            Shop.Sell("银联", "1", Shop.Dish(103, "拍黄瓜", 12));

            var after = Summary();
            // Two sales add 2 orders and 38 + 12 = 50 to general income.
            Assert.Equal(before.OrderNumber + 2, after.OrderNumber);
            Assert.Equal(before.GeneralIncome + 50, after.GeneralIncome);
            // This figure grows only by the 38 of the sale paid with the first payment name, not
            // by the 12.
            Assert.Equal(before.sxreceivable + 38, after.sxreceivable);
            // The row for the second payment may not exist before the first sale of the day, hence
            // the ?? 0.
            Assert.Equal(12, after.MemberSalesCustormPayment.Single(q => q.Payment == "银联").Amount - (before.MemberSalesCustormPayment.SingleOrDefault(q => q.Payment == "银联")?.Amount ?? 0));
        }

        [Fact]
        public void ProductAnalysisCountsWhatWasSold()
        {
            var before = Sold("卤牛肉");
            // The fourth Dish argument is the quantity, so the count grows by 1.5.
            Shop.Sell("现金", "0", Shop.Dish(104, "卤牛肉", 98, 1.5));
            Assert.Equal(before + 1.5m, Sold("卤牛肉"));
            // The same product queried over yesterday's window for this clerk must not appear,
            // which shows the date bounds are applied.
            var yesterday = new global::DAL.Intelligent.IntelligentDAL().GetIntelligentSalesList("", 4, "", DateTime.Today.AddDays(-1).ToString("yyyy-MM-dd HH:mm:ss"), DateTime.Today.AddSeconds(-1).ToString("yyyy-MM-dd HH:mm:ss"), seller: Clerk);
            Assert.DoesNotContain(yesterday.ProList, q => q.sv_mr_name == "卤牛肉");
        }

        [Fact]
        public void CategoryAnalysisSumsByCategory()
        {
            // Category "2" has a single row. The 38 dish belongs to category 1, as the last shift
            // test confirms.
            decimal Cold() => IntelligentService.GetProductCategoryAnalysis(Global.Setting.Token, 1, Begin, End, "2").Data.Single().total_amount;
            var before = Cold();
            Shop.Sell("现金", "0", Shop.Dish(103, "拍黄瓜", 12, 2), Shop.Dish(101, "宫保鸡丁", 38));
            // 2 × 12 = 24 is added to category 2, and the 38 is left out.
            Assert.Equal(before + 24, Cold());
        }

        /// <summary>
        /// The sales report through IntelligentService (by order number) and IntelligentBLL (by member, with the shop's name).
        /// </summary>
        [Fact]
        public void SalesListFindsOrdersByNumberAndMember()
        {
            // Sell returns the new order number in Result.
            var number = (string)Shop.Sell("现金", "2", Shop.Dish(102, "白切鸡", 58)).Result;
            var byNumber = IntelligentService.GetIntelligentSalesList(Global.Setting.Token, "", "4", "4", "", number, Begin, End, "-1", Clerk);
            Assert.True(byNumber.IsSucc, byNumber.Msg);
            Assert.Equal(58, byNumber.Data.OrderList.Single().prlist.Single().product_price);
            Assert.Equal(58, byNumber.Data.TotalAmount);
            Shop.Sell("现金", "0", Shop.Dish(103, "拍黄瓜", 12));
            // The same number is passed in the other search slot. The result must still be just
            // that order, although another sale was made in between.
            var searched = IntelligentService.GetIntelligentSalesList(Global.Setting.Token, "", "4", "4", number, "", Begin, End, "-1", Clerk);
            Assert.Equal(number, searched.Data.OrderList.Single().order_running_id);

            // Only the order sold with "2" as Sell's second argument matches "2" as the last
            // argument here, and the row carries the shop's name.
            var byMember = new IntelligentBLL().GetIntelligentSalesList("4", "", "4", "", "", Begin, End, "-1", Clerk, "", 1, 10, "2");
            Assert.Equal(number, byMember.OrderList.Single().order_running_id);
            Assert.Equal("Selvania 示范店", byMember.OrderList.Single().consumeusername);
        }

        [Fact]
        public void HandoverIsRecordedForAValidShift()
        {
            Assert.True(IntelligentService.SuccessionAndExit(Global.Setting.Token, Clerk, Begin, End).succeed);
            // Swapping begin and end is rejected with this exact message.
            Assert.Equal("交班时间有误", IntelligentService.SuccessionAndExit(Global.Setting.Token, Clerk, End, Begin).errmsg);
        }

        /// <summary>
        /// ConnectController: after a handover (as ExitExecute records it) the next shift begins at its end, and the goods
        /// sold fall under their categories.
        /// </summary>
        [Fact]
        public void ShiftBeginsWhereTheLastHandoverEndedAndGoodsKeepTheirCategory()
        {
            var end = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            Assert.True(IntelligentService.SuccessionAndExit(Global.Setting.Token, Clerk, Begin, end).succeed);
            server.Login("lisi", "888888");
            // After the handover, the next login's last-login time equals the handover end, so the
            // new shift starts there.
            Assert.Equal(end, Global.Setting.UserInfo.sv_ul_lastlogintime.ToString("yyyy-MM-dd HH:mm:ss"));

            Shop.Sell("现金", "0", Shop.Dish(103, "拍黄瓜", 12), Shop.Dish(101, "宫保鸡丁", 38));
            // Querying from the handover end onward shows only the sales made after it.
            var analysis = IntelligentService.GetProductAnalysis(Global.Setting.Token, 4, end, End);
            var sold = JsonConvert.DeserializeObject<ProductAnalysisModel>(analysis.values.ToString()).ProList;
            Assert.Equal((2, 1), (sold.Single(q => q.sv_mr_name == "拍黄瓜").productcategory_id, sold.Single(q => q.sv_mr_name == "宫保鸡丁").productcategory_id));
        }

        /// <summary>
        /// PublicResources.ReportExport: the report's rows become a file that is then downloaded.
        /// </summary>
        [Fact]
        public void ExportedReportIsDownloaded()
        {
            var bll = new IntelligentBLL();
            var address = bll.ReportExport(new List<ReportExportModel> { new ReportExportModel { order_running_id = "202601010001" } }, 1);
            // The export returns a loopback address of an .xls file whose name is Sales followed
            // by digits.
            Assert.Matches(@"^http://127\.0\.0\.1:\d+/export/Sales\d+\.xls$", address);
            var file = System.IO.Path.GetTempFileName();
            // DownloadFile returns null when the download succeeds.
            Assert.Null(FormUpload.DownloadFile(address, file));
            Assert.Contains("202601010001", System.IO.File.ReadAllText(file));
            // An empty row list yields an empty string instead of an address.
            Assert.Equal("", bll.ReportExport(new List<ReportExportModel>(), 1));
        }
    }
}
