using System.Collections.Generic;

namespace Selvania.Model
{
    /// <summary>
    /// 饿了么菜品组
    /// </summary>
    public class EleMeGroupsItemModel
    {
        /// <summary>
        /// 分组名称
        /// </summary>
        public string name { get; set; }

        /// <summary>
        /// 分组类型
        ///normalGroup:普通分组
        ///mealGroup:套菜分组
        /// </summary>
        public string type { get; set; }

        /// <summary>
        /// 分组菜品信息
        /// </summary>
        public List<EleMeOrderProductModel> items { get; set; }
    }
}
