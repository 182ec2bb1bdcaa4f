/*
 * Describes a menu as a list of ButtonItem entries.
 */
using System.Collections.Generic;

namespace Selvania.Model
{
    /// <summary>
    /// 微信菜单
    /// </summary>
    public class WechatCustomMenuModel
    {
        public List<ButtonItem> button { get; set; }
    }
    /// <summary>
    /// 菜单项目
    /// </summary>
    public class ButtonItem
    {
        public string type { get; set; }
        public string key { get; set; }
        public string name { get; set; }
        public string url { get; set; }
        /// <summary>
        /// It uses the same type as its parent, so items nest; nothing here limits depth or count,
        /// and it is null unless assigned.
        /// </summary>
        public List<ButtonItem> sub_button { get; set; }
    }
}
