using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using MelveLor.Print;
using MelveLor.Printer;
using Selvania.BLL;
using Selvania.Common;
using Selvania.Model;
using PrintService = Selvania.DAL.PrintService;
using Xunit;

namespace Selvania.Tests
{
    /// <summary>
    /// The ticket engine of the client: a receipt turned into ESC/POS bytes and sent to a network printer.
    /// </summary>
    [Collection("server")]
    public class PrinterEngineTests
    {
        private readonly ServerFixture server;

        public PrinterEngineTests(ServerFixture server)
        {
            this.server = server;
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
        }

        private static DataModel Ticket() => new DataModel
        {
            HeaderList = new List<HeadDataLine> { new HeadDataLine { Content = "厨打总单", TextFontSize = 2 } },
            TitleList = new List<HeadDataLine>
            {
                new HeadDataLine { Content = "品名", TableTop = 1 }, new HeadDataLine { Content = "数量", TableTop = 2 },
                new HeadDataLine { Content = "单价", TableTop = 5 }, new HeadDataLine { Content = "小计", TableTop = 3 },
            },
            BodyList = new List<HeadDataLine> { new HeadDataLine { Content = "1,宫保鸡丁,2,28", TextFontSize = 1 } },
            FooterList = new List<HeadDataLine> { new HeadDataLine { Content = "谢谢惠顾" } },
        };

        /// <summary>
        /// An order's kitchen ticket (厨打总单) finds its printer as PrintEn.Print finds it: the seed's kitchen printer, bound to
        /// 厨打单 (the name the template screen edits), moved to a listener's port as the setup screen saves it.
        /// </summary>
        [Fact]
        public void KitchenTicketReachesTheBoundPrinter()
        {
            server.Login();
            var token = Global.Setting.Token;
            var printer = new TcpListener(IPAddress.Loopback, 0);
            printer.Start();
            var kitchen = PrintService.GetPrinterModels(token).Data.Single(q => q.sv_printer_name == "热菜厨房");
            kitchen.sv_printer_port = ((IPEndPoint)printer.LocalEndpoint).Port.ToString();
            Assert.True(PrintService.OperateCateringKitchenPrinter(token, kitchen).IsSucc);
            // as SyncPrintConfig keeps them
            Global.Setting.PrinterModels = PrintService.GetPrinterModels(token).Data;
            var bound = PrintEn.GetPrinters(PrinterTemplateType.Chefs_Summary).Single();
            var received = Task.Run(() =>
            {
                using (var client = printer.AcceptTcpClient())
                using (var memory = new MemoryStream())
                {
                    client.GetStream().CopyTo(memory);
                    return memory.ToArray();
                }
            });

            NetPrintHelper.Print(Ticket(), 80, bound.ip, int.Parse(bound.port), bound.printCount, true);

            Assert.True(received.Wait(5000));
            printer.Stop();
            var bytes = received.Result;
            var gbk = Encoding.GetEncoding("gbk");
            Assert.Equal(new byte[] { 0x1B, 0x40 }, bytes.Take(2));
            var sent = Hex(bytes);
            var places = new[] { "厨打总单", "宫保鸡丁", "28", "谢谢惠顾" }.Select(text => sent.IndexOf(Hex(gbk.GetBytes(text)))).ToList();
            Assert.DoesNotContain(-1, places);
            Assert.Equal(places.OrderBy(q => q), places);
        }

        [Fact]
        public void TicketForAnUnreachablePrinterWaitsInTheRetryQueue()
        {
            server.Login();
            var closed = new TcpListener(IPAddress.Loopback, 0);
            closed.Start();
            var port = ((IPEndPoint)closed.LocalEndpoint).Port;
            closed.Stop();

            NetPrintHelper.Print(Ticket(), 80, "127.0.0.1", port, 1);

            // as the main window's print thread claims the waiting jobs
            var queue = new CateringKitchenPrinterBLL();
            Assert.True(queue.UpdatePrintLogListStatus(10));
            var pending = queue.GetPendingPrintData(1, 1);
            Assert.Contains(pending, q => q.Ip == "127.0.0.1" && q.Port == port);
        }

        /// <summary>
        /// The second row of a wrapped dish name (",MNOPQRSTUVWXY,,", as body() builds it) starts under 菜名, past the
        /// empty quantity column.
        /// </summary>
        [Fact]
        public void WrappedNameRowStartsUnderTheNameColumn()
        {
            var ticket = Ticket();
            // the 80 mm widths NetPrintHelper.Print gives the four columns
            var widths = new[] { 4, 24, 8, 8 };
            for (int i = 0; i < widths.Length; i++) ticket.TitleList[i].Width = widths[i];
            ticket.BodyList = new List<HeadDataLine> { new HeadDataLine { Content = ",MNOPQRSTUVWXY,," } };

            var sent = Encoding.ASCII.GetString(MelveLor.Printer.PrintService.jsonCateringParse(ticket));

            Assert.Contains("    MNOPQRSTUVWXY", sent);
        }

        private static string Hex(byte[] bytes) => System.BitConverter.ToString(bytes);
    }
}
