/*
 * Turns a receipt page model into ESC/POS bytes by walking the page's visible blocks and driving
 * an EscPosWriter with GBK text. SetParent runs before any Find lookup, because fonts are resolved
 * through the Parent chain. Only alignment, bold and a two-step size are used; font family and
 * italic are ignored.
 */
using Selvania.Model;
using System.Linq;
using System.Text;
using System.Windows;

namespace Selvania.Common
{
    /// <summary>
    /// 小票页面 → 网络打印机 (ESC/POS) 指令, 文字编码为 GBK
    /// </summary>
    public class NetPrintBuilder
    {
        private readonly PageInfo pageInfo;

        public NetPrintBuilder(PageInfo pageInfo)
        {
            this.pageInfo = pageInfo;
        }

        /// <summary>
        /// 生成指令: 初始化, 各区块 (段落, 分隔线, 表格), 走纸切纸.
        /// 字号达到页面字号 1.25 倍及以上的文字打印为倍宽倍高
        /// </summary>
        public byte[] ToByte()
        {
            // Without a page, the width falls back to 32 characters and the output is only reset,
            // feed and cut.
            var writer = new EscPosWriter(pageInfo?.CharsPerLine ?? 32, Encoding.GetEncoding("gbk"));
            if (pageInfo == null) return writer.ToByte();
            pageInfo.SetParent();
            var baseSize = pageInfo.FontSize ?? 9;
            foreach (var block in pageInfo.Blocks.Where(q => !q.IsHide))
            {
                switch (block.Type)
                {
                    case BlockType.Paragraph:
                        // A paragraph's inline runs are joined and printed in the block's resolved
                        // style, so fonts set on single runs are lost.
                        writer.Line(block.Text, ToAlign(block.FindTextAlignment()), IsLarge(block, baseSize), block.FindIsBold());
                        break;
                    case BlockType.Line:
                        writer.Rule();
                        break;
                    case BlockType.Table:
                        var large = IsLarge(block, baseSize);
                        // Size is decided once per table. Hidden rows and rows without cells are
                        // skipped, and bold is resolved per row.
                        foreach (var row in block.Blocks.Where(q => !q.IsHide && q.Blocks.Count > 0))
                        {
                            writer.Row(row.Blocks.Select(q => q.Text).ToList(), block.Columns,
                                row.Blocks.Select(q => ToAlign(q.FindTextAlignment())).ToList(), large, row.FindIsBold());
                        }
                        break;
                }
            }
            return writer.ToByte();
        }

        private static bool IsLarge(FontInfo font, double baseSize)
        {
            var size = font.FindFontSize() ?? baseSize;
            // Example: with a 9-point base the threshold is 11.25, so a 12-point block prints
            // large and a 10.5-point block does not.
            return size >= baseSize * 1.25;
        }

        private static EscPosWriter.Align ToAlign(TextAlignment alignment)
        {
            switch (alignment)
            {
                case TextAlignment.Center:
                    return EscPosWriter.Align.Center;
                case TextAlignment.Right:
                    return EscPosWriter.Align.Right;
                default:
                    // Justify and any other value print left aligned.
                    return EscPosWriter.Align.Left;
            }
        }
    }
}
