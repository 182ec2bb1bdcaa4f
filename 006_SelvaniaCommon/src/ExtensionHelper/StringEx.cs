/*
 * Parses a string as double, trying the current culture first and then the invariant culture. It
 * returns 0 when both attempts fail.
 */
using System.Globalization;

namespace Selvania.Common.ExtensionHelper
{
    /// <summary>
    /// string 扩展
    /// </summary>
    public static class StringEx
    {
        /// <summary>
        /// 转为 double, 无法转换时为 0
        /// </summary>
        public static double ToDouble(this string text)
        {
            double value;
            // Null or unparseable input also yields 0, which cannot be told apart from a real
            // zero.
            return double.TryParse(text, NumberStyles.Any, CultureInfo.CurrentCulture, out value)
                   || double.TryParse(text, NumberStyles.Any, CultureInfo.InvariantCulture, out value) ? value : 0;
        }
    }
}
