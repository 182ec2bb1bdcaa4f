using Selvania.Model;
using System.Windows;

namespace Selvania.Common
{
    /// <summary>
    /// 边距换算
    /// </summary>
    public static class PaddingEx
    {
        /// <summary>
        /// 边距乘以 scale 转为 WPF 的 Thickness
        /// </summary>
        public static Thickness ToThickness(this Padding padding, double scale)
        {
            if (padding == null) return new Thickness(0);
            return new Thickness(padding.Left * scale, padding.Top * scale, padding.Right * scale, padding.Bottom * scale);
        }
    }
}
