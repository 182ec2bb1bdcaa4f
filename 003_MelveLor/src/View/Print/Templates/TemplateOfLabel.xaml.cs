/*
 * Builds an on-screen preview of a label page from a PageInfoOfLabel: Update sizes the page and
 * printable area, applies the page font, and turns each visible block into a Border placed on a
 * canvas. Text and barcode blocks can be dragged, and each drag writes the new position, rounded,
 * back into the block. Print sends the printable area to a given queue with the page size taken
 * from the page info. After the page info changes, Update has to run again, since it clears the
 * canvas and rebuilds every element.
 */
using System.Collections.Generic;
using System.Windows.Controls;
using System.Printing;
using System.Windows;
using System.Windows.Shapes;
using System.Windows.Media;
using System.Windows.Interactivity;
using Selvania.Model;
using Selvania.Common;
using MelveLor.View.Behaviors;
using System.Windows.Documents;

namespace MelveLor.View.Print.Templates
{
    /// <summary>
    ///   TemplateOfLabel.xaml 的交互逻辑
    /// </summary>
    public partial class TemplateOfLabel : UserControl
    {
        PageInfoOfLabel pageInfo;
        /// <summary>
        /// Default block width: page width minus left and right padding, scaled by cm_x; page width
        /// 6 with padding 0.5 per side gives (6 - 1) * cm_x.
        /// </summary>
        double block_width;
        /// <summary>
        /// Maps each block shown on the canvas to its element; hidden blocks and blocks with empty
        /// text have no entry.
        /// </summary>
        Dictionary<BlockInfoOfLabel, FrameworkElement> elements;

        public TemplateOfLabel(PageInfoOfLabel pageInfo)
        {
            InitializeComponent();
            DataContext = this.pageInfo = pageInfo;
            Update();
        }

        public void Update()
        {
            // Page sizes are held in centimetres and scaled to screen units here.
            border_page.Width = pageInfo.PageWidth * UnitConverter.cm_x;
            border_page.Height = pageInfo.PageHeight * UnitConverter.cm_x;
            border_print.Padding = pageInfo.PagePadding.ToThickness(UnitConverter.cm_x / UnitConverter.pt_x);
            block_width = (pageInfo.PageWidth - (pageInfo.PagePadding.Left + pageInfo.PagePadding.Right)) * UnitConverter.cm_x;
            SetFontInfo(border_print, pageInfo);
            // When the page font is not installed, SetFontInfo leaves the family unset, so the
            // main window's font is used instead.
            if (!FontHelper.IsInstalled(pageInfo.FontFamily))
                TextElement.SetFontFamily(border_print, Application.Current.MainWindow.FontFamily);
            // Starting with a new dictionary and an empty canvas lets Update run any number of
            // times without leaving duplicate elements.
            elements = new Dictionary<BlockInfoOfLabel, FrameworkElement>();
            canvas.Children.Clear();
            foreach (var item in pageInfo.Blocks)
            {
                if (item.Value.IsHide) continue;
                // Linking the block to its page before building lets FindLineHeight and
                // FindTextAlignment fall back to the page's values.
                item.Value.Parent = this.pageInfo;
                var element = BuildBlock(item);
                // BuildBlock returns null for empty text or an unknown type, and such blocks get
                // no element.
                if (element is null) continue;
                element.DataContext = item.Value;
                elements.Add(item.Value, element);
                canvas.Children.Add(element);
            }
        }

        /// <summary>
        /// The queue's current ticket is reused, with its media size replaced by the label size
        /// given in 1/96-inch units; only border_print, the padded content, is printed.
        /// </summary>
        public void Print(PrintQueue printQueue)
        {
            PrintDialog printDialog = new PrintDialog();
            printDialog.PrintQueue = printQueue;  // 打印队列
            printDialog.PrintTicket = printQueue.CurrentJobSettings.CurrentPrintTicket;
            printDialog.PrintTicket.PageMediaSize = new PageMediaSize(pageInfo.PageWidth * UnitConverter.cm_x / UnitConverter.px_x,
                    pageInfo.PageHeight * UnitConverter.cm_y / UnitConverter.px_y);
            printDialog.PrintVisual(border_print, "打印标签");
        }

        /// <summary>
        /// Sets only the font properties that have values, so the others are inherited from the
        /// parent element; bold maps to weight 600 and not bold to 300.
        /// </summary>
        private void SetFontInfo(FrameworkElement element, FontInfo font)
        {
            if (FontHelper.IsInstalled(font.FontFamily))
                TextElement.SetFontFamily(element, new FontFamily(font.FontFamily));
            if (font.FontSize.HasValue)
                TextElement.SetFontSize(element, font.FontSize.Value * UnitConverter.pt_y);
            if (font.IsBold.HasValue)
                TextElement.SetFontWeight(element, font.IsBold.Value
                    ? FontWeight.FromOpenTypeWeight(600)
                    : FontWeight.FromOpenTypeWeight(300));
            if (font.IsItalic.HasValue)
                TextElement.SetFontStyle(element, font.IsItalic.Value
                    ? FontStyles.Italic
                    : FontStyles.Normal);
        }

        /// <summary>
        /// Besides the font, a TextBlock takes its line height and alignment from the block or from
        /// the nearest ancestor that sets them, and otherwise keeps the WPF default.
        /// </summary>
        private void SetFontInfo(TextBlock text, FontInfo font)
        {
            SetFontInfo(text as FrameworkElement, font);
            if (font.LineHeight.HasValue)
                text.LineHeight = font.LineHeight.Value;
            else
            {
                var lh = FindLineHeight(font);
                if (lh.HasValue) text.LineHeight = lh.Value;
            }
            if (font.TextAlignment.HasValue)
                text.TextAlignment = font.TextAlignment.Value;
            else
            {
                var ta = FindTextAlignment(font);
                if (ta.HasValue) text.TextAlignment = ta.Value;
            }
        }

        /// <summary>
        /// Starts at the parent, because the caller has already checked the source itself; a block
        /// without a value under a page with 1.2 gets 1.2.
        /// </summary>
        private double? FindLineHeight(FontInfo source)
        {
            var parent = source.Parent;
            while (parent != null)
            {
                if (parent.LineHeight.HasValue)
                    return parent.LineHeight;
                parent = parent.Parent;
            }
            return null;
        }

        private TextAlignment? FindTextAlignment(FontInfo source)
        {
            var parent = source.Parent;
            while (parent != null)
            {
                if (parent.TextAlignment.HasValue)
                    return parent.TextAlignment;
                parent = parent.Parent;
            }
            return null;
        }

        /// <summary>
        /// Only Text and Barcode blocks produce an element.
        /// </summary>
        private FrameworkElement BuildBlock(KeyValuePair<string, BlockInfoOfLabel> keyValue)
        {
            var value = keyValue.Value;
            switch (value.Type)
            {
                case BlockOfLabelType.Text:
                    return BuildText(keyValue);
                case BlockOfLabelType.Barcode:
                    return BuildBarcode(keyValue);
            }
            return null;
        }

        /// <summary>
        /// Left and Top are in points and Width and Height in centimetres; the width falls back to
        /// block_width.
        /// </summary>
        private Border BuildText(KeyValuePair<string, BlockInfoOfLabel> keyValue)
        {
            var key = keyValue.Key;
            var value = keyValue.Value;
            if (string.IsNullOrEmpty(value.Text)) return null;
            Border border = new Border() { Width = block_width };
            Canvas.SetLeft(border, value.Left * UnitConverter.pt_x);
            Canvas.SetTop(border, value.Top * UnitConverter.pt_y);
            if (value.Width.HasValue)
                border.Width = value.Width.Value * UnitConverter.cm_x;
            if (value.Height.HasValue)
                border.Height = value.Height.Value * UnitConverter.cm_y;

            TextBlock text = new TextBlock()
            {
                Text = value.Text
            };
            // Only the Title and Address blocks wrap, and all other text stays on one line.
            if (key == "Title" || key == "Address")
                text.TextWrapping = TextWrapping.WrapWithOverflow;
            SetFontInfo(text, value);
            border.Child = text;
            // The drag handler converts the canvas position back to points, rounded to two
            // decimals, and stores it in the block, so the page info keeps the dragged layout.
            new DragInCanvas()
            {
                MoveCallback = (l, t) =>
                {
                    value.Left = System.Math.Round(l / UnitConverter.pt_x, 2);
                    value.Top = System.Math.Round(t / UnitConverter.pt_y, 2);
                }
            }.Attach(border);
            return border;
        }

        /// <summary>
        /// Uses the same placement and drag rules as BuildText, with the barcode image stretched by
        /// the ImageBrush to fill the border.
        /// </summary>
        private Border BuildBarcode(KeyValuePair<string, BlockInfoOfLabel> keyValue)
        {
            var value = keyValue.Value;
            if (string.IsNullOrEmpty(value.Text)) return null;
            Border border = new Border() { Width = block_width };
            Canvas.SetLeft(border, value.Left * UnitConverter.pt_x);
            Canvas.SetTop(border, value.Top * UnitConverter.pt_y);
            if (value.Width.HasValue)
                border.Width = value.Width.Value * UnitConverter.cm_x;
            if (value.Height.HasValue)
                border.Height = value.Height.Value * UnitConverter.cm_y;

            Rectangle rect = new Rectangle();
            var barcode = ImageHelper.CreateBarcodePicture(value.Text);
            rect.Fill = new ImageBrush() { ImageSource = ImageHelper.ToBitmapImage(barcode) };
            border.Child = rect;
            new DragInCanvas()
            {
                MoveCallback = (l, t) =>
                {
                    value.Left = System.Math.Round(l / UnitConverter.pt_x, 2);
                    value.Top = System.Math.Round(t / UnitConverter.pt_y, 2);
                }
            }.Attach(border);
            return border;
        }
    }
}
