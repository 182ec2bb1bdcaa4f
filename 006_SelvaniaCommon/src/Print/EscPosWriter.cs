/*
 * Builds a byte buffer of ESC/POS commands for a receipt printer. The constructor writes the reset
 * command. Each Line call writes its alignment, size and bold settings, then the encoded text and
 * a line feed. ToByte appends a paper feed and a cut and returns all the bytes. Table rows are
 * laid out as fixed-width text: column widths are counted in half-width characters, measured by
 * the encoding's byte count, and cells are wrapped and padded with spaces.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace Selvania.Common
{
    /// <summary>
    /// 逐行写出 ESC/POS 指令: 初始化, 文字行 (对齐, 倍宽倍高, 加粗), 分隔线, 表格行, 最后走纸切纸
    /// </summary>
    public class EscPosWriter
    {
        /// <summary>
        /// 对齐方式
        /// </summary>
        public enum Align { Left = 0, Center = 1, Right = 2 }

        private static readonly byte[] Init = { 0x1B, 0x40 };                   // ESC @ 初始化
        private static readonly byte[] FeedAndCut = { 0x1D, 0x56, 0x42, 0x00 }; // GS V 66 0 进纸半切
        private const byte LF = 0x0A;

        private readonly MemoryStream stream = new MemoryStream();
        private readonly Encoding encoding;

        /// <summary>
        /// charsPerLine: 正常字号下一行的半角字符数 (58 毫米 32, 80 毫米 48)
        /// </summary>
        public EscPosWriter(int charsPerLine, Encoding encoding)
        {
            CharsPerLine = charsPerLine;
            this.encoding = encoding;
            // The reset comes first, so no settings from an earlier job apply.
            Write(Init);
        }

        /// <summary>
        /// 正常字号下一行的半角字符数
        /// </summary>
        public int CharsPerLine { get; private set; }

        /// <summary>
        /// 一行文字
        /// </summary>
        public void Line(string text, Align align, bool large, bool bold)
        {
            // Every line resends alignment, size and bold, so no setting carries over from the
            // previous line.
            Write(0x1B, 0x61, (byte)align);                 // ESC a n 对齐
            // 0x11 sets both double width and double height; 0x00 goes back to normal size.
            Write(0x1D, 0x21, (byte)(large ? 0x11 : 0x00)); // GS ! n 倍宽倍高
            Write(0x1B, 0x45, (byte)(bold ? 1 : 0));        // ESC E n 加粗
            Write(encoding.GetBytes(text ?? string.Empty));
            Write(LF);
        }

        /// <summary>
        /// 分隔线
        /// </summary>
        public void Rule()
        {
            Line(new string('-', CharsPerLine), Align.Left, false, false);
        }

        /// <summary>
        /// 表格的一行: 各列按 weights 分配宽度 (每列至少 2 个字符, 余数给第一列), 超出列宽的内容在本列内换行
        /// </summary>
        public void Row(IList<string> cells, IList<double> weights, IList<Align> aligns, bool large, bool bold)
        {
            var count = Math.Max(cells.Count, weights.Count);
            if (count == 0) return;
            // Large characters take two positions each, so a large row holds half as many
            // characters.
            var chars = CharsPerLine / (large ? 2 : 1);
            // Missing or non-positive weights count as 1.
            var w = Enumerable.Range(0, count).Select(i => i < weights.Count && weights[i] > 0 ? weights[i] : 1d).ToList();
            var widths = w.Select(q => Math.Max(2, (int)(chars * q / w.Sum()))).ToList();
            // The first column takes whatever the other columns leave. Example: 32 characters with
            // weights 1,1,1 give 10 each, and the first column then becomes 32 - 20 = 12.
            widths[0] = Math.Max(2, chars - widths.Skip(1).Sum());
            var wrapped = Enumerable.Range(0, count).Select(i => i < cells.Count ? Wrap(cells[i], widths[i]) : new List<string>()).ToList();
            // At least one line is printed, so a row of empty cells still leaves a blank line.
            var lines = Math.Max(1, wrapped.Max(q => q.Count));
            for (int l = 0; l < lines; l++)
            {
                var sb = new StringBuilder();
                for (int i = 0; i < count; i++)
                {
                    var text = l < wrapped[i].Count ? wrapped[i][l] : string.Empty;
                    sb.Append(Pad(text, widths[i], i < aligns.Count ? aligns[i] : Align.Left));
                }
                // The columns are already aligned with spaces, so the whole line is sent left
                // aligned with its trailing spaces trimmed.
                Line(sb.ToString().TrimEnd(), Align.Left, large, bold);
            }
        }

        /// <summary>
        /// 走纸 3 行, 切纸, 返回全部指令
        /// </summary>
        public byte[] ToByte()
        {
            // This appends to the same buffer, so call it once after all the lines; a second call
            // adds another feed and cut.
            Write(LF, LF, LF);
            Write(FeedAndCut);
            return stream.ToArray();
        }

        /// <summary>
        /// 显示宽度: 单字节字符 1, 其余 2 (GBK 字节数)
        /// </summary>
        private int Width(string text)
        {
            // With GBK, a Chinese character counts as 2 and an ASCII character as 1.
            return string.IsNullOrEmpty(text) ? 0 : encoding.GetByteCount(text);
        }

        private List<string> Wrap(string text, int width)
        {
            var result = new List<string>();
            if (string.IsNullOrEmpty(text)) return result;
            var sb = new StringBuilder();
            foreach (var c in text)
            {
                // Breaks before the character that would overflow the width: "苹果汁" at width 4
                // becomes "苹果" and "汁". A single character wider than the column still gets a line
                // of its own.
                if (sb.Length > 0 && Width(sb.ToString() + c) > width)
                {
                    result.Add(sb.ToString());
                    sb.Clear();
                }
                sb.Append(c);
            }
            if (sb.Length > 0) result.Add(sb.ToString());
            return result;
        }

        private string Pad(string text, int width, Align align)
        {
            var space = Math.Max(0, width - Width(text));
            switch (align)
            {
                case Align.Right:
                    return new string(' ', space) + text;
                case Align.Center:
                    // Odd leftover space goes to the right: 3 spaces give 1 before the text and 2
                    // after.
                    return new string(' ', space / 2) + text + new string(' ', space - space / 2);
                default:
                    return text + new string(' ', space);
            }
        }

        private void Write(params byte[] bytes)
        {
            stream.Write(bytes, 0, bytes.Length);
        }
    }
}
