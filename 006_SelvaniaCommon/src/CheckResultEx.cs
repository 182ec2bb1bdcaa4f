/*
 * Turns a CheckResult's errmsg and ErrorCode into one prompt fragment. errmsg may be a JSON array
 * or a single value, and the code is appended unless it is already present. Each item can be
 * remapped, and blank results are dropped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;
using Selvania.Model;

namespace Selvania.Common
{
    /// <summary>
    /// CheckResult 扩展
    /// </summary>
    public static class CheckResultEx
    {
        /// <summary>
        /// 把 errmsg (字符串或数组) 与 ErrorCode 组合成提示文字, 没有错误信息时返回空字符串
        /// </summary>
        public static string ToErrorMsg(this CheckResult result)
        {
            // Passing a null map keeps every item unchanged.
            return ToErrorMsg(result, null);
        }

        /// <summary>
        /// 同上, 每条错误码先经过 map 转换 (转换结果为空的忽略)
        /// </summary>
        public static string ToErrorMsg(this CheckResult result, Func<string, string> map)
        {
            if (result == null) return string.Empty;
            var items = new List<string>();
            var array = result.errmsg as JArray;
            if (array != null)
            {
                items.AddRange(array.Select(q => q.ToString()));
            }
            else if (result.errmsg != null)
            {
                items.Add(result.errmsg.ToString());
            }
            // Skips the code when errmsg already contained the same text, so it is not shown
            // twice.
            if (!string.IsNullOrEmpty(result.ErrorCode) && !items.Contains(result.ErrorCode))
            {
                items.Add(result.ErrorCode);
            }
            var texts = items.Select(q => map == null ? q : map(q)).Where(q => !string.IsNullOrWhiteSpace(q)).ToList();
            // The text starts with a full-width comma so callers can append it straight after
            // their own message. For example, items A and B give "，A，B", and no items give an
            // empty string.
            return texts.Count == 0 ? string.Empty : "，" + string.Join("，", texts);
        }
    }
}
