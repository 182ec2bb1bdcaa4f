/*
 * Builds a code of pinyin initials from text. Each non-ASCII character is encoded to GB2312, its
 * two bytes are combined into one number, and the range of Areas that the number falls in selects
 * a letter from Letters by the same index. ASCII letters and digits are kept and upper-cased.
 * Other ASCII characters are dropped, and so are characters outside every range.
 */
using System.Text;

namespace Selvania.Common
{
    /// <summary>
    /// 拼音首字母 (助记码)
    /// </summary>
    public static class SpellCodeHelper
    {
        /// <summary>
        /// GB2312 一级汉字按拼音排序, 各声母的起始区位码
        /// </summary>
        private static readonly int[] Areas = { 45217, 45253, 45761, 46318, 46826, 47010, 47297, 47614, 48119, 49062, 49324, 49896, 50371, 50614, 50622, 50906, 51387, 51446, 52218, 52698, 52980, 53689, 54481, 55290 };
        /// <summary>
        /// Holds 23 letters for 24 bounds: range i runs from Areas[i] up to, but not including,
        /// Areas[i + 1], so the last bound only closes the final range.
        /// </summary>
        private const string Letters = "ABCDEFGHJKLMNOPQRSTWXYZ";

        /// <summary>
        /// 取文字的拼音首字母 (字母数字原样大写, 其他字符忽略)
        /// </summary>
        public static string GetSpellCode(string text)
        {
            var sb = new StringBuilder();
            // Null or empty text gives an empty string, never null.
            if (string.IsNullOrEmpty(text)) return string.Empty;
            // On .NET Core and later, GB2312 is available only after CodePagesEncodingProvider has
            // been registered; on .NET Framework it is built in.
            var gb = Encoding.GetEncoding("GB2312");
            foreach (var c in text)
            {
                if (c < 128)
                {
                    if (char.IsLetterOrDigit(c)) sb.Append(char.ToUpperInvariant(c));
                    continue;
                }
                var bytes = gb.GetBytes(c.ToString());
                // A character that GB2312 cannot represent encodes to a single replacement byte
                // and is skipped here.
                if (bytes.Length < 2) continue;
                // Combines the two bytes big-endian; for example, bytes 200 and 200 give 200 * 256
                // + 200 = 51400, which falls in range 17 and appends Letters[17], S.
                var code = bytes[0] * 256 + bytes[1];
                for (int i = 0; i < Letters.Length; i++)
                {
                    // A code below the first bound, or at or above the last one, matches no range
                    // and adds nothing.
                    if (code >= Areas[i] && code < Areas[i + 1])
                    {
                        sb.Append(Letters[i]);
                        break;
                    }
                }
            }
            return sb.ToString();
        }
    }
}
