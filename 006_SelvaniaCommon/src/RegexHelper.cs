/*
 * Checks a string against a fixed pattern for a mobile number or an e-mail address. Null or empty
 * input gives false, and so does any enum value without a case.
 */
using System.Text.RegularExpressions;

namespace Selvania.Common
{
    /// <summary>
    /// 常用格式
    /// </summary>
    public enum RegularType
    {
        /// <summary>
        /// 手机号码
        /// </summary>
        IsCellPhone,
        /// <summary>
        /// 电子邮箱
        /// </summary>
        IsEmail
    }

    /// <summary>
    /// 格式校验
    /// </summary>
    public static class RegexHelper
    {
        /// <summary>
        /// 是否符合指定格式
        /// </summary>
        public static bool IsMatch(string input, RegularType type)
        {
            if (string.IsNullOrEmpty(input)) return false;
            switch (type)
            {
                case RegularType.IsCellPhone:
                    // Requires exactly eleven digits starting with 1, so 12345678901 matches,
                    // while a ten-digit number or one with a + prefix does not.
                    return Regex.IsMatch(input, @"^1\d{10}$");
                case RegularType.IsEmail:
                    return Regex.IsMatch(input, @"^[\w.+-]+@[\w-]+(\.[\w-]+)+$");
                default:
                    return false;
            }
        }
    }
}
