/*
 * Checks whether a font family name is installed by comparing it, ignoring case, against the
 * Source names of the system font families. A blank name is reported as not installed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;

namespace Selvania.Common
{
    /// <summary>
    /// 系统字体
    /// </summary>
    public static class FontHelper
    {
        /// <summary>
        /// 字体是否已安装
        /// </summary>
        public static bool IsInstalled(string family)
        {
            if (string.IsNullOrWhiteSpace(family)) return false;
            return GetFontNames().Any(q => string.Equals(q, family, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// 已安装的字体名称
        /// </summary>
        public static List<string> GetFontNames()
        {
            // The sorted list is rebuilt on every call, so each IsInstalled call enumerates and
            // sorts all system fonts.
            return Fonts.SystemFontFamilies.Select(q => q.Source).OrderBy(q => q).ToList();
        }
    }
}
