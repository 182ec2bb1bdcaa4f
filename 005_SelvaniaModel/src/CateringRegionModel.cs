using System;

namespace Selvania.Model
{
    /// <summary>
    /// 餐饮台位区域MODEL
    /// </summary>
    public class CateringRegionModel
    {
        /// <summary>
        /// 餐饮台位区域ID
        /// </summary>
        public int sv_region_id { get; set; }

        /// <summary>
        /// 餐饮台位区域名称
        /// </summary>
        public string sv_region_name { get; set; }

        /// <summary>
        /// 待下单总数
        /// </summary>
        public int without_list_count { get; set; }

        /// <summary>
        /// 状态
        /// </summary>
        public bool sv_is_active { get; set; }

        /// <summary>
        /// A flag kept apart from sv_is_active, and nothing in the class ties the two together. A
        /// filter must test each flag it depends on. Both are false until set, so a region built in
        /// code without setting them counts as neither active nor enabled.
        /// </summary>
        public bool sv_enabled { get; set; }

        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime sv_creation_date { get; set; }


        /// <summary>
        /// 创建人
        /// </summary>
        public int sv_created_by { get; set; }


        /// <summary>
        /// 修改时间
        /// </summary>
        public DateTime sv_modification_date { get; set; }


        /// <summary>
        /// 修改人
        /// </summary>
        public int sv_modified_by { get; set; }


        /// <summary>
        /// 商城ID
        /// </summary>
        public string sv_region_user_id { get; set; }


        /// <summary>
        /// 备注
        /// </summary>
        public string sv_remark { get; set; }
    }
}
