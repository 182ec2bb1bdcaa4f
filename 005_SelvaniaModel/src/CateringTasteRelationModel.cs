using System;

namespace Selvania.Model
{
    /// <summary>
    /// 口味商品关系表
    /// </summary>
    public class CateringTasteRelationModel
    {
        /// <summary>
        /// 口味关系表ID
        /// </summary>
        public int sv_taste_relation_id { get; set; }

        /// <summary>
        /// 口味ID
        /// </summary>
        public int sv_taste_type_id { get; set; }

        /// <summary>
        /// 口味名称
        /// </summary>
        public string sv_relation_name { get; set; }

        /// <summary>
        /// 类型,0代表口味,1代表做法,
        /// </summary>
        public EnumTasteRelationTypeModel sv_taste_relation_type { get; set; }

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
        ///true正常，false停用
        /// </summary> 
        public bool sv_enabled { get; set; }

        /// <summary>
        ///true正常，false作废
        /// </summary>
        public bool sv_is_active { get; set; }

        #region 其他
        /// <summary>
        ///口味Id
        /// </summary>
        public int sv_taste_id { get; set; }
        #endregion
    }
}
