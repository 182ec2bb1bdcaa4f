using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace Selvania.Common
{
    /// <summary>
    /// JToken 扩展
    /// </summary>
    public static class JsonEx
    {
        /// <summary>
        /// 按路径取值并转换为 T; 路径不存在、值为 null 或无法转换时返回 default(T)
        /// </summary>
        public static T GetValue<T>(this JToken token, string path)
        {
            var value = token?.SelectToken(path);
            if (value == null || value.Type == JTokenType.Null || value.Type == JTokenType.Undefined) return default(T);
            if (value is T direct) return direct;
            try
            {
                return value.ToObject<T>();
            }
            catch
            {
                return default(T);
            }
        }

        /// <summary>
        /// 按路径 (如 "list[*]") 取出全部匹配项并转换为 T
        /// </summary>
        public static List<T> GetValues<T>(this JToken token, string path)
        {
            if (token == null) return new List<T>();
            return token.SelectTokens(path).Select(q => q.ToObject<T>()).ToList();
        }

        /// <summary>
        /// 取属性的字符串值, 不存在时返回 null
        /// </summary>
        public static string GetString(this JToken token, string key)
        {
            return token?[key]?.ToString();
        }
    }
}
