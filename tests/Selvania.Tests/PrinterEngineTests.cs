using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using MelveLor.Printer;
using Selvania.BLL;
using Selvania.Model;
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
            HeaderList = new List<HeadDataLine> { new HeadDataLine { Content = "结账单", TextFontSize = 2 } },
            TitleList = new List<HeadDataLine>
            {
                new HeadDataLine { Content = "品名", TableTop = 1 }, new HeadDataLine { Content = "数量", TableTop = 2 },
                new HeadDataLine { Content = "单价", TableTop = 5 }, new HeadDataLine { Content = "小计", TableTop = 3 },
            },
            BodyList = new List<HeadDataLine> { new HeadDataLine { Content = "1,宫保鸡丁,2,28", TextFontSize = 1 } },
            FooterList = new List<HeadDataLine> { new HeadDataLine { Content = "谢谢惠顾" } },
        };

        [Fact]
        public void ReceiptReachesTheNetworkPrinter()
        {
            server.Login();
            var printer = new TcpListener(IPAddress.Loopback, 0);
            printer.Start();
            var received = Task.Run(() =>
            {
                using (var client = printer.AcceptTcpClient())
                using (var memory = new MemoryStream())
                {
                    client.GetStream().CopyTo(memory);
                    return memory.ToArray();
                }
            });

            NetPrintHelper.Print(Ticket(), 80, "127.0.0.1", ((IPEndPoint)printer.LocalEndpoint).Port, 1, true);

            Assert.True(received.Wait(5000));
            printer.Stop();
            var bytes = received.Result;
            var gbk = Encoding.GetEncoding("gbk");
            Assert.Equal(new byte[] { 0x1B, 0x40 }, bytes.Take(2));
            var sent = Hex(bytes);
            var places = new[] { "结账单", "宫保鸡丁", "28", "谢谢惠顾" }.Select(text => sent.IndexOf(Hex(gbk.GetBytes(text)))).ToList();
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

        private static string Hex(byte[] bytes) => System.BitConverter.ToString(bytes);
    }
}
