using System;

namespace Selvania.Model
{
    /// <summary>
    /// 自定义关系表
    /// </summary>
    public class CustomFieldRelationModel
    {
        /// <summary>
        /// 自定义字段关联自体ID（主键）
        /// </summary>
        public int sv_relation_id { get; set; }

        /// <summary>
        /// 自定义字段ID
        /// </summary>
        public int sv_field_id { get; set; }

        /// <summary>
        /// 对应表的主键int型
        /// </summary>
        public int sv_relation_int_id { get; set; }

        /// <summary>
        /// 对应表的主键飞int类型
        /// </summary>
        public string sv_relation_string_id { get; set; }

        /// <summary>
        /// 自定义字段对应的值
        /// </summary>
        public string sv_field_value { get; set; }

        /// <summary>
        /// 创建创作时间
        /// </summary>
        public DateTime sv_creation_date { get; set; }

        /// <summary>
        /// 创建人
        /// </summary>
        public string sv_created_by { get; set; }

        /// <summary>
        /// 修改创作时间
        /// </summary>
        public DateTime sv_modification_date { get; set; }

        /// <summary>
        /// 创建人
        /// </summary>
        public string sv_modified_by { get; set; }

        /// <summary>
        /// 是否在用
        /// </summary>
        public bool sv_is_active { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string sv_remark { get; set; }


    }
}
