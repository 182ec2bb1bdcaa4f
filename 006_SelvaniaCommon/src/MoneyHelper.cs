/*
 * Rounds decimal amounts with midpoints going away from zero: 2.345 to two digits gives 2.35, and
 * -2.345 gives -2.35.
 */
using System;

namespace Selvania.Common
{
    /// <summary>
    /// 金额计算
    /// </summary>
    public static class MoneyHelper
    {
        /// <summary>
        /// 四舍五入到指定小数位
        /// </summary>
        public static decimal Round(decimal value, int digits)
        {
            return Math.Round(value, digits, MidpointRounding.AwayFromZero);
        }
    }
}
