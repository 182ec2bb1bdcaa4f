using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace Selvania.Common
{
    /// <summary>
    /// 服务器 JSON 与本地实体之间的转换
    /// </summary>
    public static class ModelConvertHelper
    {
        /// <summary>
        /// 把 JSON 数组的每一项转换为 T (按属性名, 不区分大小写); null 返回空列表
        /// </summary>
        public static List<T> ParseJson<T>(this JToken array)
        {
            var list = new List<T>();
            if (array == null || array.Type == JTokenType.Null) return list;
            foreach (var item in array)
            {
                list.Add(item.ToObject<T>());
            }
            return list;
        }
    }
}
