using System;
using System.Collections.Generic;

namespace Selvania.Model
{
    /// <summary>
    /// 餐饮口味MODEL
    /// </summary>
    public class CateringTasteModel
    {
        /// <summary>
        /// 口味ID
        /// </summary>
        public int sv_taste_id { get; set; }

        /// <summary>
        /// 口味名称
        /// </summary>
        public string sv_taste_name { get; set; }

        /// <summary>
        /// 口味价格
        /// </summary>
        public double sv_taste_price { get; set; }

        /// <summary>
        /// 口味排序
        /// </summary>
        public int sv_taste_sort { get; set; }

        /// <summary>
        /// 商城
        /// </summary>
        public string sv_taste_user_id { get; set; }

        /// <summary>
        ///true正常，false作废
        /// </summary>
        public bool sv_is_active { get; set; }

        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime? sv_creation_date { get; set; }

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
        /// 备注
        /// </summary>
        public string sv_remark { get; set; }

        /// <summary>
        /// true 适用全部菜, false 指定菜品
        /// </summary>
        public bool sv_taste_for_all { get; set; }

        /// <summary>
        /// 商品口味类型,0代表多选,1代表单选
        /// </summary>
        public EnumTasteRelationTypeModel sv_taste_type { get; set; }

        #region 只查询API使用
        /// <summary>
        /// 品味关系仲裁集合MODEL
        /// </summary>
        public List<CateringTasteRelationModel> TasteRelationList { get; set; }


        #endregion
    }
}
