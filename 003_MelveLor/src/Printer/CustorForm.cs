/*
 * Lays out and prints a document made of an optional logo image, header lines, a table of
 * comma-separated body rows, footer lines and an optional QR image, drawn in that order through
 * System.Drawing.Printing. print or CustormFormPrint sets up the PrintDocument and then either
 * opens a preview dialog or prints directly. Each page is rendered by Print_Content, which calls
 * one draw method per item. The draw methods share pf_line, the current line on the page, and
 * return false when an item would pass printableHeight. Print_Content then asks for another page,
 * and the record array lets the next page resume at that item. Column positions and widths come
 * from TitleList and are measured on a 1×1 bitmap graphics.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Net;
using System.Windows.Forms;

namespace MelveLor.Printer
{
    /// <summary>
    /// Holds the print data and the layout state for one document. The lists and public fields are
    /// read while pages are drawn, so they must be filled before print or CustormFormPrint is
    /// called.
    /// </summary>
    public class CustorForm
    {
        private int pf_line = 0;

        private int lineSize = 20;

        /// <summary>
        /// Pixel step between lines. setfontsize raises it to 18 when any line asks for large text.
        /// Image heights are turned into line counts by dividing by it.
        /// </summary>
        private int lineHeight = 16;

        /// <summary>
        /// Point size used for all text; setfontsize sets it to 9 or 12, and the wrapped-text
        /// branches draw one point smaller. It also serves as a rough pixel height in the fit
        /// checks for single-line text.
        /// </summary>
        public int fontSize = 9;

        /// <summary>
        /// Chooses the paper width in CustormFormPrint: 0 gives 58, 1 gives 80, 2 gives 210 and
        /// anything else gives 58. The value 2 also selects the grid layout with ruled table cells
        /// and page margins.
        /// </summary>
        public int pageType = 0;

        /// <summary>
        /// Left edge of the ruled table on the current page. The last header line sets it in the
        /// grid layout, and DrawTableLine and DrawTableClose start the table's top rule from it.
        /// </summary>
        private int tableStartX = 0;

        /// <summary>
        /// Top of the ruled table on the current page; the vertical rules run down from tableStarty
        /// - 5. The last header line sets it, and a body row that opens a continuation page sets it
        /// to lineHeight.
        /// </summary>
        private int tableStarty = 0;

        public int actionType = 1;
        //页面宽度
        public int pageWidth = 58;

        /// <summary>
        /// X where the last drawn text ended. A line whose Columns is not 1 continues from here on
        /// the same row instead of starting a new one.
        /// </summary>
        private int lineTextWidth = 0;

        /// <summary>
        /// Graphics on a 1×1 bitmap, used only for MeasureString, so widths and heights can be
        /// computed outside a print page event.
        /// </summary>
        public System.Drawing.Graphics g = null;

        /// <summary>
        /// Copy count that PrintPreviewDialog applies on direct printing, and only when it is above
        /// 1. print sets Copies from printCount instead.
        /// </summary>
        public short copies = 1;

        /// <summary>
        /// Subtracted twice from the print width and from printableHeight. In the grid layout it is
        /// also used for every page margin.
        /// </summary>
        public int pagePadding = 0;

        /// <summary>
        /// Header lines, drawn after the logo. Outside the grid layout they go through
        /// GenerateFooterContent, and in the grid layout the last one opens the table.
        /// </summary>
        public System.Collections.Generic.List<HeadDataLine> HeaderList = new System.Collections.Generic.List<HeadDataLine>();

        /// <summary>
        /// Body rows; each Content holds comma-separated fields that are matched by position to the
        /// columns in TitleList.
        /// </summary>
        public System.Collections.Generic.List<HeadDataLine> BodyList = new System.Collections.Generic.List<HeadDataLine>();

        /// <summary>
        /// Column definitions. Their Width (in character units), TextFont, FontStyleType and
        /// Content set how body rows are laid out and how the title row looks.
        /// </summary>
        public System.Collections.Generic.List<HeadDataLine> TitleList = new System.Collections.Generic.List<HeadDataLine>();

        public System.Collections.Generic.List<HeadDataLine> FooterList = new System.Collections.Generic.List<HeadDataLine>();

        public string printerName = string.Empty;

        /// <summary>
        /// Image drawn before the header and downloaded over HTTP; an empty ImageString skips it.
        /// </summary>
        public ImageData LogoData = new ImageData();

        /// <summary>
        /// Image drawn after the footer, using the same download and placement as the logo.
        /// </summary>
        public ImageData QRCode = new ImageData();

        /// <summary>
        /// One PrintDocument is shared by direct printing and by the preview dialog; print and
        /// CustormFormPrint attach Print_Content to its PrintPage event.
        /// </summary>
        private System.Drawing.Printing.PrintDocument pd = new System.Drawing.Printing.PrintDocument();

        private System.Windows.Forms.PrintPreviewDialog ppd = new System.Windows.Forms.PrintPreviewDialog();

        /// <summary>
        /// Used for direct printing in place of the default controller, so no print status dialog
        /// is shown.
        /// </summary>
        private System.Drawing.Printing.PrintController printController = new System.Drawing.Printing.StandardPrintController();

        private float[] headInts = new float[4];

        /// <summary>
        /// Copy count that print sets on the printer settings.
        /// </summary>
        public short printCount = 1;

        /// <summary>
        /// When true, a footer line whose Columns is not 1 keeps its aligned position instead of
        /// following the previous text.
        /// </summary>
        public bool isLine = false;

        //可打印区域高度
        private double printableHeight;

        /// <summary>
        /// Progress per section across pages. [0] for the logo and [4] for the QR image become 0
        /// once drawn. [1] to [3] hold the index of the last header, body and footer line drawn,
        /// and -1 means nothing has been drawn yet.
        /// </summary>
        private int[] record;

        /// <summary>
        /// Sets the default metrics, creates the measuring graphics and hooks a progress reset to
        /// the start of every print job.
        /// </summary>
        public CustorForm()
        {
            lineSize = 20;
            lineHeight = 16;
            fontSize = 9;
            g = CreateGraphics();
            // Every print job, including one started from the preview dialog, starts from the logo.
            pd.BeginPrint += (s, ev) => { record = new int[5] { -1, -1, -1, -1, -1 }; };
        }
        /// <summary>
        /// Returns graphics over a new 1×1 bitmap. Only measuring calls use it, so the bitmap's
        /// size limits nothing.
        /// </summary>
        public System.Drawing.Graphics CreateGraphics()
        {
            return System.Drawing.Graphics.FromImage(new System.Drawing.Bitmap(1, 1));
        }
        /// <summary>
        /// Renders one page. Each section skips the items record marks as done and draws the rest.
        /// It stops at the first item that reports it does not fit and sets HasMorePages, so that
        /// same item opens the next page. For example, with record[1] at 2, the next page begins at
        /// header 3.
        /// </summary>
        private void Print_Content(System.Object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            try
            {
                this.pf_line = 0;
                //绘制logo头信息
                if (LogoData != null && !string.IsNullOrEmpty(LogoData.ImageString) && record[0] == -1)
                {
                    // pf_line is still 0 here, so the logo's fit check never fails. It is either
                    // drawn or skipped after a load error, and in both cases it returns true.
                    bool end = this.GenerateLogoContent(e, LogoData);
                    if (end)
                        record[0] = 0;
                    else
                    {
                        // HasMorePages makes the printing system raise PrintPage again, which
                        // calls this method for the next page.
                        e.HasMorePages = true;
                        return;
                    }
                }
                //绘制头部信息
                for (int j = 0; j < this.HeaderList.Count; j++)
                {
                    // Headers with an index up to record[1] were printed on an earlier page.
                    if (j <= record[1])
                        continue;
                    bool end = false;
                    // In the grid layout, the last header line places the table and draws its
                    // column titles. In the other layouts, header lines share the footer method's
                    // wrapping and blank-line handling.
                    if (this.pageType == 2)
                    {
                        if (j == this.HeaderList.Count - 1)
                        {
                            end = this.GenerateHeaderContentWithGrid(e, this.HeaderList[j], true);
                        }
                        else
                        {
                            end = this.GenerateHeaderContentWithGrid(e, this.HeaderList[j], false);
                        }
                    }
                    else
                    {
                        end = this.GenerateFooterContent(e, this.HeaderList[j]);
                    }
                    // Only a line that fitted advances the record, so a line that did not fit is
                    // the first one tried on the next page.
                    if (end)
                        record[1] = j;
                    else
                    {
                        e.HasMorePages = true;
                        return;
                    }
                }
                //绘制主体信息
                for (int k = 0; k < this.BodyList.Count; k++)
                {
                    if (k <= record[2])
                        continue;
                    bool end = false;
                    // In the grid layout, the last row is flagged so that its cells also draw the
                    // bottom and vertical rules. The other layouts use BindGoodsDataV2.
                    if (this.pageType == 2)
                    {
                        if (k == this.BodyList.Count - 1)
                        {
                            end = this.BindGoodsDataWithGrid(e, this.BodyList[k], k, true);
                        }
                        else
                        {
                            end = this.BindGoodsDataWithGrid(e, this.BodyList[k], k, false);
                        }
                    }
                    else
                    {
                        end = this.BindGoodsDataV2(e, this.BodyList[k]);
                    }
                    if (end)
                        record[2] = k;
                    else
                    {
                        e.HasMorePages = true;
                        return;
                    }
                }
                //绘制尾部信息
                for (int l = 0; l < this.FooterList.Count; l++)
                {
                    // Footer lines drawn on earlier pages are skipped the same way as headers and
                    // rows.
                    if (l <= record[3])
                        continue;
                    bool end = false;
                    if (pageType == 2)
                    {
                        end = GenerateFooterContentWithGrid(e, FooterList[l]);
                    }
                    else
                    {
                        end = GenerateFooterContent(e, FooterList[l]);
                    }
                    if (end)
                        record[3] = l;
                    else
                    {
                        e.HasMorePages = true;
                        return;
                    }
                }
                //绘制二维码信息
                if (this.QRCode != null && !string.IsNullOrEmpty(this.QRCode.ImageString) && record[4] == -1)
                {
                    // The QR image reuses the logo drawing. It follows the footer, so unlike the
                    // logo it can be pushed whole onto a new page.
                    bool end = this.GenerateLogoContent(e, this.QRCode);
                    if (end)
                        record[4] = 0;
                    else
                    {
                        e.HasMorePages = true;
                        return;
                    }
                }
            }
            catch (System.Exception e2)
            {
                // Writes the exception message to a new file in the working directory, named with
                // the current tick count. HasMorePages stays false, so the job ends with this
                // page.
                System.IO.File.AppendAllText("veldano.log."+ DateTime.Now.Ticks.ToString()+".log", e2.Message, System.Text.Encoding.Default);
            }
        }
        /// <summary>
        /// Runs the prepared document: type 0 opens the preview dialog, and any other value prints
        /// directly. printableHeight must be set before pages are drawn, because every fit check
        /// compares against it.
        /// </summary>
        private void PrintPreviewDialog(int type)
        {
            try
            {
                // Progress is cleared here as well as in BeginPrint.
                record = new int[5] { -1, -1, -1, -1, -1 };
                RectangleF rect = pd.DefaultPageSettings.PrintableArea;
                // Bottom limit for content. For example, a printable area 1100 high at Y 0 with
                // pagePadding 10 gives 1080.
                this.printableHeight = rect.Height - rect.Y- this.pagePadding*2;
                if (type == 0)
                {
                    this.ppd.ShowDialog();
                }
                else
                {
                    // Copies is overwritten only for more than one copy; otherwise a count already
                    // set, such as printCount from print, stays.
                    if (this.copies > 1)
                    {
                        this.pd.PrinterSettings.Copies = this.copies;
                    }
                    // Only direct printing uses printController.
                    this.pd.PrintController = this.printController;
                    this.pd.Print();
                }
            }
            catch (Exception e)
            {
                // Failures are logged and not rethrown, so the caller gets no signal that printing
                // did not start.
                Selvania.Common.AppLogger.Error(e.Message, e);
            }
        }
        /// <summary>
        /// Downloads an image and draws it at the current line with the requested alignment, then
        /// advances pf_line by whole lines of its height. It returns false only when the image must
        /// move to the next page; load and draw errors return true.
        /// </summary>
        public bool GenerateLogoContent(PrintPageEventArgs e, ImageData imageData)
        {
            WebRequest webRequest = null;
            WebResponse webResponse = null;
            try
            {
                // A string without "http" is treated as a relative name and joined to a fixed base
                // address. ImageString is changed in place, so a retry on a later page uses the
                // full address.
                if (!imageData.ImageString.Contains("http")) imageData.ImageString = "http://res.imagestore.example/" + imageData.ImageString;
                Image image;
                string imgRequestUri = String.Format(imageData.ImageString);
                webRequest = WebRequest.Create(imgRequestUri);

                webResponse = webRequest.GetResponse();

                using (var webStream = webResponse.GetResponseStream())
                using (Image streamImage = Image.FromStream(webStream))
                {
                    // Copying into a new Bitmap lets the response stream and the decoded image be
                    // disposed while the copy is still drawn; Image.FromStream needs its stream
                    // open for as long as the image is used.
                    image = new Bitmap(streamImage);
                }
                int start_pos = 0;
                // Left alignment keeps 0. Centre gives, for example, (200 - 120) / 2 = 40 on a
                // 200-wide print area, and right alignment gives 80.
                if (imageData.Align == TextAlignEnum.Center)
                {
                    start_pos = (this.getPrintwidth() - imageData.Width) / 2;
                }
                else if (imageData.Align == TextAlignEnum.Right)
                {
                    start_pos = this.getPrintwidth() - imageData.Width;
                }
                int Y = this.pf_line * this.lineHeight;
                // The image is not drawn when it would pass the bottom, so it moves whole to the
                // next page and is downloaded again there, unless it already starts at the top.
                if (Y > 0 && Y + imageData.Height > printableHeight)
                    return false;
                RectangleF aa = new RectangleF(start_pos, Y, imageData.Width, imageData.Height);
                e.Graphics.DrawImage(image, aa);
                // Integer division drops the remainder: a height of 100 with lineHeight 16
                // advances 6 lines, which is 96 pixels.
                this.pf_line += imageData.Height / this.lineHeight;
                return true;
            }
            catch (System.Exception e2)
            {
                // Logs the image address and the message to a file named with the current tick
                // count.
                System.IO.File.AppendAllText("veldano.log1." + DateTime.Now.Ticks.ToString() + ".log", imageData.ImageString+"--"+e2.Message, System.Text.Encoding.Default);
                // An image that cannot be loaded is skipped so the rest of the receipt still prints.
                return true;
            }
            finally
            {
                // Closing the response and aborting the request release the connection whether
                // drawing succeeded or not.
                if (webResponse != null){
                    webResponse.Close();
                }
                if (webRequest != null)
                {
                    webRequest.Abort();
                }
            }
        }
        /// <summary>
        /// Draws one text line with no fit check and returns the event args. Columns 1 starts a new
        /// line at the chosen alignment. Any other value stays on the current line right after the
        /// previous text, which overrides the alignment.
        /// </summary>
        public PrintPageEventArgs GenerateHeaderContent(PrintPageEventArgs e, HeadDataLine headDataLine)
        {
            string strValue = headDataLine.Content;
            System.Drawing.SizeF sizeF = this.g.MeasureString(strValue, new System.Drawing.Font(new System.Drawing.FontFamily(((TextFont)headDataLine.TextFont).ToString()), (float)this.fontSize));
            int textWidth = System.Convert.ToInt32(sizeF.Width);
            int start_pos = 0;
            if (headDataLine.Align == TextAlignEnum.Center)
            {
                start_pos = (this.getPrintwidth() - textWidth) / 2;
            }
            if (headDataLine.Align == TextAlignEnum.Right)
            {
                // Right alignment puts the text flush with the print width; for example, width 200
                // and text 50 start at 150.
                start_pos = this.getPrintwidth() - textWidth;
            }
            if (headDataLine.Columns == 1)
            {
                this.pf_line++;
            }
            else
            {
                start_pos = this.lineTextWidth;
            }
            if (headDataLine.FontStyleType == 1)
            {
                e.Graphics.DrawString(strValue, new System.Drawing.Font(new System.Drawing.FontFamily(((TextFont)headDataLine.TextFont).ToString()), (float)this.fontSize, System.Drawing.FontStyle.Bold), System.Drawing.Brushes.Black, (float)start_pos, (float)(this.pf_line * this.lineHeight));
            }
            else
            {
                 e.Graphics.DrawString(strValue, new System.Drawing.Font(new System.Drawing.FontFamily(((TextFont)headDataLine.TextFont).ToString()), (float)this.fontSize), System.Drawing.Brushes.Black, (float)start_pos, (float)(this.pf_line * this.lineHeight));
            }
            // Recorded so that a following same-row line can start where this text ends.
            this.lineTextWidth = start_pos + textWidth;
            return e;
        }
        /// <summary>
        /// Draws a header line in the grid layout. Columns 1 starts a new line. Any other value
        /// stays on the current row and starts a third of the print width further per step: with
        /// print width 800, Columns 2 starts at 266 and Columns 3 at 533. The last header line does
        /// not draw its own text; it records the table origin and draws the column titles instead.
        /// </summary>
        public bool GenerateHeaderContentWithGrid(PrintPageEventArgs e, HeadDataLine headDataLine,bool isLast)
        {
            string strValue = headDataLine.Content;
            System.Drawing.SizeF sizeF = this.g.MeasureString(strValue, new System.Drawing.Font(new System.Drawing.FontFamily(((TextFont)headDataLine.TextFont).ToString()), (float)this.fontSize));
            int textWidth = System.Convert.ToInt32(sizeF.Width);
            int start_pos = 0;
            if (headDataLine.Align == TextAlignEnum.Center)
            {
                start_pos = (this.getPrintwidth() - textWidth) / 2;
            }
            if (headDataLine.Columns == 1)
            {
                this.pf_line++;
            }
            else
            {
                start_pos = this.getPrintwidth() * (headDataLine.Columns - 1) / 3;
            }
            int Y = this.pf_line * this.lineHeight;
            if (isLast) {
                // The title row becomes the top of the table that DrawTableLine and DrawTableClose
                // rule on this page.
                tableStartX = start_pos;
                tableStarty = Y;
                var drawFormat = new StringFormat();
                drawFormat.LineAlignment = StringAlignment.Center;
                // The title row's height is the measured height of column 0's title. The row must
                // fit whole, or the line moves to the next page.
                int height = this.GetHeight(0);
                if (Y + height > printableHeight)
                    return false;
                //画表头
                for (int i = 0; i < TitleList.Count; i++)
                {
                   
                    // Each title cell is vertically centred in a box at its grid position and
                    // width.
                    RectangleF rect = new RectangleF(GetStartPosxWithGrid(i, TitleList), Y, GetWidthWithGird(i), GetHeight(i));
                    e.Graphics.DrawString(TitleList[i].Content, new System.Drawing.Font(new System.Drawing.FontFamily(GetGoodsTextFontByTitle(i)), (float)this.fontSize), System.Drawing.Brushes.Black, rect, drawFormat);
                }
            }
            else {
                // Plain header text is checked against fontSize as an approximate pixel height.
                if (Y + fontSize > printableHeight)
                    return false;
                e.Graphics.DrawString(strValue, new System.Drawing.Font(new System.Drawing.FontFamily(((TextFont)headDataLine.TextFont).ToString()),(float) this.fontSize), System.Drawing.Brushes.Black, (float)start_pos, (float)Y);
            }
            this.lineTextWidth = start_pos + textWidth;
            return true;
        }
        /// <summary>
        /// Width of grid column i. Columns after the first measure Width + 1 dots in their font,
        /// and column 0 takes whatever remains of the print width. For example, print width 800
        /// with columns 1 to 3 at 100, 60 and 60 leaves 580 for column 0; the result goes negative
        /// when the other columns are wider than the page.
        /// </summary>
        public int GetWidthWithGird(int i)
        {
            if (i > 0)
            {
                return System.Convert.ToInt32(this.g.MeasureString(ConvertChar(TitleList[i].Width), new System.Drawing.Font(new System.Drawing.FontFamily(this.GetGoodsTextFontByTitle(i)), this.fontSize)).Width);
            }
            else
            {
                int remainderWidth = this.getPrintwidth();
                for (int j = 1; j < TitleList.Count; j++)
                {
                    // Recursion only calls with j >= 1, which measure directly, so it stops after
                    // one level.
                    remainderWidth = remainderWidth - this.GetWidthWithGird(j);
                }
                return remainderWidth;
            }
           
        }
        /// <summary>
        /// Measures in a fixed family at size 10 regardless of fontSize. It is used to tell whether
        /// column 0's text needs a second row.
        /// </summary>
        public int GetWidthByString(string str)
        {
            int width = System.Convert.ToInt32(this.g.MeasureString(str, new System.Drawing.Font(new System.Drawing.FontFamily("宋体"), 10)).Width);
            return width;
        }
        /// <summary>
        /// Places grid columns after the first against the right edge. Starting from the print
        /// width, it subtracts the widths of column i and every column after it, so column 0 starts
        /// at 0 and absorbs the slack. With print width 800 and later columns 100 and 60 wide,
        /// column 2 starts at 740 and column 1 at 640.
        /// </summary>
        public int GetStartPosxWithGrid(int i, System.Collections.Generic.List<HeadDataLine> titleList)
        {
            int start_pos= this.getPrintwidth();
            if (i > 0)
            {
                for (int j = titleList.Count - 1; j >= i; j--)
                {
                    start_pos = start_pos - System.Convert.ToInt32(this.g.MeasureString(ConvertChar(TitleList[j].Width), new System.Drawing.Font(new System.Drawing.FontFamily(GetGoodsTextFontByTitle(j)), (float)this.fontSize)).Width);
                }
            }
            else {
                start_pos = 0;
            }

            return start_pos;
        }
        /// <summary>
        /// Draws one footer line and, outside the grid layout, each header line. It picks the row
        /// and start x, then draws either a single line or a wrapped block. It returns false
        /// without drawing when the result would pass printableHeight.
        /// </summary>
        public bool GenerateFooterContent(PrintPageEventArgs e, HeadDataLine headDataLine)
        {
            var strFormat = new StringFormat();
            strFormat.Alignment = StringAlignment.Near;
            string strValue = headDataLine.Content;
            System.Drawing.SizeF sizeF = this.g.MeasureString(strValue, new System.Drawing.Font(new System.Drawing.FontFamily(((TextFont)headDataLine.TextFont).ToString()), (float)this.fontSize));
            int textWidth = System.Convert.ToInt32(sizeF.Width);
            int start_pos = 0;
            if (headDataLine.Align == TextAlignEnum.Center)
            {
                start_pos = (this.getPrintwidth() - textWidth) / 2;
            }
            else if (headDataLine.Align == TextAlignEnum.Right)
            {
                // Right alignment keeps 15 pixels clear of the right edge; for example, width 200
                // with 60 of text starts at 125.
                start_pos = (this.getPrintwidth() - textWidth)-15;
            }
            // An IsPrintblank above 0 advances that many lines instead of one, so 3 leaves two
            // empty lines above the text. Otherwise Columns 1 starts a new line.
            if (headDataLine.Columns == 1 || headDataLine.IsPrintblank > 0)
            {
                if (headDataLine.IsPrintblank > 0)
                {
                    this.pf_line += headDataLine.IsPrintblank;
                }
                else
                {
                    this.pf_line++;
                }
            }
            else if(!this.isLine)
            {
                // A same-row line starts where the last text ended, unless isLine is set.
                start_pos = this.lineTextWidth;
            }
            int contentWidth = System.Convert.ToInt32(this.g.MeasureString(strValue, new System.Drawing.Font(new System.Drawing.FontFamily(((TextFont)headDataLine.TextFont).ToString()), (float)this.fontSize)).Width);
            int Y = this.pf_line * this.lineHeight;
            // Wrapping needs both text wider than the print width and a RowNum above 1. The row
            // count is the ceiling of width over print width; for example, 450 over 200 gives 3
            // rows of GetHeight(0) each.
            if (contentWidth > this.getPrintwidth() && headDataLine.RowNum > 1)
            {
                var float_width = (float)contentWidth;
                var float_print = (float)this.getPrintwidth();
                int rowNum =(int)Math.Ceiling(float_width / float_print);
                int height = GetHeight(0)*rowNum;
                if (Y + height > printableHeight)
                    return false;
                // The wrapped block spans the full width from x 0, because GetStartPosx(0) is
                // always 0. It uses column 0's font one point smaller, not the line's own
                // alignment and font.
                System.Drawing.RectangleF rect = new System.Drawing.RectangleF(GetStartPosx(0), Y, float_print, height);
                if (headDataLine.FontStyleType == 1)
                {
                    e.Graphics.DrawString(strValue, new System.Drawing.Font(new System.Drawing.FontFamily(this.GetGoodsTextFontByTitle(0)),(float)this.fontSize-1, System.Drawing.FontStyle.Bold), System.Drawing.Brushes.Black, rect, strFormat);
                }
                else
                {
                    e.Graphics.DrawString(strValue, new System.Drawing.Font(new System.Drawing.FontFamily(this.GetGoodsTextFontByTitle(0)), (float)this.fontSize-1), System.Drawing.Brushes.Black, rect, strFormat);
                }

                // Moves pf_line past the block. Y 160, three rows of 14 and lineHeight 16 give
                // (160 + 42) / 16 = 12, and the next line increments from there.
                pf_line = (Y + GetHeight(0) * rowNum) / lineHeight;
            }
            else
            {
                // Single-line text is checked with fontSize as its height.
                if (Y + fontSize > printableHeight)
                    return false;
                if (headDataLine.FontStyleType == 1)
                {
                    e.Graphics.DrawString(strValue, new System.Drawing.Font(new System.Drawing.FontFamily(((TextFont)headDataLine.TextFont).ToString()), (float)this.fontSize, System.Drawing.FontStyle.Bold), System.Drawing.Brushes.Black, (float)start_pos, (float)Y);
                }
                else
                {
                    e.Graphics.DrawString(strValue, new System.Drawing.Font(new System.Drawing.FontFamily(((TextFont)headDataLine.TextFont).ToString()), (float)this.fontSize), System.Drawing.Brushes.Black, (float)start_pos, (float)Y);
                }
                // Recorded so that a following line with Columns other than 1 can continue after
                // this text.
                this.lineTextWidth = start_pos + textWidth;
            }
            return true;
        }
        /// <summary>
        /// Draws a footer line in the grid layout. Column placement is the same as in
        /// GenerateHeaderContentWithGrid, a third of the width per Columns step. Wrapping follows
        /// the same rule as GenerateFooterContent, but there are no blank lines, no right alignment
        /// and no bold.
        /// </summary>
        public bool GenerateFooterContentWithGrid(PrintPageEventArgs e, HeadDataLine headDataLine)
        {
            var strFormat = new StringFormat();
            strFormat.Alignment = StringAlignment.Near;
            string strValue = headDataLine.Content;
            System.Drawing.SizeF sizeF = this.g.MeasureString(strValue, new System.Drawing.Font(new System.Drawing.FontFamily(((TextFont)headDataLine.TextFont).ToString()), (float)this.fontSize));
            int textWidth = System.Convert.ToInt32(sizeF.Width);
            int start_pos = 0;
            if (headDataLine.Align == TextAlignEnum.Center)
            {
                start_pos = (this.getPrintwidth() - textWidth) / 2;
            }
            if (headDataLine.Columns == 1)
            {
                this.pf_line++;
            }
            else
            {
                start_pos = this.getPrintwidth() * (headDataLine.Columns-1) / 3;
            }
            int Y = this.pf_line * this.lineHeight;
            int contentWidth = System.Convert.ToInt32(this.g.MeasureString(strValue, new System.Drawing.Font(new System.Drawing.FontFamily(((TextFont)headDataLine.TextFont).ToString()), (float)this.fontSize)).Width);
            if (contentWidth > this.getPrintwidth() && headDataLine.RowNum > 1)
            {
                var float_width = (float)contentWidth;
                var float_print = (float)this.getPrintwidth();
                int rowNum = (int)Math.Ceiling(float_width / float_print);
                int height = GetHeight(0) * rowNum;
                if (Y + height > printableHeight)
                    return false;
                System.Drawing.RectangleF rect = new System.Drawing.RectangleF(GetStartPosx(0), Y, float_print, height);

                e.Graphics.DrawString(strValue, new System.Drawing.Font(new System.Drawing.FontFamily(this.GetGoodsTextFontByTitle(0)), (float)this.fontSize - 1), System.Drawing.Brushes.Black, rect, strFormat);
                // Here the line after the block is one less. pf_line 10, lineHeight 16 and a
                // 42-high block give (160 + 42) / 16 - 1 = 11.
                this.pf_line = (pf_line * lineHeight + GetHeight(0) * rowNum) / lineHeight - 1;
            }
            else
            {
                if (Y + fontSize > printableHeight)
                    return false;
                e.Graphics.DrawString(strValue, new System.Drawing.Font(new System.Drawing.FontFamily(((TextFont)headDataLine.TextFont).ToString()), (float)this.fontSize), System.Drawing.Brushes.Black, (float)start_pos, (float)Y);
                this.lineTextWidth = start_pos + textWidth;
            }
            return true;
        }
        /// <summary>
        /// Draws one body row with no fit check. Fields split on commas go into columns laid out
        /// left to right by GetStartPosx and GetWidth, and each field is cut to its column's unit
        /// width by GetString. Columns after the first are widened 5 pixels to the left and
        /// right-aligned.
        /// </summary>
        public PrintPageEventArgs BindGoodsData(PrintPageEventArgs e, HeadDataLine headDataLine)
        {
            this.pf_line++;
            var str_format = new StringFormat();
            str_format.LineAlignment = StringAlignment.Center;
            string[] dataArr = headDataLine.Content.Split(new char[]{','});
            for (int j = 0; j < dataArr.Length; j++)
            {
                if (j == 0)
                    str_format.Alignment = StringAlignment.Near;
                else if (j == 1)
                    str_format.Alignment = StringAlignment.Far;
                else if (j == 2)
                    str_format.Alignment = StringAlignment.Far;
                else
                    str_format.Alignment = StringAlignment.Far;
                int start_pos = 0;
                int textWidth = 0;
                start_pos = GetStartPosx(j);
                textWidth = GetWidth(j);
                if (j > 0)
                {
                    start_pos -= 5;
                    textWidth += 5;
                }
                   
                System.Drawing.RectangleF rect = new System.Drawing.RectangleF((float)start_pos, (float)(this.pf_line * this.lineHeight),(float)textWidth, GetHeight(j));
                if (headDataLine.FontStyleType == 1)
                {

                    e.Graphics.DrawString(GetString(dataArr[j],this.TitleList[j].Width), new System.Drawing.Font(new System.Drawing.FontFamily(this.GetGoodsTextFontByTitle(j)), (float)this.fontSize, System.Drawing.FontStyle.Bold), System.Drawing.Brushes.Black, rect, str_format);
                }
                else
                {

                    e.Graphics.DrawString(GetString(dataArr[j], this.TitleList[j].Width), new System.Drawing.Font(new System.Drawing.FontFamily(this.GetGoodsTextFontByTitle(j)), (float)this.fontSize),System.Drawing.Brushes.Black, rect, str_format);
                }
            }
            // When the first field is longer than column 0's unit width, the cut-off rest goes on
            // a new line across the whole print width. It is one point smaller and raised 5 pixels
            // so it sits close under the row.
            if (GetLength(dataArr[0]) > this.TitleList[0].Width)
            {

                str_format.Alignment = StringAlignment.Near;
                this.pf_line++;
                System.Drawing.RectangleF rect = new System.Drawing.RectangleF(GetStartPosx(0), (float)(this.pf_line * this.lineHeight-5), (float)this.getPrintwidth(), GetHeight(0));
                if (headDataLine.FontStyleType == 1)
                {

                    e.Graphics.DrawString(dataArr[0].Substring(GetString(dataArr[0],this.TitleList[0].Width).Length), new System.Drawing.Font(new System.Drawing.FontFamily(this.GetGoodsTextFontByTitle(0)), (float)this.fontSize - 1, System.Drawing.FontStyle.Bold), System.Drawing.Brushes.Black, rect, str_format);
                }
                else
                {

                    e.Graphics.DrawString(dataArr[0].Substring(GetString(dataArr[0], this.TitleList[0].Width).Length), new System.Drawing.Font(new System.Drawing.FontFamily(this.GetGoodsTextFontByTitle(0)), (float)this.fontSize-1),System.Drawing.Brushes.Black, rect, str_format);
                }
            }
            return e;
        }
        /// <summary>
        /// Draws one body row in the non-grid layouts and returns false when the row would pass
        /// printableHeight. The first two fields are left-aligned and the rest right-aligned.
        /// Column j from 2 on is widened to the left by 10 * j pixels, 20 for column 2 and 30 for
        /// column 3. Bold follows each column's title, not the row.
        /// </summary>
        public bool BindGoodsDataV2(PrintPageEventArgs e, HeadDataLine headDataLine)
        {
            this.pf_line++;
            var str_format = new StringFormat();
            str_format.LineAlignment = StringAlignment.Center;
            // Content must hold at least two comma-separated fields and no more fields than
            // TitleList has entries, since fields are matched to titles by position.
            string[] dataArr = headDataLine.Content.Split(new char[] { ',' });
            int Y = this.pf_line * this.lineHeight;
            // The row's height is added, so a row that would run past the limit moves whole to
            // the next page.
            if (Y + GetHeight(0) > printableHeight)
                return false;
            for (int j = 0; j < dataArr.Length; j++)
            {
                if (j == 0)
                    str_format.Alignment = StringAlignment.Near;
                else if (j == 1)
                    str_format.Alignment = StringAlignment.Near;
                else if (j == 2)
                    str_format.Alignment = StringAlignment.Far;
                else
                    str_format.Alignment = StringAlignment.Far;
                int start_pos = 0;
                int textWidth = 0;
                start_pos = GetStartPosx(j);
                textWidth = GetWidth(j);
                if (j > 1)
                {
                    start_pos -= 10 * j;
                    textWidth += 10 * j;
                }

                System.Drawing.RectangleF rect = new System.Drawing.RectangleF((float)start_pos,(float)Y,(float)textWidth, GetHeight(j));
                if (TitleList[j].FontStyleType == 1)
                {
                    e.Graphics.DrawString(GetString(dataArr[j],this.TitleList[j].Width), new System.Drawing.Font(new System.Drawing.FontFamily(this.GetGoodsTextFontByTitle(j)), (float)this.fontSize, System.Drawing.FontStyle.Bold), System.Drawing.Brushes.Black, rect, str_format);
                }
                else
                {
                    e.Graphics.DrawString(GetString(dataArr[j], this.TitleList[j].Width), new System.Drawing.Font(new System.Drawing.FontFamily(this.GetGoodsTextFontByTitle(j)), (float)this.fontSize), System.Drawing.Brushes.Black, rect, str_format);
                }
            }
            // A second field longer than column 1's unit width continues on the next line. It
            // starts at column 1's x and spans the print width, and its fit is checked again
            // before drawing.
            if (GetLength(dataArr[1]) > this.TitleList[1].Width)
            {
                str_format.Alignment = StringAlignment.Near;
                this.pf_line++;
                Y = Y + this.lineHeight;
                if (Y + GetHeight(1) > printableHeight)
                    return false;
                System.Drawing.RectangleF rect = new System.Drawing.RectangleF(GetStartPosx(1), Y- 5, (float)this.getPrintwidth(), GetHeight(1));
                if (TitleList[1].FontStyleType == 1)
                {
                    e.Graphics.DrawString(dataArr[1].Substring(GetString(dataArr[1], this.TitleList[1].Width).Length), new System.Drawing.Font(new System.Drawing.FontFamily(this.GetGoodsTextFontByTitle(1)), (float)this.fontSize - 1, System.Drawing.FontStyle.Bold), System.Drawing.Brushes.Black, rect, str_format);
                }
                else
                {
                    e.Graphics.DrawString(dataArr[1].Substring(GetString(dataArr[1], this.TitleList[1].Width).Length), new System.Drawing.Font(new System.Drawing.FontFamily(this.GetGoodsTextFontByTitle(1)), (float)this.fontSize - 1), System.Drawing.Brushes.Black, rect, str_format);
                }
            }
            return true;
        }
        /// <summary>
        /// Draws one body row as ruled cells in the grid layout. A row that does not fit first
        /// closes the table on this page and then returns false. The row flagged by isLast also
        /// draws the rules that finish the table.
        /// </summary>
        public bool BindGoodsDataWithGrid(PrintPageEventArgs e, HeadDataLine headDataLine,int index,bool isLast)
        {
            // A row at the top of a continuation page starts the table again on that page.
            if (this.pf_line == 0)
                tableStarty = this.lineHeight;
            this.pf_line++;
            var str_format = new StringFormat();
            str_format.LineAlignment = StringAlignment.Center;
            string[] dataArr = headDataLine.Content.Split(new char[] { ',' });
            int Y = this.pf_line * this.lineHeight;
            int height = GetHeight(0);
            if (Y + height > printableHeight)
            {
                // Y - 5 matches the top-rule offset that DrawTableLine uses, so the closing rule
                // sits where this row's top rule would have been.
                DrawTableClose(e, Y - 5);
                return false;
            }
            for (int j = 0; j < dataArr.Length; j++)
            {
                
                if (j == 0)
                    str_format.Alignment = StringAlignment.Near;
                else if (j == 1)
                    str_format.Alignment = StringAlignment.Far;
                else if (j == 2)
                    str_format.Alignment = StringAlignment.Far;
                else
                    str_format.Alignment = StringAlignment.Far;
                System.Drawing.RectangleF rect = new System.Drawing.RectangleF(GetStartPosxWithGrid(j, this.TitleList), (float)(this.pf_line * this.lineHeight), GetWidthWithGird(j), GetHeight(j));
                bool isend = dataArr.Length - 1 == j;
                
                // If the first field measures wider than column 0, each cell of the row is doubled
                // in height so column 0's text can take two lines. The measure uses
                // GetWidthByString's fixed font.
                if (GetWidthByString(dataArr[0]) > GetWidthWithGird(0))
                {
                    rect = new System.Drawing.RectangleF(GetStartPosxWithGrid(j, this.TitleList), (float)(this.pf_line * this.lineHeight), GetWidthWithGird(j), GetHeight(j)*2);
                    DrawTableLine(e, (int)rect.X, (int)rect.Y, (int)rect.Width, (int)rect.Height,isLast,isend);
                }
                else
                {
                    DrawTableLine(e, (int)rect.X, (int)rect.Y, (int)rect.Width, (int)rect.Height,isLast, isend);
                }


                // Text is cut by GetString, with the column's pixel width as the unit limit, and
                // drawn inside the cell box.
                e.Graphics.DrawString(GetString(dataArr[j],GetWidthWithGird(j)), new System.Drawing.Font(new System.Drawing.FontFamily(this.GetGoodsTextFontByTitle(j)), (float)this.fontSize), System.Drawing.Brushes.Black, rect, str_format);
                if (GetWidthByString(dataArr[0]) > GetWidthWithGird(0))
                {
                    str_format.Alignment = StringAlignment.Near;
                }
                
            }
            // A doubled row takes an extra line so that the next row starts below it.
            if (GetWidthByString(dataArr[0])>GetWidthWithGird(0))
                this.pf_line++;
            return true;
        }
        /// <summary>
        /// Closes the part of the table on the current page with vertical, top and bottom rules.
        /// </summary>
        private void DrawTableClose(PrintPageEventArgs e, int bottom)
        {
            // right ends at the last column's right edge. With no titles, every rule collapses to
            // tableStartX.
            int right = tableStartX;
            for (int i = 0; i < TitleList.Count; i++)
            {
                int x = GetStartPosxWithGrid(i, this.TitleList);
                right = x + GetWidthWithGird(i);
                e.Graphics.DrawLine(Pens.Black, x, tableStarty - 5, x, bottom);
            }
            e.Graphics.DrawLine(Pens.Black, right, tableStarty - 5, right, bottom);
            e.Graphics.DrawLine(Pens.Black, tableStartX, tableStarty - 5, right, tableStarty - 5);
            e.Graphics.DrawLine(Pens.Black, tableStartX, bottom, right, bottom);
        }
        /// <summary>
        /// Rules one cell. Every cell draws its top rule 5 pixels above its box. Only cells of the
        /// last row add the bottom rule and the left vertical. The last cell of that row also adds
        /// the right edge and the table's top rule.
        /// </summary>
        public void DrawTableLine(PrintPageEventArgs e, int x, int y, int w, int h, bool isLast, bool isend)
        {
            e.Graphics.DrawLine(Pens.Black, x, y - 5, x + w, y - 5);
            if (isLast) {
                e.Graphics.DrawLine(Pens.Black, x, y + h, x + w, y + h);
                // Vertical and bottom rules are drawn with the last row, or at a page break, and
                // run from the table top on that page down, so each column line covers all rows in
                // one stroke. tableStarty is set by the last header line or by a continuation page.
                e.Graphics.DrawLine(Pens.Black, x, tableStarty- 5, x, y + h);
                if (isend)
                {
                    e.Graphics.DrawLine(Pens.Black, x + w, tableStarty - 5, x + w, y + h);
                    e.Graphics.DrawLine(Pens.Black, tableStartX, tableStarty - 5, x + w, tableStarty - 5);
                }
            }
        }
        /// <summary>
        /// Converts the paper width from millimetres to hundredths of an inch, truncating the
        /// inches first. 58 mm gives 200, 80 mm gives 300 and 210 mm gives 800, each less twice
        /// pagePadding. This value sets the paper size.
        /// </summary>
        private int getYc()
        {
            return (int)(pageWidth / 25.4) * 100 - pagePadding * 2;
        }
        /// <summary>
        /// Same conversion as getYc. This value is the width every layout calculation uses.
        /// </summary>
        private int getPrintwidth()
        {
            return (int)(pageWidth / 25.4) * 100 - pagePadding * 2;
        }
        /// <summary>
        /// Non-grid column width: Width + 1 dots measured in the column's font, so Width acts as a
        /// count of narrow characters.
        /// </summary>
        public int GetWidth(int i)
        {
            return System.Convert.ToInt32(this.g.MeasureString(ConvertChar(TitleList[i].Width), new System.Drawing.Font(new System.Drawing.FontFamily(this.GetGoodsTextFontByTitle(i)), (float)this.fontSize)).Width);
        }
        /// <summary>
        /// A row's height is the measured height of column i's title text at fontSize, in that
        /// column's font.
        /// </summary>
        public int GetHeight(int i)
        {
            return System.Convert.ToInt32(this.g.MeasureString(this.TitleList[i].Content, new System.Drawing.Font(new System.Drawing.FontFamily(GetGoodsTextFontByTitle(i)), (float)this.fontSize)).Height);
        }
        /// <summary>
        /// Left-to-right layout: the sum of the widths of the columns before i, so column 0 starts
        /// at 0. For example, widths 40 and 90 put column 2 at 130.
        /// </summary>
        public int GetStartPosx(int i)
        {
            int start_pos = 0;
            for (int j = 0; j < i; j++)
            {
                start_pos += System.Convert.ToInt32(this.g.MeasureString(ConvertChar(this.TitleList[j].Width), new System.Drawing.Font(new System.Drawing.FontFamily(this.GetGoodsTextFontByTitle(j)), (float)this.fontSize)).Width);
            }
            return start_pos;
        }
        /// <summary>
        /// Returns len + 1 dots; for example, 3 gives four. Measuring this string turns a unit
        /// count into pixels.
        /// </summary>
        public string ConvertChar(int len)
        {
            string space = ".";
            for (var m = 0; m < len; m++)
            {
                space += ".";
            }
            return space;
        }
        /// <summary>
        /// The title's TextFont enum name is used as the font family name.
        /// </summary>
        public string GetGoodsTextFontByTitle(int i)
        {
            return ((TextFont)this.TitleList[i].TextFont).ToString();
        }
        /// <summary>
        /// Returns the longest prefix of str whose units fit in len. A character counts 2 when it
        /// takes more than one byte in the default encoding and 1 otherwise. For example, two ASCII
        /// letters followed by two wide characters with len 5 run 1, 2, 4, 6, so the first three
        /// characters are returned.
        /// </summary>
        public static string GetString(string str, int len)
        {
            string result = "";
            int Len = 0;
            for(int m = 0; m < str.Length; m++)
            {
                if (System.Text.Encoding.Default.GetBytes(str[m].ToString()).Length > 1)
                {
                    Len += 2;
                }
                else
                {
                    Len++;
                }
                if (Len > len)
                    return result;
                result += str[m];
            }
            return result;
        }
        /// <summary>
        /// Counts display units of a string. The ASCII encoder turns each non-ASCII character into
        /// '?' (63), which counts 2, and every other byte counts 1, so a literal '?' also counts 2.
        /// An empty string gives 0.
        /// </summary>
        public static int GetLength(string str)
        {
            int len = 0;
            if (str.Length == 0)
            {
                len = 0;
                return len;
            }
            System.Text.ASCIIEncoding encoding = new System.Text.ASCIIEncoding();
            byte[] arrays = encoding.GetBytes(str);
            for (var m = 0; m < arrays.Length; m++)
            {
                if (arrays[m] == 63)
                {
                    len += 2;
                }
                else
                {
                    len++;
                }
            }
            return len;
        }
        /// <summary>
        /// Sets the paper width from pageType, attaches Print_Content and sets a custom paper size
        /// as wide as the print width. It then runs the job: action 0 previews, and any other value
        /// prints. Unlike print, it leaves column widths and font size as they are.
        /// </summary>
        public void CustormFormPrint(int action = 1)
        {
            this.pf_line = 0;
            switch (this.pageType)
            {
                case 0:
                    this.pageWidth = 58;
                    break;
                case 1:
                    this.pageWidth = 80;
                    break;
                case 2:
                    this.pageWidth = 210;
                    break;
                default:
                    this.pageWidth = 58;
                    break;
            }
            int totalLine = HeaderList.Count + this.FooterList.Count;
            if (this.LogoData != null && !string.IsNullOrEmpty(this.LogoData.ImageString))
            {
                totalLine += this.LogoData.Height / this.lineHeight;
            }
            if (QRCode != null && !string.IsNullOrEmpty(this.QRCode.ImageString))
            {
                totalLine += this.QRCode.Height / this.lineHeight;
            }
            for (var m = 0; m < BodyList.Count; m++)
            {
                if (GetLength(BodyList[m].Content.Split(new char[] { ',' })[1]) > TitleList[1].Width)
                    totalLine += 2;
                totalLine += 1;
            }
            this.pd.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(Print_Content);
            // The paper height is int.MaxValue, so page breaks come only from the printableHeight
            // checks in the draw methods.
            PaperSize ps = new PaperSize("自定义纸张", getYc(), int.MaxValue);
            this.pd.DefaultPageSettings.PaperSize = ps;
            if (pageType == 2)
            {
                // In the grid layout, drawing coordinates start at the margins, and every margin
                // is pagePadding.
                this.pd.OriginAtMargins = true;
                this.pd.DefaultPageSettings.Margins = new Margins(pagePadding, pagePadding, pagePadding, pagePadding);
            }
            this.ppd.Document = this.pd;
            
            this.PrintPreviewDialog(action);
        }
        /// <summary>
        /// 是否设置大号字体
        /// </summary>
        private void setfontsize()
        {
            List<HeadDataLine> headList = HeaderList.Where(t => t.TextFontSize == 2).ToList();
            List<HeadDataLine> bodyList = BodyList.Where(t => t.TextFontSize == 2).ToList();
            List<HeadDataLine> titleList = TitleList.Where(t => t.TextFontSize == 2).ToList();
            List<HeadDataLine> footerList = FooterList.Where(t => t.TextFontSize == 2).ToList();

            // Where and ToList always return a list, so only the count decides.
            if (headList != null && headList.Count > 0)
            {
                fontSize = 12;
                lineHeight = 18;
            }
            else if (bodyList != null && bodyList.Count > 0)
            {
                fontSize = 12;
                lineHeight = 18;
            }
            else if (titleList != null && titleList.Count > 0)
            {
                fontSize = 12;
                lineHeight = 18;
            }
            else if (footerList != null && footerList.Count > 0)
            {
                fontSize = 12;
                lineHeight = 18;
            }
            else
                fontSize = 9;
        }
        /// <summary>
        /// Prepares the column table and runs the job. It sets the font size, fixes the unit widths
        /// of a four-column title set for the current pageWidth, and folds hidden columns into
        /// column 1. It then attaches Print_Content and previews (type 0) or prints. pageWidth is
        /// used as already set and stays 58 unless it was changed.
        /// </summary>
        public void print(int type)
        {

            setfontsize();
            //重新设置4列的宽度
            if (TitleList.Count == 4)
            {
                // Column unit widths. For example, 58 mm paper at size 9 gives 4, 10, 5 and 5, and
                // other widths at size 9 give 5, 23, 5 and 5.
                if (pageWidth == 58)
                {
                    if (fontSize == 9)
                    {
                        TitleList[0].Width = 4;
                        TitleList[1].Width = 10;
                        TitleList[2].Width = 5;
                        TitleList[3].Width = 5;
                    }
                    else {
                        TitleList[0].Width = 4;
                        TitleList[1].Width = 4;
                        TitleList[2].Width = 4;
                        TitleList[3].Width = 4;
                    }
                   
                }
                else
                {
                    if (fontSize == 9)
                    {
                        TitleList[0].Width = 5;
                        TitleList[1].Width = 23;
                        TitleList[2].Width = 5;
                        TitleList[3].Width = 5;
                    }
                    else {
                        TitleList[0].Width = 4;
                        TitleList[1].Width = 14;
                        TitleList[2].Width = 5;
                        TitleList[3].Width = 5;
                    }
                    
                }
               
            }
            //不打印数量
            if (TitleList[0].TableTop == 0)
            {
                TitleList[1].Width += TitleList[0].Width;
                TitleList[0].Width = 0;
            }
            //不打印价格
            if (TitleList[2].TableTop == 0)
            {
                TitleList[1].Width += TitleList[2].Width;
                TitleList[2].Width = 0;
            }
            //不打印小计
            if (TitleList[3].TableTop == 0)
            {
                TitleList[1].Width += TitleList[3].Width;
                TitleList[3].Width = 0;
            }
            // After the widths are folded, each hidden column the loop reaches is moved to the end
            // of TitleList. It then comes after the visible columns when fields are matched by
            // position.
            for (int i = 0; i < TitleList.Count; i++)
            {
                HeadDataLine headDataLine = this.TitleList[i];
                if (headDataLine.TableTop == 0)
                {
                    TitleList.Remove(headDataLine);
                    TitleList.Add(headDataLine);
                }
            }
            this.pf_line = 0;

            int totalLine = HeaderList.Count + this.FooterList.Count;
            if (this.LogoData != null && !string.IsNullOrEmpty(this.LogoData.ImageString))
            {
                totalLine += this.LogoData.Height / this.lineHeight;
            }
            if (QRCode != null && !string.IsNullOrEmpty(this.QRCode.ImageString))
            {
                totalLine += this.QRCode.Height / this.lineHeight;
            }
            for (var m = 0; m < BodyList.Count; m++)
            {
                if (GetLength(BodyList[m].Content.Split(new char[] { ',' })[1]) > TitleList[1].Width)
                    totalLine += 2;
                totalLine += 1;
            }
            this.pd.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(Print_Content);
            // Copies come from printCount; PrintPreviewDialog overrides them only when copies is
            // above 1.
            this.pd.PrinterSettings.Copies = printCount;
            PaperSize ps = new PaperSize("自定义纸张", getYc(), int.MaxValue);
            this.pd.DefaultPageSettings.PaperSize = ps;
            if (pageType == 2)
            {
                this.pd.OriginAtMargins = true;
                this.pd.DefaultPageSettings.Margins = new Margins(pagePadding, pagePadding, pagePadding, pagePadding);
            }
            this.ppd.Document = this.pd;
            this.PrintPreviewDialog(type);
        }
    }
}
