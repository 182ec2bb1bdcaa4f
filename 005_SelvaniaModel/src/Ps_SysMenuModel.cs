/*
 * Describes one menu entry as five plain strings, with no checks or links between them.
 */
namespace Selvania.Model
{
    /// <summary>
    /// 相关菜单
    /// </summary>
    public class Ps_SysMenuModel
    {
        public string MenuName { get; set; }
        public string ChildMenuName { get; set; }
        public string Image { get; set; }
        public string MenuUrl { get; set; }
        public string Clid { get; set; }
    }
}
