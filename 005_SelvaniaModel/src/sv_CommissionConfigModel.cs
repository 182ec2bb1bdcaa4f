/*
 * Forms a tree of commission settings, and each node holds its child nodes of the same type in
 * ChildList.
 */
using System.Collections.Generic;

namespace Selvania.Model
{
    /// <summary>
    /// 提成配置model
    /// </summary>
    public class sv_CommissionConfigModel
    {
        public sv_CommissionConfigModel()
        {
            // Starts with an empty list so callers can add children without a null check.
            ChildList = new List<sv_CommissionConfigModel>();
        }
        public string sv_configname { get; set; }
        public int sv_configid { get; set; }
        public int sv_parentid { get; set; }
        public int sv_configtype { get; set; }
        public string sv_configcode { get; set; }
        /// <summary>
        /// Both are typed object, so callers must cast them to whatever was stored.
        /// </summary>
        public object groupingmodel { get; set; }
        public object commission { get; set; }
        public List<sv_CommissionConfigModel> ChildList { get; set; }

    }
}
