/*
 * Prints the contents of a DataModel by two routes. LabelPrintForm lays out HeaderList lines on a
 * custom-sized page through System.Drawing printing, either in a preview dialog or sent straight
 * to a named printer. NetPrintHelper.Print first normalizes TitleList into four column slots and
 * re-wraps BodyList to their character widths. It then turns the whole model into bytes with
 * PrintService.jsonCateringParse and sends them over TCP to a printer address. The status-checked
 * send methods exchange fixed bytes with the printer, compare its replies to expected strings and
 * record failures in the shared lists of Model.PrintDataObject.
 */
using Selvania.Common.BaseException;
using Selvania.Common.Config;
using Selvania.Common.Print;
using Model;
using Model.Map;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;

namespace MelveLor.Printer
{
    //正式使用
    public class ImageData
    {
        /// <summary>
        /// Image content with a target size and alignment, carried on DataModel as LogoData and
        /// QRCodeData.
        /// </summary>
        public string ImageString { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
        public TextAlignEnum Align { get; set; }
    }
    /// <summary>
    /// Platform invoke into the Windows spooler library to make the printer with the given name the
    /// system default; the return value is the native success flag.
    /// </summary>
    public class Externs
    {
        [System.Runtime.InteropServices.DllImport("winspool.drv")]
        public static extern bool SetDefaultPrinter(String Name);
    }
    public class DataModel
    {
        /// <summary>
        /// The constructor starts all four lists empty, so callers can add lines without creating
        /// them; the setters still allow a list to be replaced with null, which Print checks for
        /// TitleList.
        /// </summary>
        public DataModel()
        {
            this.HeaderList = new List<HeadDataLine>();
            this.TitleList = new List<HeadDataLine>();
            this.FooterList = new List<HeadDataLine>();
            this.BodyList = new List<HeadDataLine>();
        }
        /// <summary>
        /// HeaderList is the only list LabelPrintForm draws; BodyList and TitleList drive the
        /// column layout in NetPrintHelper.Print.
        /// </summary>
        public List<HeadDataLine> HeaderList { get; set; }
        public List<HeadDataLine> BodyList { get; set; }
        public List<HeadDataLine> TitleList { get; set; }
        public List<HeadDataLine> FooterList { get; set; }
        public ImageData LogoData { get; set; }
        public ImageData QRCodeData { get; set; }
        public int Action { get; set; }
        public int PageType { get; set; }
        /// <summary>
        /// Used by LabelPrintPreviewDialog as an equal margin on all four sides, in the hundredths
        /// of an inch that Margins expects; only values above zero are applied.
        /// </summary>
        public int PagePadding { get; set; }
    }
    /// <summary>
    /// One printable line. Labels use Content, Columns, RowNum, Align, TextFont and TextFontSize.
    /// In the network path a TitleList entry uses TableTop as its slot code and Width as its
    /// character width, and a BodyList entry holds comma-separated cells in Content.
    /// </summary>
    public class HeadDataLine
    {
        public int FontStyleType { get; set; }
        public string LabelName { get; set; }
        /// <summary>
        /// In TitleList the slots are expected to carry 1, 2, 5 and 3 in that order. A value of 0,
        /// which is also the default of a new line, marks a missing column whose width is handed to
        /// slot 1.
        /// </summary>
        public int TableTop { get; set; }
        public string Content { get; set; }
        public int Columns { get; set; }
        public int RowNum { get; set; }
        public TextAlignEnum Align { get; set; }
        /// <summary>
        /// Cast to the TextFont enum, and the enum member's name is used as the font family name
        /// when drawing a label.
        /// </summary>
        public int TextFont { get; set; }
        /// <summary>
        /// Multiplied by 9 to get the label font size in points. In NetPrintHelper.Print a value of
        /// 1 on the first body line selects the wider set of column widths.
        /// </summary>
        public int TextFontSize { get; set; }
        public bool newline { get; set; }
        public bool bold { get; set; }
        public int Width { get; set; }
        public int IsPrintblank = 0;
    }

    /// <summary>
    /// Callers set the public fields and then call print. labelWidth and labelHeight are in
    /// millimetres and are converted to hundredths of an inch by dividing by 25.4 and multiplying
    /// by 100. For example, a width of 40 mm becomes 157.
    /// </summary>
    public class LabelPrintForm
    {
        public DataModel pDataModel = new DataModel();
        public int labelWidth = 0;
        public int labelHeight = 0;
        /// <summary>
        /// Only applied when greater than 1, and then it overrides printCount as the copy count.
        /// </summary>
        public short copies = 1;
        public int pagePadding = 0;

        public string printerName = string.Empty;
        #region 标签打印，（根据dataModel打印，最上层的数据列的行和值为对应纸张的长和宽）
        private PrintDocument pd = new PrintDocument();
        private System.Windows.Forms.PrintPreviewDialog ppd = new System.Windows.Forms.PrintPreviewDialog();

        /// <summary>
        /// Always written to the printer settings first. For example, printCount 1 with copies 3
        /// prints 3 copies, and printCount 2 with copies 1 prints 2.
        /// </summary>
        public short printCount = 1;
        public PrintPageEventArgs LabelPrint(PrintPageEventArgs e)
        {
            return e;
        }
        /// <summary>
        /// The action is passed on unchanged. A value of 0 opens the preview, and any other value
        /// prints directly when the printer settings are valid.
        /// </summary>
        public void print(int action = 1)
        {
            LabelPrintPreviewDialog(action);
        }

        /// <summary>
        /// 文本打印
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LabelPrint_Content(object sender, PrintPageEventArgs e)
        {
            // Any failure while drawing, such as a missing colon after the barcode marker or a
            // zero font size, ends the page with whatever has been drawn so far and writes only
            // the exception message to a log.
            try
            {
                #region 打印标签
                {
                    // When there are no header lines the handler draws nothing, so the page comes
                    // out blank.
                    if (pDataModel != null && pDataModel.HeaderList != null && pDataModel.HeaderList.Count > 0)
                    {
                        RectangleF layoutRectangle; //主内容矩形范围
                        var header = pDataModel.HeaderList;
                        // Height of one label row: the label height in hundredths of an inch
                        // divided by the summed RowNum of the single-column lines. Example: 30 mm
                        // with RowNum 1, 2 and 3 gives 118.1 / 6 = 19. Lines whose Columns is
                        // still 0 are counted as well, because they become 1 inside the loop.
                        int labelLineHeight2 = (int)(labelHeight / 25.4 * 100 / header.Where(r => r.Columns <= 1).Sum(m => m.RowNum));//一行的高度

                        // The label width in hundredths of an inch. It is used for the offset of
                        // multi-column lines and as the pixel width of generated barcodes.
                        int labelWidth2 = (int)(labelWidth / 25.4 * 100);
                        // Drawing starts 5 hundredths of an inch below the top of the printable
                        // area.
                        float y = 5; //定义画笔起始坐标
                        int textMove = 0;//水平偏移量
                        for (var k = 0; k < header.Count; k++)//数据列数
                        {
                            // A multi-column line starts at labelWidth2 / 2 - 60, using integer
                            // division. At 40 mm this is 78 - 60 = 18; at 60 mm it is 118 - 60 =
                            // 58. Columns of 0 or 1 start at the left edge.
                            HeadDataLine m = header[k];
                            //开始偏移有边的数据，一张纸分两份打印.也就是字段为1以上的，横向偏移开始坐标
                            if (m.Columns > 1)//多列，数据布局，40mm宽度的SKU标签
                                textMove = labelWidth2 / 2 - 60;
                            else //一列数据布局
                                textMove = 0;
                            // Empty or null content becomes a single space, so DrawString always
                            // receives text; any other content is trimmed at both ends.
                            string printContent1 = m.Content; //页面内容
                            if (!string.IsNullOrEmpty(printContent1) && printContent1 != null)
                            {
                                printContent1 = printContent1.Trim();
                            }
                            else
                            {
                                printContent1 = " ";
                            }

                            // Alignment applies horizontally within the line's rectangle; any
                            // value other than Left, Center or Right is treated as Right.
                            StringFormat f = new StringFormat(); //设置格式
                            if (m.Align == TextAlignEnum.Left)//居左
                                f.Alignment = StringAlignment.Near; //近 
                            else if (m.Align == TextAlignEnum.Center)//居中
                                f.Alignment = StringAlignment.Center; //中 
                            else if (m.Align == TextAlignEnum.Right)//居右
                                f.Alignment = StringAlignment.Far; //远
                            else//默认居右
                                f.Alignment = StringAlignment.Far; //远
                            // This decides the layout before width is divided by Columns. It also
                            // changes the line stored in pDataModel, so a later print of the same
                            // model sees 1.
                            if (m.Columns == 0)
                                m.Columns = 1;
                            if (m.Columns > 1)
                            {
                                // A multi-column cell is the full width divided by Columns, plus
                                // 50. For example, 40 mm with 2 columns gives 157.48 / 2 + 50 ≈
                                // 128.7 wide. Its height is the row height times RowNum.
                                layoutRectangle = new RectangleF(textMove, y, (float)(labelWidth / 25.4) * 100 / m.Columns + 50, labelLineHeight2 * header[k].RowNum);
                            }
                            else
                            {
                                layoutRectangle = new RectangleF(textMove, y, (float)(labelWidth / 25.4) * 100, labelLineHeight2 * header[k].RowNum);
                            }
                            // Content such as "barCodeImage:123456" is drawn as a Code 128 barcode
                            // of the text after the first colon. Anything after a second colon is
                            // dropped. The bitmap is generated at full label width and one row
                            // high, then scaled into the cell.
                            if (printContent1.Contains("barCodeImage"))
                            {
                                string[] st = printContent1.Split(new char[] { ':' });
                                Image im = CreateBarcodePicture(st[1], labelWidth2, labelLineHeight2);
                                e.Graphics.DrawImage(im, textMove, y, (float)(labelWidth / 25.4) * 100 / m.Columns, labelLineHeight2 * header[k].RowNum);
                            }
                            else
                                e.Graphics.DrawString(printContent1, new Font(new FontFamily(((TextFont)m.TextFont).ToString()), 9 * m.TextFontSize), Brushes.Black, layoutRectangle, f); //输出

                            // y moves down only when the next line is single-column. A
                            // multi-column line therefore shares the band of the line before it,
                            // and the band grows by the RowNum of the later of the two. Columns is
                            // read here before 0 becomes 1, so a following 0 line counts as
                            // single-column.
                            if (k < header.Count - 1)//数据列数
                            {
                                if (header[k + 1].Columns <= 1)
                                {
                                    // For example, RowNum 2 with a row height of 19 moves the next
                                    // line down by 38 hundredths of an inch.
                                    y += header[k].RowNum * labelLineHeight2;//所有一列数据布局的，等于增加行的值距离；
                                }
                            }
                        }

                    }

                }
                #endregion
            }
            catch (Exception ex)
            {
                // Each failure goes to a new file in the current working directory, because the
                // name includes the current tick count. Only the message is written, without the
                // stack trace.
                System.IO.File.AppendAllText("dekeerp.log." + DateTime.Now.Ticks + ".log", ex.Message, Encoding.Default);
            }
        }
        /// <summary>
        /// 生成条形码
        /// </summary>
        /// <param name="BarcodeString"></param>
        /// <param name="ImgWidth"></param>
        /// <param name="ImgHeight"></param>
        /// <returns></returns>
        public Image CreateBarcodePicture(string BarcodeString, int ImgWidth, int ImgHeight)
        {
            // Encodes the text as Code 128 in black on white at the requested pixel size. The
            // barcode encoder is disposed before the image is returned.
            BarcodeLib.Barcode b = new BarcodeLib.Barcode();
            BarcodeLib.TYPE type = BarcodeLib.TYPE.CODE128;
            Image img = b.Encode(type, BarcodeString, Color.Black, Color.White, ImgWidth, ImgHeight);
            b.Dispose();
            return img;
        }
        //标签打印，0是预览，其他是直接打印
        private void LabelPrintPreviewDialog(int type)
        {
            // The whole job is built inside the delegate passed to the thread helper, so the
            // fields are read when that delegate runs rather than when print is called.
            Selvania.Common.ThreadHelper.CreateThread(() =>
            {
                PrintDocument pd = new PrintDocument();
                pd.PrinterSettings.PrinterName = printerName;
                pd.PrintPage += LabelPrint_Content;
                // The paper size is given in hundredths of an inch. For example, a 40 by 30 mm
                // label becomes 157 by 118.
                PaperSize ps = new PaperSize("自定义纸张", (int)(labelWidth / 25.4 * 100), (int)(labelHeight / 25.4 * 100));
                pd.DefaultPageSettings.PaperSize = ps;
                System.Windows.Forms.PrintPreviewDialog ppd = new System.Windows.Forms.PrintPreviewDialog();
                pd.PrinterSettings.Copies = printCount;
                ppd.Document = pd;
                if (copies > 1)
                {
                    pd.PrinterSettings.Copies = copies;
                }
                if (pDataModel.PagePadding > 0)
                {
                    // With OriginAtMargins set, drawing coordinates start inside the margin, so
                    // LabelPrint_Content's y of 5 is measured from the padded edge. The value
                    // comes from pDataModel.PagePadding, not the pagePadding field.
                    pd.OriginAtMargins = true;
                    pd.DefaultPageSettings.Margins = new Margins(pDataModel.PagePadding, pDataModel.PagePadding, pDataModel.PagePadding, pDataModel.PagePadding);
                }
                if (type == 0)
                {
                    // The preview renders the page through LabelPrint_Content, and printing from
                    // inside the dialog uses the same document settings.
                    ppd.ShowDialog();
                }
                else
                {
                    // If printerName does not name a usable printer, nothing is printed and
                    // nothing is reported.
                    if (pd.PrinterSettings.IsValid)
                    {
                        pd.Print();
                    }
                }

            }, ThreadPriority.Normal);
        }

        #endregion
    }

    /// <summary>
    /// Network printing helper. Print prepares and converts the data, and the SendSocket methods
    /// deliver the bytes, with or without a printer status exchange.
    /// </summary>
    class NetPrintHelper
    {
        /// <summary>
        /// Held for the whole of SendSocketMsg_backup and SendSocketMsg and released in their
        /// finally blocks, so only one of these two sends runs at a time across threads.
        /// </summary>
        static Mutex mutex = new Mutex();
        /// <summary>
        /// 网口便携式餐饮打印方式
        /// </summary>
        /// <param name="Data">打印数据</param>
        /// <param name="pageWidth">纸张宽度，58和80二选一</param>
        /// <param name="ipadd">打印机IP地址</param>
        /// <param name="port">打印机端口，一般默认9100</param>
        /// <param name="copies">打印份数</param>
        public static void Print(DataModel Data, int pageWidth, string ipadd = "", int port = 9100, int copies = 1, bool isPrintDirectly = false)
        {
            // Only when there are body lines are the columns normalized, sized and the body
            // re-wrapped. Without body lines the model is converted and sent as it is. Any
            // exception is logged and not rethrown, so the caller gets no signal.
            try
            {
                if (Data.BodyList != null && Data.BodyList.Count > 0)
                {
                    #region   梯形表格校验
                    if (Data.TitleList == null)
                    {
                        Data.TitleList = new System.Collections.Generic.List<HeadDataLine>();
                    }
                    //表格位置校验和初始化
                    if (Data.TitleList.Count != 4)
                    {
                        // Blank lines, whose TableTop is 0, are inserted or appended so that slots
                        // 0 to 3 line up with codes 1, 2, 5 and 3. For example, [2, 3] becomes [0,
                        // 2, 3] and then [0, 2, 0, 3]. A list of exactly four is kept as given,
                        // even if its order differs.
                        if (Data.TitleList.Count >= 1)
                        {
                            if (Data.TitleList[0].TableTop != 1)
                            {
                                Data.TitleList.Insert(0, new HeadDataLine());
                            }
                        }
                        else
                        {
                            Data.TitleList.Add(new HeadDataLine());
                        }
                        if (Data.TitleList.Count >= 2)
                        {
                            if (Data.TitleList[1].TableTop != 2)
                            {
                                Data.TitleList.Insert(1, new HeadDataLine());
                            }
                        }
                        else
                        {
                            Data.TitleList.Add(new HeadDataLine());
                        }
                        if (Data.TitleList.Count >= 3)
                        {
                            if (Data.TitleList[2].TableTop != 5)
                            {
                                Data.TitleList.Insert(2, new HeadDataLine());
                            }
                        }
                        else
                        {
                            Data.TitleList.Add(new HeadDataLine());
                        }
                        if (Data.TitleList.Count >= 4)
                        {
                            if (Data.TitleList[3].TableTop != 3)
                            {
                                Data.TitleList.Insert(3, new HeadDataLine());
                            }
                        }
                        else
                        {
                            Data.TitleList.Add(new HeadDataLine());
                        }
                    }

                    //打印字体校验和列宽计算
                    if (pageWidth == 58)
                    {
                        //使用大号
                        if (Data.BodyList[0].TextFontSize == 1)
                        {
                            Data.TitleList[0].Width = 4;
                            //商品名称宽度
                            Data.TitleList[1].Width = 10;
                            Data.TitleList[2].Width = 8;
                            Data.TitleList[3].Width = 8;
                        }
                        else
                        {
                            Data.TitleList[0].Width = 4;
                            //商品名称宽度
                            Data.TitleList[1].Width = 4;
                            Data.TitleList[2].Width = 4;
                            Data.TitleList[3].Width = 4;
                        }

                    }
                    else
                    {
                        //使用大号字体
                        if (Data.BodyList[0].TextFontSize == 1)
                        {
                            Data.TitleList[0].Width = 4;
                            //商品名称宽度
                            Data.TitleList[1].Width = 24;
                            Data.TitleList[2].Width = 8;
                            Data.TitleList[3].Width = 8;
                        }
                        else
                        {
                            Data.TitleList[0].Width = 4;
                            //商品名称宽度
                            Data.TitleList[1].Width = 12;
                            Data.TitleList[2].Width = 4;
                            Data.TitleList[3].Width = 4;
                        }

                    }
                    //将其他列加到商品名称
                    //将其他列加到商品名称
                    if (Data.TitleList[0].TableTop == 0)
                    {
                        Data.TitleList[1].Width += Data.TitleList[0].Width;
                        Data.TitleList[0].Width = 0;
                    }
                    if (Data.TitleList[2].TableTop == 0)
                    {
                        Data.TitleList[1].Width += Data.TitleList[2].Width;
                        Data.TitleList[2].Width = 0;
                    }
                    if (Data.TitleList[3].TableTop == 0)
                    {
                        Data.TitleList[1].Width += Data.TitleList[3].Width;
                        Data.TitleList[3].Width = 0;
                    }
                    //把宽度为0的字符放到末尾
                    for (int c = 0; c < Data.TitleList.Count; c++)
                    {
                        var header = Data.TitleList[c];
                        if (header.TableTop == 0)
                        {
                            Data.TitleList.Remove(header);
                            Data.TitleList.Add(header);
                        }
                    }
                    //转换数据格式
                    Data.BodyList = body(Data.BodyList, Data.TitleList[0].Width, Data.TitleList[1].Width, Data.TitleList[2].Width, Data.TitleList[3].Width);
                    #endregion
                }
                // The byte conversion receives the whole model, with the re-wrapped body and the
                // reordered title list.
                var strCmd = PrintService.jsonCateringParse(Data);
                byte[] sendbyte = strCmd;
                //获取餐桌名称
                string deskName = string.Empty;
                // The name is taken after re-wrapping, so it is the joined "a,b,c,d" content of
                // the second body line, or of the first when there is only one. It is only passed
                // on to the status-checked route.
                if (Data.BodyList != null && Data.BodyList.Count > 0)
                {
                    if (Data.BodyList.Count > 1)
                    {
                        deskName = Data.BodyList[1].Content;
                    }
                    else
                        if (Data.BodyList.Count > 0)
                    {
                        deskName = Data.BodyList[0].Content;
                    }
                }
                // The direct route sends all copies in one connection without reading printer
                // status. The other route sends each copy separately with a status exchange and
                // logs failures.
                if (Selvania.Common.DataHelper.GetUserConfigIsEnable("ReceptionCashierSet", "IsPrintDirectly", false) || isPrintDirectly)
                {
                    SendSocketMsg_backup(ipadd, port, copies, sendbyte);
                }
                else
                    SendSocketMsg(ipadd, port, copies, sendbyte, deskName);

            }
            catch (Exception ex)
            {

                Selvania.Common.AppLogger.Error(ex.Message, ex);
            }
        }
        /// <summary>
        /// Splits each body line's Content on commas into up to four cells, ignoring any extra
        /// cells, and wraps each cell to its column width. Each wrapped row becomes a new line that
        /// joins the pieces with commas and keeps only TextFontSize. For example, "1,Fried rice
        /// with egg,2,18" with widths 4, 12, 4, 4 gives "1,Fried rice w,2,18" and ",ith egg,,".
        /// Empty content produces no lines, and null content throws, which Print catches.
        /// </summary>
        private static List<HeadDataLine> body(List<HeadDataLine> bodyList, double c1, double c2, double c3, double c4)
        {
            List<HeadDataLine> hlist = new List<HeadDataLine>();
            foreach (var h in bodyList)
            {
                var moxing = h.Content.Split(',');
                var c11 = new List<string>();
                if (moxing.Length >= 1)
                {
                    c11 = GetStringWidth(moxing[0], c1);
                }
                var c22 = new List<string>();
                if (moxing.Length >= 2)
                {
                    c22 = GetStringWidth(moxing[1], c2);
                }
                var c33 = new List<string>();
                if (moxing.Length >= 3)
                {
                    c33 = GetStringWidth(moxing[2], c3);
                }
                var c44 = new List<string>();
                if (moxing.Length >= 4)
                {
                    c44 = GetStringWidth(moxing[3], c4);
                }
                int aa = c11.Count;
                if (c22.Count > aa)
                    aa = c22.Count;
                if (c33.Count > aa)
                    aa = c33.Count;
                if (c44.Count > aa)
                    aa = c44.Count;
                for (int i = 0; i < aa; i++)
                {
                    string hc1 = string.Empty, hc2 = string.Empty, hc3 = string.Empty, hc4 = string.Empty;
                    if (c11.Count > i)
                        hc1 = c11[i];
                    if (c22.Count > i)
                        hc2 = c22[i];
                    if (c33.Count > i)
                        hc3 = c33[i];
                    if (c44.Count > i)
                        hc4 = c44[i];
                    if (string.IsNullOrEmpty(hc1) && string.IsNullOrEmpty(hc2) && string.IsNullOrEmpty(hc3) && string.IsNullOrEmpty(hc4))//这里正常是转换都不空的，只是命令需要 
                    {
                        continue;
                    }
                    var hl = new HeadDataLine();
                    hl.Content = hc1 + "," + hc2 + "," + hc3 + "," + hc4;
                    hl.TextFontSize = h.TextFontSize;
                    hlist.Add(hl);
                }
            }
            return hlist;
        }

        /// <summary>
        /// Characters from U+4E00 to U+9FBB count as two columns and all others as one. A new piece
        /// starts whenever the running width divided by the allowance plus one changes value. The
        /// first piece therefore holds up to the allowance, and later pieces up to one more. For
        /// example, an allowance of 4 splits "中中中" into "中中" and "中". An allowance of 0 puts each
        /// character in its own piece.
        /// </summary>
        private static List<string> GetStringWidth(string text, double yunxu = 2)
        {
            yunxu = yunxu + 1;////保留西文1个字符

            List<string> slist = new List<string>();
            int width = 0;
            char[] cs = text.ToCharArray();
            int j = -1;
            for (int i = 0; i < cs.Length; i++)
            {
                if (cs[i] >= 0x4e00 && cs[i] <= 0x9FBB)
                    width += 2;
                else
                    width += 1;
                int type = (int)(width / yunxu);
                if (type != j)
                {
                    j = type;
                    slist.Add(cs[i].ToString());
                }
                else
                {
                    slist[j] += cs[i].ToString();
                }

            }
            return slist;
        }

        /// <summary>
        /// Sends all copies as one buffer on one connection. For example, times 3 repeats the data
        /// three times back to back. The ip must be a literal IPv4 address, because IPAddress.Parse
        /// rejects host names and the socket is created for IPv4; such failures are only logged.
        /// </summary>
        public static void SendSocketMsg_backup(string ip, int port, int times, byte[] data)
        {
            Socket socket = null;
            try
            {

                mutex.WaitOne();//若要满什么条件在运行
                byte[] sendbyte;
                if (times == 1)
                {
                    sendbyte = new byte[data.Length];
                    Buffer.BlockCopy(data, 0, sendbyte, 0, data.Length);
                }
                else
                {
                    sendbyte = new byte[data.Length * times];
                    byte[][] cmdArray = new byte[times][];
                    for (int i = 0; i < times; i++)
                    {
                        cmdArray[i] = data;
                    }
                    Buffer.BlockCopy(PrinterCmdUtils.byteMerger(cmdArray), 0, sendbyte, 0, PrinterCmdUtils.byteMerger(cmdArray).Length);
                }
                socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                IPAddress serverIP = IPAddress.Parse(ip);
                IPEndPoint ipEndpoint = new IPEndPoint(serverIP, port);
                if (socket == null)
                {
                    socket.Connect(ipEndpoint);
                }
                else if (!socket.Connected)
                {
                    socket.Connect(ipEndpoint);
                }
                socket.Send(sendbyte);
                socket.Close();
            }
            catch (Exception ex)
            {
                Selvania.Common.AppLogger.Error(ex.Message, ex);
            }
            finally
            {
                mutex.ReleaseMutex();
                if (socket != null)
                    socket.Close();
            }

        }
        /// <summary>
        /// Values of times below 1 are raised to 1. Each copy gets its own byte copy and its own
        /// PrinterData with Times 1, and the copies go out one after another through
        /// SendSocketMsgWithStatus2, each on a fresh connection. The mutex stays held until every
        /// copy has finished.
        /// </summary>
        public static void SendSocketMsg(string ip, int port, int times, byte[] data, string name)
        {
            try
            {

                mutex.WaitOne();//若要满什么条件在运行
                if (times < 1)
                    times = 1;
                byte[] sendbyte;
                for (int i = 0; i < times; i++)
                {
                    sendbyte = new byte[data.Length];
                    Buffer.BlockCopy(data, 0, sendbyte, 0, data.Length);
                    PrinterData printerData = new PrinterData
                    {
                        Ip = ip,
                        Port = port,
                        Times = 1,
                        PfData = sendbyte,
                        Name = name,

                    };
                    SendSocketMsgWithStatus2(printerData);
                }
            }
            catch (Exception ex)
            {
                Selvania.Common.AppLogger.Error(ex.Message, ex);
            }
            finally
            {
                mutex.ReleaseMutex();
            }

        }

        /// <summary>
        /// Registers the IP in PrinterIpList and sends a fixed status query. If the normalized
        /// reply equals "20 00 00 15", the job is sent with a fixed 4-byte prefix and the printer's
        /// answer is checked. Success adds the Id to PrinterSuccessIdList and sets log status 3. A
        /// failure or exception sets status 2, and an exception also marks the IP as broken.
        /// </summary>
        public static void SendSocketMsgWithStatus(PrinterData pfData, bool isCheck = false)
        {
            if (!Model.PrintDataObject.PrinterIpList.Any(m => m == pfData.Ip))
            {
                Model.PrintDataObject.PrinterIpList.Add(pfData.Ip);
            }
            System.Net.Sockets.TcpClient tcpClient = new System.Net.Sockets.TcpClient();
            try
            {
                tcpClient.Connect(pfData.Ip, pfData.Port);
                string sReturn_str = "";
                byte[] Buffer;
                int length = 0;
                System.Net.Sockets.NetworkStream myNetworkStream = tcpClient.GetStream();
                PrintMoinor("后厨打印队列任务 开始打印任务----开始打印：商品=" + pfData.Name + ",id=" + pfData.Id + ",count=" + pfData.FailCount);
                //打印开始，检测打印机状态
                byte[] send_bytes = { 0x1D, 0X61, 0x0F };
                myNetworkStream.Write(send_bytes, 0, send_bytes.Length);
                // The buffer is sized by what has already arrived. When nothing is available it
                // has length 0 and Read returns 0, so the retries below amount to polling about
                // every 10 ms, up to five times.
                Buffer = new byte[tcpClient.Available];
                length = myNetworkStream.Read(Buffer, 0, Buffer.Length);
                Thread.Sleep(10);
                if (length == 0)
                {
                    int count = 0;
                    do
                    {
                        count += 1;
                        PrintMoinor("11重新读取数据" + count);
                        Thread.Sleep(10);
                        Buffer = new byte[tcpClient.Available];
                        length = myNetworkStream.Read(Buffer, 0, Buffer.Length);
                    } while (count < 5 && length == 0);
                }

                var str = OutputHexArray(Buffer);

                if (str == "20 00 00 15")
                {
                    // A check call only clears the broken flag for this IP and sends no job. The
                    // return still passes through the finally block, so the shared lists are
                    // cleaned up for check calls too.
                    if (isCheck)
                    {
                        if (Model.PrintDataObject.BreakPrinterList != null && Model.PrintDataObject.BreakPrinterList.Any(m => m.Ip == pfData.Ip && m.IsBreak))
                        {
                            foreach (var i in Model.PrintDataObject.BreakPrinterList)
                            {
                                if (i.Ip == pfData.Ip)
                                {
                                    i.IsBreak = false;
                                }
                            }
                        }
                        return;
                    }
                    int times = pfData.Times;
                    byte[] datas = pfData.PfData;

                    byte[] sendbyte = new byte[datas.Length];
                    System.Buffer.BlockCopy(datas, 0, sendbyte, 0, datas.Length);
                    byte[][] cmdArray = new byte[2][];
                    cmdArray[0] = new byte[] { 0x1b, 0x42, 0x01, 0x02 };//兼容焊接机 
                    cmdArray[1] = sendbyte;//兼容焊接机 
                    sendbyte = PrinterCmdUtils.byteMerger(cmdArray);

                    myNetworkStream.Write(sendbyte, 0, sendbyte.Length);
                    byte[] Buffer2 = new byte[tcpClient.Available];
                    length = myNetworkStream.Read(Buffer2, 0, Buffer2.Length);
                    Buffer = Buffer2;
                    if (length == 0)
                    {
                        int count = 0;
                        do
                        {
                            PrintMoinor("22重新读取数据" + count);
                            count += 1;
                            Thread.Sleep(10);
                            Buffer = new byte[tcpClient.Available];
                            length = myNetworkStream.Read(Buffer, 0, Buffer.Length);
                        } while (count < 5 && length == 0);
                    }
                    str = OutputHexArray(Buffer);
                    // After this reply, the code polls up to ten more times, 10 ms apart. Adding
                    // 10 to count ends the loop as soon as the expected reply appears. If nothing
                    // arrives, str ends as an empty string and the job counts as failed.
                    if (str == "20 00 64 15")
                    {
                        int count = 0;
                        do
                        {
                            PrintMoinor("33重新读取数据" + count);
                            count += 1;
                            Thread.Sleep(10);

                            Buffer = new byte[tcpClient.Available];
                            length = myNetworkStream.Read(Buffer, 0, Buffer.Length);
                            str = OutputHexArray(Buffer);
                            if (str == "20 00 00 15")
                            {
                                count = count + 10;
                            }
                        } while (count < 10);
                    }
                    if (str == "20 00 00 15")
                    {
                        PrintMoinor("后厨打印队列任务 确定打印成功" + pfData.Name + ",id=" + pfData.Id + ",count=" + pfData.FailCount);
                        Model.PrintDataObject.PrinterSuccessIdList.Add(pfData.Id);
                        new Selvania.BLL.CateringKitchenPrinterBLL().UpdatePrintLogStatus(pfData.Id, 3);
                        if (Model.PrintDataObject.BreakPrinterList != null && Model.PrintDataObject.BreakPrinterList.Any(m => m.Ip == pfData.Ip && m.IsBreak))
                        {
                            foreach (var i in Model.PrintDataObject.BreakPrinterList)
                            {
                                if (i.Ip == pfData.Ip)
                                {
                                    i.IsBreak = false;
                                }
                            }
                        }
                    }
                    else
                    {
                        PrintMoinor(DateTime.Now.ToString() + "后厨打印队列任务　2失败打印" + pfData.Name + ",return_str=" + str);
                        new Selvania.BLL.CateringKitchenPrinterBLL().UpdatePrintLogStatus(pfData.Id, 2);
                    }
                }
                else
                {
                    PrintMoinor(DateTime.Now.ToString() + "后厨打印队列任务　打印" + pfData.Name + "失败,return_str=" + str);
                    new Selvania.BLL.CateringKitchenPrinterBLL().UpdatePrintLogStatus(pfData.Id, 2);
                }
                myNetworkStream.Close();
            }
            catch (Exception ex)
            {
                PrintMoinor("后厨打印队列任务 异常" + ex.Message);
                PrintMoinor(DateTime.Now.ToString() + "　-----异常打印" + pfData.Name + "失败,return_str=" + Newtonsoft.Json.JsonConvert.SerializeObject(pfData));
                new Selvania.BLL.CateringKitchenPrinterBLL().UpdatePrintLogStatus(pfData.Id, 2);
                // An IP that is already listed has every matching entry flagged as broken; an
                // unknown IP is added with its port.
                if (Model.PrintDataObject.BreakPrinterList != null && Model.PrintDataObject.BreakPrinterList.Any(m => m.Ip == pfData.Ip))
                {
                    foreach (var i in Model.PrintDataObject.BreakPrinterList)
                    {
                        if (i.Ip == pfData.Ip)
                        {
                            i.IsBreak = true;
                        }
                    }
                }
                else
                {
                    Model.PrintDataObject.BreakPrinterList.Add(new PrinterStatusData
                    {
                        Ip = pfData.Ip,
                        IsBreak = true,
                        Port = pfData.Port,
                    });
                }
            }
            finally
            {
                // Cleanup runs on success, failure and early return alike. PrinterWorkInfoList
                // must hold an entry for this IP, or this line throws and the PrintDataList
                // removal after it does not run.
                tcpClient.Close();
                Model.PrintDataObject.PrinterIdList.Remove(pfData.Id);
                Model.PrintDataObject.PrinterIpList.Remove(pfData.Ip);
                Model.PrintDataObject.PrinterWorkInfoList.FirstOrDefault(m => m.Ip == pfData.Ip).IsWork = false;
                Model.PrintDataObject.PrintDataList.Remove(pfData);




            }

        }

        /// <summary>
        /// Runs the same status exchange as SendSocketMsgWithStatus, but isCheck has no effect
        /// here. Failures are recorded through AddPrintLog with the whole PrinterData, and success
        /// only clears the broken flag. The finally block just closes the connection, so the IP
        /// added to PrinterIpList here stays there.
        /// </summary>
        public static void SendSocketMsgWithStatus2(PrinterData pfData, bool isCheck = false)
        {
            if (!Model.PrintDataObject.PrinterIpList.Any(m => m == pfData.Ip))
            {
                Model.PrintDataObject.PrinterIpList.Add(pfData.Ip);
            }
            System.Net.Sockets.TcpClient tcpClient = new System.Net.Sockets.TcpClient();
            try
            {
                tcpClient.Connect(pfData.Ip, pfData.Port);

                int length = 0;
                System.Net.Sockets.NetworkStream myNetworkStream = tcpClient.GetStream();
                PrintMoinor("后厨打印队列任务 开始打印任务----开始打印：商品=" + pfData.Name + ",id=" + pfData.Id + ",count=" + pfData.FailCount);
                //打印开始，检测打印机状态
                byte[] send_bytes = { 0x1D, 0X61, 0x0F };
                myNetworkStream.Write(send_bytes, 0, send_bytes.Length);
                byte[] Buffer = new byte[tcpClient.Available];
                length = myNetworkStream.Read(Buffer, 0, Buffer.Length);
                Thread.Sleep(10);
                if (length == 0)
                {
                    int count = 0;
                    do
                    {
                        count += 1;
                        PrintMoinor("11重新读取数据" + count);
                        Thread.Sleep(10);
                        Buffer = new byte[tcpClient.Available];
                        length = myNetworkStream.Read(Buffer, 0, Buffer.Length);
                    } while (count < 5 && length == 0);
                }

                var str = OutputHexArray(Buffer);

                if (str == "20 00 00 15")
                {
                    int times = pfData.Times;
                    byte[] datas = pfData.PfData;

                    byte[] sendbyte = new byte[datas.Length];
                    System.Buffer.BlockCopy(datas, 0, sendbyte, 0, datas.Length);
                    byte[][] cmdArray = new byte[2][];
                    cmdArray[0] = new byte[] { 0x1b, 0x42, 0x01, 0x02 };//兼容焊接机 
                    cmdArray[1] = sendbyte;//兼容焊接机 
                    sendbyte = PrinterCmdUtils.byteMerger(cmdArray);

                    myNetworkStream.Write(sendbyte, 0, sendbyte.Length);
                    byte[] Buffer2 = new byte[tcpClient.Available];
                    length = myNetworkStream.Read(Buffer2, 0, Buffer2.Length);
                    Buffer = Buffer2;
                    if (length == 0)
                    {
                        int count = 0;
                        do
                        {
                            PrintMoinor("22重新读取数据" + count);
                            count += 1;
                            Thread.Sleep(10);
                            Buffer = new byte[tcpClient.Available];
                            length = myNetworkStream.Read(Buffer, 0, Buffer.Length);
                        } while (count < 5 && length == 0);
                    }
                    str = OutputHexArray(Buffer);
                    if (str == "20 00 64 15")
                    {
                        int count = 0;
                        do
                        {
                            PrintMoinor("33重新读取数据" + count);
                            count += 1;
                            Thread.Sleep(10);

                            Buffer = new byte[tcpClient.Available];
                            length = myNetworkStream.Read(Buffer, 0, Buffer.Length);
                            str = OutputHexArray(Buffer);
                            if (str == "20 00 00 15")
                            {
                                count = count + 10;
                            }
                        } while (count < 10);
                    }
                    if (str == "20 00 00 15")
                    {
                        if (Model.PrintDataObject.BreakPrinterList != null && Model.PrintDataObject.BreakPrinterList.Any(m => m.Ip == pfData.Ip && m.IsBreak))
                        {
                            foreach (var i in Model.PrintDataObject.BreakPrinterList)
                            {
                                if (i.Ip == pfData.Ip)
                                {
                                    i.IsBreak = false;
                                }
                            }
                        }
                    }
                    else
                    {
                        PrintMoinor(DateTime.Now.ToString() + "后厨打印队列任务　2失败打印" + pfData.Name + ",return_str=" + str);
                        new Selvania.BLL.CateringKitchenPrinterBLL().AddPrintLog(pfData);
                    }
                }
                else
                {
                    PrintMoinor(DateTime.Now.ToString() + "后厨打印队列任务　打印" + pfData.Name + "失败,return_str=" + str);
                    new Selvania.BLL.CateringKitchenPrinterBLL().AddPrintLog(pfData);
                }
                myNetworkStream.Close();
            }
            catch (Exception ex)
            {
                PrintMoinor("后厨打印队列任务 异常" + ex.Message);
                PrintMoinor(DateTime.Now.ToString() + "　-----异常打印" + pfData.Name + "失败,return_str=" + Newtonsoft.Json.JsonConvert.SerializeObject(pfData));
                new Selvania.BLL.CateringKitchenPrinterBLL().AddPrintLog(pfData);
                // Marks every entry for this IP as broken, or adds a new broken entry with the
                // port when the IP is not yet listed.
                if (Model.PrintDataObject.BreakPrinterList != null && Model.PrintDataObject.BreakPrinterList.Any(m => m.Ip == pfData.Ip))
                {
                    foreach (var i in Model.PrintDataObject.BreakPrinterList)
                    {
                        if (i.Ip == pfData.Ip)
                        {
                            i.IsBreak = true;
                        }
                    }
                }
                else
                {
                    Model.PrintDataObject.BreakPrinterList.Add(new PrinterStatusData
                    {
                        Ip = pfData.Ip,
                        IsBreak = true,
                        Port = pfData.Port,
                    });
                }
            }
            finally
            {
                tcpClient.Close();
            }

        }

        /// <summary>
        /// Writes each byte as its decimal value, padded to at least two digits and separated by
        /// spaces. For example, bytes 20, 0, 0, 15 give "20 00 00 15", and 100 gives "100". Then
        /// "24 00 00 15", or any reply that ends in "20 00 00 15", is reduced to exactly "20 00 00
        /// 15". Empty input gives an empty string.
        /// </summary>
        private static string OutputHexArray(byte[] bytes)
        {
            string tempStr = string.Empty;
            if (bytes != null && bytes.Length != 0)
            {
                for (int i = 0; i < bytes.Length; i++)
                {
                    tempStr = tempStr + bytes[i].ToString().PadLeft(2, '0') + " ";
                }
            }
            tempStr = tempStr.TrimEnd();
            if (tempStr == "24 00 00 15")
                tempStr = "20 00 00 15";
            if (!string.IsNullOrWhiteSpace(tempStr))
            {
                if (tempStr.EndsWith("20 00 00 15"))
                    tempStr = "20 00 00 15";
            }
            return tempStr;
        }
        public static void PrintMoinor(string msg)
        {
        }
        #region 获取打印机端口状态命令
        /// <summary>
        /// 打开后厨打印机端口返回
        /// </summary>
        /// <param name="ip"></param>
        /// <param name="port"></param>
        public static void OpenPrinterStatusReturn(string ip, int port)
        {
            // Both fixed commands are ten bytes long and differ only in their seventh byte, which
            // is 01 here and 00 in ClosePrinterStatusReturn.
            byte[] cmd = { 0x1B, 0x73, 0x42, 0x45, 0x92, 0x9A, 0x01, 0x00, 0x5F, 0x0A };
            GetPrinterStatusInfoWithCmd(cmd, ip, port);
        }
        /// <summary>
        /// 关闭后厨打印机端口返回
        /// </summary>
        /// <param name="ip"></param>
        /// <param name="port"></param>
        public static void ClosePrinterStatusReturn(string ip, int port)
        {
            byte[] cmd = { 0x1B, 0x73, 0x42, 0x45, 0x92, 0x9A, 0x00, 0x00, 0x5F, 0x0A };//关闭端口
            GetPrinterStatusInfoWithCmd(cmd, ip, port);
        }
        /// <summary>
        /// Connects, writes the bytes and closes without reading any reply. Every exception is
        /// swallowed, so the caller cannot tell whether the command reached the printer.
        /// </summary>
        public static void GetPrinterStatusInfoWithCmd(byte[] data, string ip, int port)
        {
            System.Net.Sockets.TcpClient tcpClient = new System.Net.Sockets.TcpClient();
            try
            {
                tcpClient.Connect(ip, port);
                System.Net.Sockets.NetworkStream myNetworkStream = tcpClient.GetStream();

                byte[] sendbyte = data;
                myNetworkStream.Write(sendbyte, 0, sendbyte.Length);

                myNetworkStream.Close();
            }
            catch (Exception)
            {
            }
            finally
            {
                tcpClient.Close();
            }
        }
        #endregion
    }
}
