/*
 * Describes a receipt layout as a tree. The page holds blocks, a table holds row blocks, rows hold
 * cell blocks and paragraphs hold inline runs. Each level is a FontInfo whose unset values fall
 * back to its parent. SetParent rebuilds those parent links, which are not serialized, and it must
 * run before any Find lookup. ToFlowDocument renders the same tree as a WPF FlowDocument,
 * converting millimetres to WPF units and points through UnitConverter.pt_y.
 */
using Selvania.Common;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;

namespace Selvania.Model
{
    /// <summary>
    /// 小票页面. 纸宽和边距单位为毫米, 字号单位为磅
    /// </summary>
    public class PageInfo : FontInfo
    {
        public PageInfo()
        {
            // Defaults: 58 mm paper, a Padding built from 1, and no blocks.
            PageWidth = 58;
            PagePadding = new Padding(1);
            Blocks = new List<BlockInfo>();
        }

        /// <summary>
        /// 纸宽 (毫米, 58 或 80)
        /// </summary>
        public int PageWidth { get; set; }
        /// <summary>
        /// 边距 (毫米)
        /// </summary>
        public Padding PagePadding { get; set; }
        /// <summary>
        /// 区块 (自上而下); 最后一个名为 "Footer" 的区块为可编辑的结尾语
        /// </summary>
        public List<BlockInfo> Blocks { get; set; }

        /// <summary>
        /// 按纸宽可打印的半角字符数 (58 毫米 32 个, 80 毫米 48 个)
        /// </summary>
        public int CharsPerLine
        {
            // Any width from 76 mm up gives 48 characters and anything narrower gives 32, the same
            // count NetPrintBuilder passes to EscPosWriter.
            get { return PageWidth >= 76 ? 48 : 32; }
        }

        /// <summary>
        /// 建立上下级关系 (反序列化后 Parent 为空)
        /// </summary>
        public void SetParent()
        {
            // A null block list is allowed. Each block links its own rows, cells and inlines
            // recursively.
            foreach (var block in Blocks ?? new List<BlockInfo>())
                block.SetParent(this);
        }

        /// <summary>
        /// 生成预览 / 设备打印用的流文档
        /// </summary>
        public FlowDocument ToFlowDocument()
        {
            SetParent();
            // WPF lays out in units of 1/96 inch and an inch is 25.4 mm, so 1 mm is about 3.78
            // units; a 58 mm page is about 219 units wide.
            const double mm = 96 / 25.4;
            // A ColumnWidth equal to the page width keeps the text in one column. The page font
            // falls back to SimSun when FontHelper.IsInstalled rejects it, and a missing size
            // means 9 points.
            var document = new FlowDocument
            {
                PageWidth = PageWidth * mm,
                ColumnWidth = PageWidth * mm,
                PagePadding = (PagePadding ?? new Padding()).ToThickness(mm),
                FontFamily = new FontFamily(FontHelper.IsInstalled(FontFamily) ? FontFamily : "SimSun"),
                FontSize = (FontSize ?? 9) * UnitConverter.pt_y,
                TextAlignment = System.Windows.TextAlignment.Left,
            };
            foreach (var block in Blocks.Where(q => !q.IsHide))
            {
                var element = BuildBlock(block);
                // Block types that BuildBlock does not handle come back as null and are left out.
                if (element != null) document.Blocks.Add(element);
            }
            return document;
        }

        private Block BuildBlock(BlockInfo block)
        {
            switch (block.Type)
            {
                case BlockType.Paragraph:
                    return BuildParagraph(block);
                case BlockType.Line:
                    // The rule has as many dashes as a printed line holds, so the preview breaks
                    // lines the same way as the receipt.
                    var line = new Paragraph(new Run(new string('-', CharsPerLine))) { Margin = new Thickness(0), TextAlignment = System.Windows.TextAlignment.Left };
                    return line;
                case BlockType.Table:
                    var table = new Table { CellSpacing = 0, Margin = new Thickness(0) };
                    // Star widths keep the same proportions as the weights EscPosWriter uses for
                    // its columns.
                    foreach (var width in block.Columns)
                        table.Columns.Add(new TableColumn { Width = new GridLength(width, GridUnitType.Star) });
                    var group = new TableRowGroup();
                    foreach (var row in block.Blocks.Where(q => !q.IsHide))
                    {
                        var tableRow = new TableRow();
                        foreach (var cell in row.Blocks)
                            tableRow.Cells.Add(new TableCell(BuildParagraph(cell)));
                        group.Rows.Add(tableRow);
                    }
                    table.RowGroups.Add(group);
                    return table;
            }
            return null;
        }

        private static Paragraph BuildParagraph(BlockInfo block)
        {
            // Alignment is resolved through the parents, but fonts are set only from this level.
            // Unset font values come from the enclosing WPF element through property inheritance.
            var paragraph = new Paragraph { Margin = new Thickness(0), TextAlignment = block.FindTextAlignment() };
            SetFont(paragraph, block);
            // Line height is taken only from this block and is not inherited.
            if (block.LineHeight.HasValue) paragraph.LineHeight = block.LineHeight.Value;
            foreach (var inline in block.InLines)
            {
                var run = new Run(inline.Text ?? string.Empty);
                SetFont(run, inline);
                paragraph.Inlines.Add(run);
            }
            return paragraph;
        }

        private static void SetFont(TextElement element, FontInfo font)
        {
            // An empty or uninstalled family is skipped, which leaves the inherited family in
            // place.
            if (FontHelper.IsInstalled(font.FontFamily))
                element.FontFamily = new FontFamily(font.FontFamily);
            if (font.FontSize.HasValue)
                element.FontSize = font.FontSize.Value * UnitConverter.pt_y;
            if (font.IsBold.HasValue)
                element.FontWeight = font.IsBold.Value ? FontWeights.Bold : FontWeights.Normal;
            if (font.IsItalic.HasValue)
                element.FontStyle = font.IsItalic.Value ? FontStyles.Italic : FontStyles.Normal;
        }
    }

    /// <summary>
    /// 小票上的一个区块: 段落 (InLines), 分隔线, 或表格 (Blocks 为行, 行的 Blocks 为单元格)
    /// </summary>
    public class BlockInfo : FontInfo
    {
        public BlockInfo()
        {
            // The lists start empty, so Text and SetParent can enumerate a newly created block.
            InLines = new List<InlineInfo>();
            Blocks = new List<BlockInfo>();
            Columns = new List<double>();
        }

        /// <summary>
        /// 名称 (数据字段名), 保存的模板按名称套用
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 类型
        /// </summary>
        public BlockType Type { get; set; }
        /// <summary>
        /// 隐藏
        /// </summary>
        public bool IsHide { get; set; }
        /// <summary>
        /// 段落的文字
        /// </summary>
        public List<InlineInfo> InLines { get; set; }
        /// <summary>
        /// 表格的行, 或行的单元格
        /// </summary>
        public List<BlockInfo> Blocks { get; set; }
        /// <summary>
        /// 表格各列的宽度比例
        /// </summary>
        public List<double> Columns { get; set; }

        /// <summary>
        /// 段落的全部文字
        /// </summary>
        public string Text
        {
            // string.Concat treats null inline texts as empty.
            get { return string.Concat(InLines.Select(q => q.Text)); }
        }

        internal void SetParent(FontInfo parent)
        {
            // Cells point to their row, rows to their table and the table to the page, which gives
            // the Find lookups their chain.
            Parent = parent;
            foreach (var inline in InLines) inline.Parent = this;
            foreach (var block in Blocks) block.SetParent(this);
        }
    }

    /// <summary>
    /// 段落中的一段文字
    /// </summary>
    public class InlineInfo : FontInfo
    {
        /// <summary>
        /// 文字
        /// </summary>
        public string Text { get; set; }
    }
}
