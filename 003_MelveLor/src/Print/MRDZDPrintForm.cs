/*
 * Prints one custom-sized page made of three downloaded background images stacked from top to
 * bottom, with positioned text drawn over them. A caller sets the three URL fields, the three text
 * lists and, if needed, printerName and copies, and then calls MRDZDPrint. MRDZDPrint downloads
 * the images, sizes the paper to their combined height, hooks the page handler and sends the job
 * straight to the printer, closing the form afterwards. The page handler draws the images first
 * and then the header, member and bottom text in that order, so the text sits on top of the
 * images.
 */
namespace MelveLor.Print
{
    using Selvania.Model;
    using MelveLor.Printer;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Printing;
    using System.Net;
    using System.Windows.Forms;

    public class MRDZDPrintForm : Form
    {
        /// <summary>
        /// Point size for every text entry; the constructor sets it to 10.
        /// </summary>
        private int fontSize;
        /// <summary>
        /// Filled by MRDZDPrint from the matching URL field; the page handler reads all three for
        /// placement and sizing.
        /// </summary>
        public Image HeaderImage;
        public Image MembersImage;
        public Image BottomImage;
        private PrintPreviewDialog ppd = new PrintPreviewDialog();
        private PrintDocument pd = new PrintDocument();
        public string printerName;
        public int pageType = 0;
        /// <summary>
        /// Paper width in millimetres, as getYc reads it; 0x3a is 58.
        /// </summary>
        public int pageWidth = 0x3a;
        public int actionType = 1;
        /// <summary>
        /// URL strings handed to getImage; the downloaded results land in the Image fields above.
        /// </summary>
        public string Header_Image;
        public string Members_Image;
        public string Bottom_Image;
        /// <summary>
        /// Applied to the printer only when it is greater than 1.
        /// </summary>
        public short copies = 1;
        /// <summary>
        /// Entry coordinates are page positions, not offsets within the header image.
        /// </summary>
        public List<DailyStatement.HeadDataList> HeaderList = new List<DailyStatement.HeadDataList>();
        public List<DailyStatement.HeadDataList> AddMembersList = new List<DailyStatement.HeadDataList>();
        public List<DailyStatement.HeadDataList> BottomDataList = new List<DailyStatement.HeadDataList>();
        private System.ComponentModel.IContainer components = null;

        public MRDZDPrintForm()
        {
            fontSize = 10;
            this.InitializeComponent();
        }

        public void MRDZDPrint()
        {
            this.HeaderImage = this.getImage(this.Header_Image);
            this.MembersImage = this.getImage(this.Members_Image);
            this.BottomImage = this.getImage(this.Bottom_Image);
            // If any download fails, nothing is printed and the form stays open, because Close is
            // reached only through PrintPreviewDialog.
            if (this.HeaderImage == null || this.MembersImage == null || this.BottomImage == null)
            {
                return;
            }
            this.pd.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.Print_Content_grid);
            // Width comes from getYc in hundredths of an inch, and the pixel heights are passed as
            // they are, so header, member and bottom heights of 300, 500 and 200 give a height of
            // 1000, that is 10 inches.
            PaperSize ps = new PaperSize("自定义纸张", getYc(), this.HeaderImage.Height + this.MembersImage.Height + this.BottomImage.Height);
            this.pd.DefaultPageSettings.PaperSize = ps;
            this.ppd.Document = this.pd;
            // Type 1 prints directly; only type 0 opens the preview window.
            this.PrintPreviewDialog(1);
        }

        private void PrintPreviewDialog(int type)
        {
            if (type == 0)
            {
                this.ppd.ShowDialog();
            }
            else
            {
                // When printerName is empty, the document's default printer is used.
                if (!string.IsNullOrEmpty(this.printerName))
                {
                    this.pd.PrinterSettings.PrinterName = this.printerName;
                }
                // For values of 1 or less, the printer's own copy setting is left unchanged.
                if (this.copies > 1)
                {
                    this.pd.PrinterSettings.Copies = this.copies;
                }
                this.pd.Print();
            }
            // Closes the form after either path.
            base.Close();
        }

        private void Print_Content_grid(object sender, PrintPageEventArgs e)
        {
            Graphics g = base.CreateGraphics();
            // Each image is placed at x=0 and starts where the previous one ended.
            RectangleF HeaderImageRect = new RectangleF(0f, 0f, (float)this.HeaderImage.Width, (float)this.HeaderImage.Height);
            e.Graphics.DrawImage(this.HeaderImage, HeaderImageRect);
            RectangleF MembersImageRect = new RectangleF(0f, (float)this.HeaderImage.Height, (float)this.MembersImage.Width, (float)this.MembersImage.Height);
            e.Graphics.DrawImage(this.MembersImage, MembersImageRect);
            // For example, a header 300 high and a members image 500 high put the bottom image at
            // y=800.
            RectangleF BottomImageRect = new RectangleF(0f, (float)(this.HeaderImage.Height + this.MembersImage.Height), (float)this.BottomImage.Width, (float)this.BottomImage.Height);
            e.Graphics.DrawImage(this.BottomImage, BottomImageRect);
            // Text is drawn after all three images so that no image covers it.
            e = this.PaddingHeaderData(e);
            e = this.PaddingMembersData(e);
            e = this.PaddingBottomData(e);
        }

        /// <summary>
        /// For each header entry, draws its Content in black in the fixed font family at fontSize,
        /// inside the rectangle given by its coordinates, width and height, aligned horizontally by
        /// Align and centred vertically; returns the same event args.
        /// </summary>
        public PrintPageEventArgs PaddingHeaderData(PrintPageEventArgs e)
        {
            for (int i = 0; i < this.HeaderList.Count; i++)
            {
                Graphics g = base.CreateGraphics();
                SizeF WebrangeSize = g.MeasureString(this.HeaderList[i].Content, new Font(new FontFamily("宋体".ToString()), (float)this.fontSize));
                StringFormat strFormat = new StringFormat();
                // Right maps to Far and Center to Center; any other Align value falls back to
                // Near.
                if (this.HeaderList[i].Align == TextAlignEnum.Right)
                {
                    strFormat.Alignment = StringAlignment.Far;
                }
                else if (this.HeaderList[i].Align == TextAlignEnum.Center)
                {
                    strFormat.Alignment = StringAlignment.Center;
                }
                else
                {
                    strFormat.Alignment = StringAlignment.Near;
                }
                // Centres the text vertically within the entry's height.
                strFormat.LineAlignment = StringAlignment.Center;
                RectangleF WebrangeRect = new RectangleF((float)this.HeaderList[i].XCoordinates, (float)this.HeaderList[i].YCoordinates, (float)this.HeaderList[i].width, (float)this.HeaderList[i].height);
                e.Graphics.DrawString(this.HeaderList[i].Content, new Font(new FontFamily("宋体"), (float)this.fontSize), Brushes.Black, WebrangeRect, strFormat);
            }
            return e;
        }

        /// <summary>
        /// Same drawing rules as PaddingHeaderData, applied to AddMembersList.
        /// </summary>
        public PrintPageEventArgs PaddingMembersData(PrintPageEventArgs e)
        {
            for (int i = 0; i < this.AddMembersList.Count; i++)
            {
                Graphics g = base.CreateGraphics();
                SizeF WebrangeSize = g.MeasureString(this.AddMembersList[i].Content, new Font(new FontFamily("宋体".ToString()), (float)this.fontSize));
                StringFormat strFormat = new StringFormat();
                if (this.AddMembersList[i].Align == TextAlignEnum.Right)
                {
                    strFormat.Alignment = StringAlignment.Far;
                }
                else if (this.AddMembersList[i].Align == TextAlignEnum.Center)
                {
                    strFormat.Alignment = StringAlignment.Center;
                }
                else
                {
                    strFormat.Alignment = StringAlignment.Near;
                }
                strFormat.LineAlignment = StringAlignment.Center;
                RectangleF WebrangeRect = new RectangleF((float)this.AddMembersList[i].XCoordinates, (float)this.AddMembersList[i].YCoordinates, (float)this.AddMembersList[i].width, (float)this.AddMembersList[i].height);
                e.Graphics.DrawString(this.AddMembersList[i].Content, new Font(new FontFamily("宋体"), (float)this.fontSize), Brushes.Black, WebrangeRect, strFormat);
            }
            return e;
        }

        /// <summary>
        /// Same drawing rules, applied to BottomDataList; it is drawn last, so it lies above the
        /// other text wherever they overlap.
        /// </summary>
        public PrintPageEventArgs PaddingBottomData(PrintPageEventArgs e)
        {
            for (int i = 0; i < this.BottomDataList.Count; i++)
            {
                Graphics g = base.CreateGraphics();
                SizeF WebrangeSize = g.MeasureString(this.BottomDataList[i].Content, new Font(new FontFamily("宋体".ToString()), (float)this.fontSize));
                StringFormat strFormat = new StringFormat();
                if (this.BottomDataList[i].Align == TextAlignEnum.Right)
                {
                    strFormat.Alignment = StringAlignment.Far;
                }
                else if (this.BottomDataList[i].Align == TextAlignEnum.Center)
                {
                    strFormat.Alignment = StringAlignment.Center;
                }
                else
                {
                    strFormat.Alignment = StringAlignment.Near;
                }
                strFormat.LineAlignment = StringAlignment.Center;
                RectangleF WebrangeRect = new RectangleF((float)this.BottomDataList[i].XCoordinates, (float)this.BottomDataList[i].YCoordinates, (float)this.BottomDataList[i].width, (float)this.BottomDataList[i].height);
                e.Graphics.DrawString(this.BottomDataList[i].Content, new Font(new FontFamily("宋体"), (float)this.fontSize), Brushes.Black, WebrangeRect, strFormat);
            }
            return e;
        }

        /// <summary>
        /// Downloads imageurl and returns a Bitmap copy, or null when the request or the decoding
        /// throws.
        /// </summary>
        public Image getImage(string imageurl)
        {
            WebRequest myrequest = null;
            WebResponse myreponse = null;
            Image WebImage = null;
            try
            {
                myrequest = WebRequest.Create(imageurl);
                myreponse = myrequest.GetResponse();
                using (System.IO.Stream dStream = myreponse.GetResponseStream())
                {
                    using (Image streamImage = Image.FromStream(dStream))
                    {
                        // Copying into a new Bitmap lets the image outlive the stream, which is
                        // disposed when the using block ends.
                        WebImage = new Bitmap(streamImage);
                    }
                }
                return WebImage;
            }
            catch (Exception)
            {
                return WebImage;
            }
            finally
            {
                // Runs on both success and failure, closing the response and aborting the request.
                if (myreponse != null)
                {
                    myreponse.Close();
                }
                if (myrequest != null)
                {
                    myrequest.Abort();
                }
            }
        }

        /// <summary>
        /// Converts pageWidth from millimetres to hundredths of an inch; the cast truncates before
        /// the multiplication, so the default 58 gives 58/25.4 ≈ 2.28, then 2, then 200.
        /// </summary>
        private int getYc()
        {
            return (int)((double)this.pageWidth / 25.4) * 100;
        }

        private void MRDZDPrintForm_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Disposes the designer components when disposing is true, then the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets a fixed client size and font-based scaling, and hooks the empty Load handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(0x1af, 0x10c);
            this.Name = "MRDZDPrintForm";
            this.Text = "MRDZDPrintForm";
            this.Load += new System.EventHandler(this.MRDZDPrintForm_Load);
            this.ResumeLayout(false);
        }
    }
}
