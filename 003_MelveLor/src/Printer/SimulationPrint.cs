/*
 * Prints a WPF element as soon as it is constructed, choosing one of two paths by whether ip
 * parses as an IP address. For an address, Work lays each TextBlock onto rows of 48-character text
 * through WriteString and InsertString and trims the rows. SendInfo then streams them over TCP as
 * GBK text with size, feed and cut commands, repeated count times. Otherwise ip is taken as a
 * Windows printer name: PrintElement makes it the default printer and draws the TextBlocks and
 * Line shapes through PrintDocument. The static issend flag is shared by every instance as a busy
 * marker, and each path waits for it to clear before starting.
 */
using Selvania.Common;
using Selvania.Model.Printer;
using Model;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Printing;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Shapes;
using MelveLor.View;
using Newtonsoft.Json;
using MelveLor.View.Controls;
using System.IO;
using System.Windows.Media.Effects;
using MelveLor.Utils;
using Selvania.Model.Map;
using DataModel = Selvania.Model.Map.DataModel;
using Point = System.Windows.Point;
using Pen = System.Drawing.Pen;

namespace MelveLor.Printer
{
    public class Z_Printer
    {
        /// <summary>
        /// ip holds either an address or, on the PrintDocument path, a printer name; port is read
        /// only on the TCP path.
        /// </summary>
        string ip; string port;
        FrameworkElement ui;
        double wi, he;
        /// <summary>
        /// stringlist and WhetherTheZoom are parallel lists indexed by row: the row's text and
        /// whether it prints at double size. Every add or removal must keep them aligned.
        /// </summary>
        List<string> stringlist = new List<string>();
        List<bool> WhetherTheZoom = new List<bool>();//返回是否翻倍
        int trycount = 0;

        static long pcount = 0;
        /// <summary>
        /// mySocket and issend are static, so all Z_Printer instances share one socket reference
        /// and one busy flag.
        /// </summary>
        static System.Net.Sockets.Socket mySocket = null;
        static bool issend = false;
        /// <summary>
        /// count is the number of copies SendInfo sends; 0 or less sends no bytes but still opens
        /// and closes the connection.
        /// </summary>
        int count = 1;

        /// <summary>
        /// 构造打印对象
        /// </summary>
        /// <param name="ui">打印控件</param>
        /// <param name="ip">目标打印机IP地址</param>
        /// <param name="port">端口号</param>
        public Z_Printer(FrameworkElement ui, string ip, string port, int count,bool islabel=false)
        {
            // Field initializers, including the command arrays and the islabel default, run before
            // this body, so this assignment holds and Work can use the arrays. Printing finishes
            // or fails before the constructor returns.
            this.islabel = islabel;
            this.ui = ui;
            this.ip = ip;
            this.port = port;
            this.count = count;
            System.Net.IPAddress address;
            // An address string goes to Work and the TCP path; any other string goes to Work2 as a
            // printer name.
            if (System.Net.IPAddress.TryParse(ip, out address))
            {
                Work();
            }
            else
            {
                Work2();
            }
        }

        /// <summary>
        /// 判断全空显示语句
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        private bool isnull(string str)
        {
            // Also returns true for an empty string; only ' ' counts as blank, so a tab makes the
            // row non-blank.
            foreach (var s in str)
            {
                if (s != ' ')
                {
                    return false;
                }
            }
            return true;
        }

        byte[] b_init = PrinterCmdUtils.init_printer();
        byte[] b_nextLine = PrinterCmdUtils.nextLine(1);
        byte[] b_next2Line = PrinterCmdUtils.nextLine(2);
        byte[] b_next3Line = PrinterCmdUtils.nextLine(3);
        byte[] b_center = PrinterCmdUtils.alignCenter();
        byte[] b_left = PrinterCmdUtils.alignLeft();
        byte[] b_right = PrinterCmdUtils.alignRight();
        byte[] b_breakPartial = PrinterCmdUtils.feedPaperCutPartial();

        byte[] b_fontSizeSetBig = PrinterCmdUtils.fontSizeSetBig(0);
        byte[] b_fontSizeSetBig_1 = PrinterCmdUtils.fontSizeSetBig(1);
        byte[] b_fontSizeSetBig_2 = PrinterCmdUtils.fontSizeSetBig(2);
        byte[] b_fontSizeSetBig_3 = PrinterCmdUtils.fontSizeSetBig(3);
        /// <summary>
        /// Builds one row's block: init, size, GBK text, feed, cut. When bold is true the row gets
        /// size 2 and a two-line feed; otherwise it gets size 0 and a one-line feed. When
        /// PaperCutting is false, an empty array replaces the cut, so the slot stays but adds no
        /// bytes. Any exception returns an empty array.
        /// </summary>
        public byte[] chargeString(string str,bool bold,bool PaperCutting)
        {
            string messages = str;
            try
            {

                byte[] m = System.Text.Encoding.GetEncoding("gbk").GetBytes(messages);
                byte[][] sendbytes ;

               
                sendbytes = new byte[][] {
                        b_init,
                        b_fontSizeSetBig_2,
                        m, 
                        b_next2Line,
                        b_breakPartial
                };
                if (!bold)
                {
                    sendbytes[1] = b_fontSizeSetBig;
                    sendbytes[3] = b_nextLine;
                }
                if (!PaperCutting)
                {
                    sendbytes[4] = new byte[0];
                }



                // The JSON round trip turns the jagged array into the byte[][] that byteMerger
                // takes, with base64 strings in between.
                var jsonString = JsonConvert.SerializeObject(sendbytes);
                byte[][] bytes = JsonConvert.DeserializeObject<byte[][]>(jsonString);
                return PrinterCmdUtils.byteMerger(bytes);
            }
            catch (Exception ex) {
            }
            return new byte[0];
        }
        private void Work()
        {
            List<TextBlock> childs = new List<TextBlock>();
            // Each TextBlock's top-left corner relative to ui gives its grid cell. FontSize/17,
            // truncated, gives the size multiple: FontSize 34 gives 2 and marks the row zoomed,
            // while FontSize 20 gives 1.
            PublicResources.findEle(ui as Panel, childs, null, null, null);
            foreach (TextBlock v in childs)
            {
                GeneralTransform gf = v.TransformToAncestor(ui);
                Point p = gf.Transform(new Point(0, 0));
                WriteString(p, v.Text, (int)(v.FontSize / 17));
            }

            List<bool> listb = new List<bool>();
            List<string> lists = new List<string>();
            // All-space rows are removed together with the zoom flag at the same index, so gaps
            // between text lines print no blank rows.
            for (int j = 0; j < stringlist.Count; j++)
            {
                if (!isnull(stringlist[j]))
                {
                    lists.Add(stringlist[j]);
                    listb.Add(WhetherTheZoom[j]);
                }
            }
            stringlist = lists;
            WhetherTheZoom = listb;

            for (int ii = 0; ii < stringlist.Count; ii++)
            {
                string ss = "";
                bool go = false;
                // Walks the row backwards and skips spaces until the first non-space. After that
                // every character is kept, so trailing spaces drop and inner ones stay: "ab  c   "
                // becomes "ab  c".
                for (int s = stringlist[ii].Length - 1; s >= 0; s--)
                {
                    if (stringlist[ii][s] != ' ' | go)
                    {
                        go = true;
                        ss = stringlist[ii][s].ToString() + ss;
                    }
                }
                stringlist[ii] = ss;
            }

            // Waits in 1 ms steps while another instance holds issend, then sends once and
            // returns.
            while (true)
            {
                if (!issend)
                {
                    SendInfo();
                    return;
                }
                else
                {
                    Thread.Sleep(1);
                }
            }
        }

        bool islabel = false;
        private void Work2()
        {
            // Unlike Work, this loop does not sleep; while issend is set it writes a debug line on
            // every pass.
            while (true)
            {
                if (!issend)
                {

                    System.Diagnostics.Debug.WriteLine($"{DateTime.Now.ToString()}Work2开始打印{CommonPublicParm.i}....");
                    PrintElement();
                    System.Diagnostics.Debug.WriteLine($"{DateTime.Now.ToString()}Work2结束打印{CommonPublicParm.i}....");
                    return;
                }
                else
                {
                    System.Diagnostics.Debug.WriteLine($"{DateTime.Now.ToString()}Work2等待打印{CommonPublicParm.i}....");
                }
            }
        }


        public void PrintElement()
        {
            // issend stays set for the whole call and is cleared after Print returns or throws.
            issend = true;
            // Makes the named printer the Windows default; PrintDocument prints there because no
            // PrinterName is set on it.
            SetDefaultPrinter(ip);
            PrintDocument pd = new PrintDocument();//打印信息

            // Each axis falls back from Width to ActualWidth to 300. For example, Width NaN with
            // ActualWidth 0 gives 300. An explicit Width is used as it is.
            wi = ui.Width;
            he = ui.Height;
            if (double.IsNaN(ui.Width))
            {
                wi = ui.ActualWidth;
                if (double.IsNaN(ui.ActualWidth) || ui.ActualWidth <= 0)
                {
                    wi = 300;
                }
            }
            if (double.IsNaN(ui.Height))
            {
                he = ui.ActualHeight;
                if (double.IsNaN(ui.ActualHeight) || ui.ActualHeight <= 0)
                {
                    he = 300;
                }
            }


            // PaperSize is in hundredths of an inch and takes the element's WPF units as they are,
            // so a 300 x 300 element gives a 3 x 3 inch page.
            pd.DefaultPageSettings.PaperSize = new PaperSize("label", (int)wi, (int)he);
            pd.DefaultPageSettings.Margins = new Margins(0, 0, 0, 0);
            // PrintPage draws the content; BeginPrint and EndPrint only write debug lines.
            pd.PrintPage += new PrintPageEventHandler(this.Document_PrintPage);
            pd.BeginPrint += new PrintEventHandler(this.Document_BeginPrint);
            pd.EndPrint += new PrintEventHandler(this.Document_EndPrint);

            System.Windows.Forms.PrintPreviewDialog printPreview = new System.Windows.Forms.PrintPreviewDialog();//预览
            printPreview.Document = pd;
            try
            {
                System.Diagnostics.Debug.WriteLine($"{DateTime.Now.ToString()}开始打印{CommonPublicParm.i}....");
                // Print runs synchronously and raises PrintPage before returning. Counter i
                // advances only when it does not throw, and exceptions are swallowed.
                pd.Print();
                System.Diagnostics.Debug.WriteLine($"{DateTime.Now.ToString()}结束打印{CommonPublicParm.i}....");
                CommonPublicParm.i++;
            }
            catch (Exception ex) { }
            issend = false;
        }

        private void Document_EndPrint(object sender, PrintEventArgs e)
        {
            System.Diagnostics.Debug.WriteLine($"{DateTime.Now.ToString()}结束打印event{CommonPublicParm.i}....");

        }

        private void Document_BeginPrint(object sender, PrintEventArgs e)
        {
            System.Diagnostics.Debug.WriteLine($"{DateTime.Now.ToString()}开始打印event{CommonPublicParm.i}....");
        }
        [DllImport("winspool.drv", EntryPoint = "SetDefaultPrinter")]
        public static extern bool SetDefaultPrinter(string Name);
        private void Document_PrintPage(object sender, PrintPageEventArgs e)
        {
            List<TextBlock> childs = new List<TextBlock>();
            PublicResources.findEle(ui as Panel, childs, null, null, null);
            foreach (TextBlock v in childs)
            {
                GeneralTransform gf = v.TransformToAncestor(ui);
                Point p = gf.Transform(new Point(0, 0));
                // Point size is 10, or 16 when FontSize is over 40. In label mode this is
                // overridden: 16 above FontSize 18, otherwise 9.
                int fs = 10;
                if (v.FontSize > 40)
                {
                    fs = 16;
                }
                StringFormat f = new StringFormat();
                // Outside label mode, the position is halved and the text box is wi/1.2 by he/1.2.
                // A TextBlock at (40, 60) with wi 300 gets a box at (20, 30) that is 250 wide.
                // Label mode uses the position and full size unscaled.
                RectangleF rf = new RectangleF((float)(p.X /2), (float)(p.Y/2), (float)(wi/1.2), (float)(he/1.2));
                if (islabel)
                {
                     rf= new RectangleF((float)(p.X) , (float)(p.Y ), (float)(wi), (float)(he));
                }
                if (islabel && v.FontSize>18)
                {
                    fs = 16;
                }
                else if (islabel)
                {
                    fs = 9;
                }
                // The text wraps inside rf using a default StringFormat and the 宋体 font.
                e.Graphics.DrawString(v.Text, new Font("宋体", fs), System.Drawing.Brushes.Black,
                   rf, f);
            }
            // Lines are drawn only for Panel roots; otherwise a 1000 ms prompt is shown on the
            // main grid through its dispatcher.
            if (ui is Panel)
            {
                huaxian(e, ui as Panel);
            }
            else
            {
                PublicResources.MainGrid.Dispatcher.Invoke((Action)(() =>
                {
                    PublicResources.MainGrid.Children.Add(new TextPrompt("打印控件对象错误", 1000));
                }));
            }
        }
        /// <summary>
        /// Recurses through nested Panels only. Each Line draws a rule 2 wide from x 0 to 1000 at
        /// half its Y offset from ui, matching the halved text layout, whatever the Line's own
        /// length or angle. Lines inside non-Panel containers are not reached.
        /// </summary>
        private void huaxian(PrintPageEventArgs e, Panel panel)
        {
            foreach (var item in panel.Children)
            {
                if (item is Line)
                {

                    Pen myPen = new Pen(System.Drawing.Color.Black);
                    myPen.Width = 2;

                    GeneralTransform gf = (item as Line).TransformToAncestor(ui);
                    Point p = gf.Transform(new Point(0, 0));
                    e.Graphics.DrawLine(myPen, new PointF(0, (float)(p.Y / 2)), new PointF(1000, (float)(p.Y / 2)));

                }
                else if (item is Panel)
                {
                    huaxian(e, item as Panel);
                }
            }
        }

        /// <summary>
        /// Halves the point the same way as the page layout, then draws a stroke 0.5 long and 0.1
        /// wide ending at it.
        /// </summary>
        public static void PrintPoint(System.Drawing.Printing.PrintPageEventArgs e, System.Drawing.PointF p)
        {
            p = new System.Drawing.PointF(p.X / 2, p.Y / 2);
            Pen myPen = new Pen(System.Drawing.Color.Black);
            myPen.Width = (float)0.1;
            e.Graphics.DrawLine(myPen, p.X - (float)0.5, p.Y, p.X, p.Y);
        }

        public void SendInfo()
        {
            issend = true;
            try
            {


                // All copies are built before connecting, with one chunk per row. Bold comes from
                // the row's zoom flag, and only the last row carries the cut, so each copy ends in
                // a cut. For example, count 2 with 3 rows gives 6 chunks, with cuts in chunks 3
                // and 6.
                List<byte[]> sendbytess = new List<byte[]> { };
                for (int i = 0; i < count; i++)
                {
                    int j = 0;
                    foreach (var v in stringlist)
                    {
                        sendbytess.Add(chargeString(v, WhetherTheZoom[j], j == stringlist.Count - 1));
                        j++;
                    }
                }
                // A new socket is made on each call and stored in the shared static. A non-numeric
                // port makes Convert.ToInt32 throw, which reaches the catch. ReceiveTimeout only
                // governs receives, and none are made here.
                mySocket = new System.Net.Sockets.Socket(System.Net.Sockets.AddressFamily.InterNetwork, System.Net.Sockets.SocketType.Stream, System.Net.Sockets.ProtocolType.Tcp);
                System.Net.IPAddress ip = System.Net.IPAddress.Parse(this.ip);
                System.Net.IPEndPoint ipep = new System.Net.IPEndPoint(ip, Convert.ToInt32(port));
                mySocket.ReceiveTimeout = 20000;
                mySocket.Connect(ipep);
                //发送信息

                foreach (var v in sendbytess)
                {
                    mySocket.Send(v);

                }
                //关闭链接
                mySocket.Close();
            }
            catch (Exception ex)
            {
                // On any failure the socket is closed if it was created, and the message is shown
                // for 1000 ms through the main grid's dispatcher. issend is cleared afterwards
                // either way.
                if (mySocket != null)
                {
                    mySocket.Close();
                }
                PublicResources.MainGrid.Dispatcher.Invoke((Action)(() =>
                {
                    PublicResources.MainGrid.Children.Add(new TextPrompt(ex.Message, 1000));
                }));
            }
            issend = false;
        }

        /// <summary>
        /// 对内容进行填充匹配。例如:xx=1，yy=1，str=“你好”，获得匹配结果为：第2个0长度的字符直接插入。
        /// </summary>
        /// <param name="xx"></param>
        /// <param name="yy"></param>
        /// <param name="str"></param>
        public void InsertString(int xx, int yy, string str)
        {
            // Widths are counted in 17-pixel grid units: a non-ASCII char counts 1 (2.4 zoomed)
            // and any other char 0.5 (1.2 zoomed). The first pass sets longy, the char index where
            // str goes. The second pass drops spaces whose start lies in [xx, longx + width of
            // str), then inserts str. Example: 48 spaces, not zoomed, xx 3, str "ab": the walk
            // breaks at index 6 with longx 3.0, the width is 1.0, spaces 6 and 7 are dropped, "ab"
            // goes in at 6, and the row stays 48 long.
            double longx = 0;
            int longy = 0;//记录空格个数
            double longy2 = 0;
            //计算适应长度
            foreach (var v in stringlist[yy])
            {
                // Characters are passed over until a space is found at or beyond column xx, so
                // text already there is not overwritten. If no such space exists, longy reaches
                // the row's length and str is appended.
                if (longx >= xx && v == ' ')
                {
                    break;
                }

                if (CheckStringChineseUn(v.ToString()))//文字值翻倍
                {
                    if (WhetherTheZoom[yy])
                        longx += 2.4;
                    else
                        longx += 1;
                }
                else//符号值翻倍
                {
                    if (WhetherTheZoom[yy])
                        longx += 1.2;
                    else
                        longx += 0.5;
                }

                longy++;
            }

            //开始合并超长部分

            longy2 = 0;
            string ss123 = "";
            foreach (var v in stringlist[yy])
            {
                if (longy2 >= xx && longy2 < (longx + GetWidth(str, yy)))
                {
                    if (v != ' ')
                    {
                        ss123 += v;
                    }
                }
                else
                {
                    ss123 += v;
                }

                if (CheckStringChineseUn(v.ToString()))//文字值翻倍
                {
                    if (WhetherTheZoom[yy])
                        longy2 += 2.4;
                    else
                        longy2 += 1;
                }
                else//符号值翻倍
                {
                    if (WhetherTheZoom[yy])
                        longy2 += 1.2;
                    else
                        longy2 += 0.5;
                }
            }
            stringlist[yy] = ss123;
            //插入
            stringlist[yy] = stringlist[yy].Insert(longy, str);
        }

        /// <summary>
        /// Uses the same unit widths as InsertString, except that a zoomed ASCII char counts 1.5.
        /// </summary>
        private double GetWidth(string str, int yy)
        {
            double v = 0;

            foreach (var v1 in str)
            {
                if (CheckStringChineseUn(v1.ToString()))//文字值翻倍
                {
                    if (WhetherTheZoom[yy])
                        v += 2.4;
                    else
                        v += 1;
                }
                else//符号值翻倍
                {
                    if (WhetherTheZoom[yy])
                        v += 1.5;
                    else
                        v += 0.5;
                }
            }
            return v;
        }

        /// <summary>
        /// 判断中英日韩
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public bool CheckStringChineseUn(string text)
        {
            // Returns true only when every char is above 127; an empty string also gives true.
            // Here it is called with one character at a time.
            char[] c = text.ToCharArray();    //string转char[]
            bool isChineseUn = true;   //是否全部为非ASCII字符
            for (int i = 0; i < text.Length; i++)
            {
                if (text[i] <= (char)127)
                {
                    return false;
                }
            }
            return isChineseUn;
        }

        /// <summary>
        /// 内容填入对应的文字，xx,yy代表坐标集，时刻更新！
        /// </summary>
        /// <param name="point"></param>
        /// <param name="str"></param>
        /// <param name="multiple"></param>
        public void WriteString(Point point, string str, int multiple = 1)
        {
            //初始化stringlist的值
            string st = "                                                ";//48个
            //转化截取的值
            int xx = (int)((point.X) / 17);
            // The point maps to a grid cell by dividing by 17 and truncating, so (51, 40) gives
            // column 3, row 2.
            int yy = (int)((point.Y) / 17);
            // Missing rows up to yy are added as blank, unzoomed 48-space rows; an empty list with
            // yy 2 gets three rows.
            if ((stringlist.Count - 1) < yy)
            {
                //  不满足则增补
                for (int i = 0, ii = yy + 1 - stringlist.Count; i < ii; i++)
                {
                    stringlist.Add(st);
                    WhetherTheZoom.Add(false);
                }
            }

            //如果大于1则是两倍
            if (multiple > 1)
            {
                // Zoom is only ever set here and never cleared, so one large TextBlock makes its
                // whole row double size.
                WhetherTheZoom[yy] = true;
            }

            //填入字符串
            InsertString(xx, yy, str);

        }
    }

    /// <summary>
    /// Static counters shared across the app; i counts PrintDocument jobs that did not throw and
    /// tags the debug lines.
    /// </summary>
    public class CommonPublicParm
    {
        public static int i = 0;
        public static int j = 0;
    }
}
