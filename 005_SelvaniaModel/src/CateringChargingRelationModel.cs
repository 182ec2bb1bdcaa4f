using System;

namespace Selvania.Model
{
    /// <summary>
    /// 餐饮口味做法关系表MODEL
    /// </summary>
    public class CateringChargingRelationModel
    {
        /// <summary>
        /// 商城
        /// </summary>
        public string user_id { get; set; }

        /// <summary>
        /// 口味做法关系表ID
        /// </summary>
        public object sv_relation_id { get; set; }

        /// <summary>
        /// 做法ID
        /// </summary>
        public int sv_charging_id { get; set; }

        /// <summary>
        /// 口味ID
        /// </summary>
        public int product_id { get; set; }

        /// <summary>
        /// 排队
        /// </summary>
        public bool sv_is_active { get; set; }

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
        /// 是否可用
        /// </summary>
        public bool sv_enabled { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string sv_remark { get; set; }

        ///// 冗余商品数据
        /// <summary>
        /// 商品名称
        /// </summary>
        public string sv_p_name { get; set; }

        /// <summary>
        /// 商品条码
        /// </summary>
        public string sv_p_barcode { get; set; }

        /// <summary>
        /// 商品单价
        /// </summary>
        public decimal sv_p_unitprice { get; set; }

        /// <summary>
        /// 做法类型
        /// </summary>
        public EnumChargingAddType sv_charging_type { get; set; }
    }
}
