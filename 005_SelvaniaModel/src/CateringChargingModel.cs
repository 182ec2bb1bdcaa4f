using System;

namespace Selvania.Model
{
    /// <summary>
    /// 餐饮做法MODEL
    /// </summary>
    public class CateringChargingModel
    {
        /// <summary>
        /// 做法ID
        /// </summary>
        public int sv_charging_id { get; set; }

        /// <summary>
        /// 口味ID
        /// </summary>
        public int sv_taste_id { get; set; }

        /// <summary>
        /// 做法名称
        /// </summary>
        public string sv_charging_name { get; set; }

        /// <summary>
        /// 做法排序
        /// </summary>
        public int sv_charging_sort { get; set; }

        /// <summary>
        /// 做法数量
        /// </summary>
        public int sv_charging_count { get; set; }

        /// <summary>
        /// 做法价格
        /// </summary>
        public double sv_charging_price { get; set; }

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
        /// 启用、停用
        /// </summary>
        public bool sv_enabled { get; set; }


        /// <summary>
        /// 商城
        /// </summary>
        public string user_id { get; set; }

        /// <summary>
        /// 排队
        /// </summary>
        public bool sv_is_active { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string sv_remark { get; set; }

        /// <summary>
        /// 做法类型
        /// </summary>
        public EnumChargingAddType sv_charging_type { get; set; }

        /// <summary>
        /// 口味价格
        /// </summary>
        public double sv_taste_price { get; set; }
    }
}
