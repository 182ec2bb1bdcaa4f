using Newtonsoft.Json;
using System.Windows;

namespace Selvania.Model
{
    /// <summary>
    /// 字体设置. 值为空时沿 Parent 继承 (页面 → 区块 → 文字)
    /// </summary>
    public class FontInfo
    {
        /// <summary>
        /// 字体名称
        /// </summary>
        public string FontFamily { get; set; }
        /// <summary>
        /// 字号 (磅)
        /// </summary>
        public double? FontSize { get; set; }
        /// <summary>
        /// 加粗
        /// </summary>
        public bool? IsBold { get; set; }
        /// <summary>
        /// 斜体
        /// </summary>
        public bool? IsItalic { get; set; }
        /// <summary>
        /// 行高
        /// </summary>
        public double? LineHeight { get; set; }
        /// <summary>
        /// 对齐方式
        /// </summary>
        public TextAlignment? TextAlignment { get; set; }

        /// <summary>
        /// 上级 (不保存)
        /// </summary>
        [JsonIgnore]
        public FontInfo Parent { get; set; }

        /// <summary>
        /// 本级或最近上级的字体名称
        /// </summary>
        public string FindFontFamily()
        {
            for (var f = this; f != null; f = f.Parent)
                if (!string.IsNullOrEmpty(f.FontFamily)) return f.FontFamily;
            return null;
        }

        /// <summary>
        /// 本级或最近上级的字号
        /// </summary>
        public double? FindFontSize()
        {
            for (var f = this; f != null; f = f.Parent)
                if (f.FontSize.HasValue) return f.FontSize;
            return null;
        }

        /// <summary>
        /// 本级或最近上级是否加粗
        /// </summary>
        public bool FindIsBold()
        {
            for (var f = this; f != null; f = f.Parent)
                if (f.IsBold.HasValue) return f.IsBold.Value;
            return false;
        }

        /// <summary>
        /// 本级或最近上级的对齐方式
        /// </summary>
        public TextAlignment FindTextAlignment()
        {
            for (var f = this; f != null; f = f.Parent)
                if (f.TextAlignment.HasValue) return f.TextAlignment.Value;
            return System.Windows.TextAlignment.Left;
        }

        /// <summary>
        /// 复制字体设置 (不含 Parent)
        /// </summary>
        public void CopyFontFrom(FontInfo source)
        {
            if (source == null) return;
            FontFamily = source.FontFamily;
            FontSize = source.FontSize;
            IsBold = source.IsBold;
            IsItalic = source.IsItalic;
            LineHeight = source.LineHeight;
            TextAlignment = source.TextAlignment;
        }
    }
}
