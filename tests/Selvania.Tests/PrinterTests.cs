/*
 * Exercises kitchen-printer setup through PrintService and OderBLL: adding, editing and deleting
 * printers, binding product categories to a printer, and finding a dish's printer. Find reloads
 * the printer list on every call, so each check sees what the server stored.
 */
using System.Collections.Generic;
using System.Linq;
using Selvania.BLL;
using Selvania.Common;
using Selvania.DAL;
using Selvania.Model;
using Xunit;

namespace Selvania.Tests
{
    [Collection("server")]
    public class PrinterTests
    {
        public PrinterTests(ServerFixture server) => server.Login();

        /// <summary>
        /// SingleOrDefault gives null once the printer is deleted and throws if two printers share
        /// the name.
        /// </summary>
        private static CateringKitchenPrinterModel Find(string name) =>
            PrintService.GetPrinterModels(Global.Setting.Token).Data.SingleOrDefault(q => q.sv_printer_name == name);

        /// <summary>
        /// A printer added, edited and deleted as the print settings do (the seed's two stay as they were).
        /// </summary>
        [Fact]
        public void PrinterIsAddedEditedAndDeleted()
        {
            var token = Global.Setting.Token;
            var printer = new CateringKitchenPrinterModel { sv_printer_name = "饮品吧", sv_printer_ip = "127.0.0.3", sv_printer_port = "9100", sv_enabled = true };
            Assert.True(PrintService.OperateCateringKitchenPrinter(token, printer).IsSucc);
            printer = Find("饮品吧");
            printer.sv_printer_ip = "127.0.0.4";
            Assert.True(PrintService.OperateCateringKitchenPrinter(token, printer).IsSucc);
            Assert.Equal("127.0.0.4", Find("饮品吧").sv_printer_ip);
            // A new printer named 凉菜间 is refused.
            Assert.False(PrintService.OperateCateringKitchenPrinter(token, new CateringKitchenPrinterModel { sv_printer_name = "凉菜间" }).IsSucc);

            Assert.True(PrintService.DeletePrinterModel(token, printer.sv_printer_id).IsSucc);
            Assert.Null(Find("饮品吧"));
            // Deleting an id that no longer exists fails.
            Assert.False(PrintService.DeletePrinterModel(token, printer.sv_printer_id).IsSucc);
        }

        /// <summary>
        /// PrinterAssociationController.SaveExecute: the categories a printer prints.
        /// </summary>
        [Fact]
        public void RapidSetProcutGivesAndTakesCategories()
        {
            var token = Global.Setting.Token;
            PrintService.OperateCateringKitchenPrinter(token, new CateringKitchenPrinterModel { sv_printer_name = "面点间" });
            int id = Find("面点间").sv_printer_id;
            RapidSetProcutModel Set(EnumRapidSetProcutOperateType type, params int[] categories) => new RapidSetProcutModel
            {
                sv_printer_id = id, OperateType = type, ProcutCategoryList = categories.Select(q => new RapidSetProcutCategoryModel { ProcutCategoryId = q }).ToList()
            };
            string Categories() => PrintService.GetPrinterAssociated(token).Data.Single(q => q.PrinterId == id).CategoryIdJson;

            // SetUp with categories 1 and 4 stores them as "1,4"; NotSet with 1 removes only that
            // category, leaving "4".
            Assert.True(PrintService.RapidSetProcut(Set(EnumRapidSetProcutOperateType.SetUp, 1, 4)).succeed);
            Assert.Equal("1,4", Categories());
            Assert.True(PrintService.RapidSetProcut(Set(EnumRapidSetProcutOperateType.NotSet, 1)).succeed);
            Assert.Equal("4", Categories());

            PrintService.DeletePrinterModel(token, id);
            // Once the printer is deleted, binding categories to its id fails.
            Assert.False(PrintService.RapidSetProcut(Set(EnumRapidSetProcutOperateType.SetUp, 1)).succeed);
        }

        [Fact]
        public void DishesKitchenPrinterIsFound()
        {
            // Product 103 resolves to printer id 2; an unknown product gives 0 rather than an
            // error.
            Assert.Equal(2, new OderBLL().GetPrinterId("103"));
            Assert.Equal(0, new OderBLL().GetPrinterId("999"));
        }
    }
}
