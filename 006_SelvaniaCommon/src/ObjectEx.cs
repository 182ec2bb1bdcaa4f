/*
 * Adds a loose conversion of any value, such as a database cell or a piece of text, to a target
 * type; it returns a default instead of throwing. Also adds a shortcut for JSON serialization.
 */
using System;
using System.Globalization;
using Newtonsoft.Json;

namespace Selvania.Common
{
    /// <summary>
    /// object 扩展
    /// </summary>
    public static class ObjectEx
    {
        /// <summary>
        /// 宽松转换: null、DBNull、空字符串或无法转换时返回 default(T)
        /// </summary>
        public static T ToObject<T>(this object value)
        {
            if (value == null || value is DBNull) return default(T);
            if (value is T direct) return direct;
            // Nullable targets convert to their underlying type, and the boxed result still casts
            // to T; e.g. "5" to int? gives 5.
            var type = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
            try
            {
                var text = value as string;
                if (text != null)
                {
                    // Spaces are trimmed first, so " 12 " to int gives 12, and a string of only
                    // spaces gives the default.
                    text = text.Trim();
                    if (text.Length == 0) return default(T);
                    if (type == typeof(bool))
                    {
                        if (text == "1") return (T)(object)true;
                        if (text == "0") return (T)(object)false;
                    }
                    // Enum names match without regard to case, and Enum.Parse also accepts a
                    // numeric string.
                    if (type.IsEnum) return (T)System.Enum.Parse(type, text, true);
                    if (type == typeof(Guid)) return (T)(object)Guid.Parse(text);
                }
                if (type.IsEnum) return (T)System.Enum.ToObject(type, value);
                return (T)Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
            }
            catch
            {
                // Any failure, e.g. "abc" to int, gives default(T): 0 for int, null for int? or
                // string.
                return default(T);
            }
        }

        /// <summary>
        /// 序列化为 JSON
        /// </summary>
        public static string SerializeObject(this object value)
        {
            return JsonConvert.SerializeObject(value);
        }
    }
}
