using System;

namespace Selvania.Model
{
    /// <summary>
    /// 自定义字段MODEL
    /// </summary>
    public class CustomFieldConfigModel
    {
        /// <summary>
        /// 日期提示是否启用
        /// </summary>
        public bool sv_is_remind_time { get; set; }

        /// <summary>
        /// 自定义字段配置ID
        /// </summary>
        public int sv_field_id { get; set; }

        /// <summary>
        /// 自定义字段名称
        /// </summary>
        public string sv_field_name { get; set; }

        /// <summary>
        /// 自定义字段类型
        /// </summary>
        public string sv_field_type { get; set; }

        /// <summary>
        /// 自定义字段编码
        /// </summary>
        public string sv_field_code { get; set; }

        /// <summary>
        /// 自定义字段用于区分商城
        /// </summary>
        public string user_id { get; set; }
       
        /// <summary>
        /// 是否在用
        /// </summary>
        public bool sv_is_active { get; set; }
       
        /// <summary>
        /// 创建创作时间
        /// </summary>
        public DateTime sv_creation_date { get; set; }
        
        /// <summary>
        /// 创建人
        /// </summary>
        public string sv_created_by { get; set; }
        
        /// <summary>
        /// 修改修改时间
        /// </summary>
        public DateTime sv_modification_date { get; set; }
       
        /// <summary>
        /// 修改人
        /// </summary>
        public string sv_modified_by { get; set; }
        
        /// <summary>
        /// 备注
        /// </summary>
        public string sv_remark { get; set; }

        /// <summary>
        /// 用于标签打印机开关
        /// </summary>
        public bool sv_enabled { get; set; }

        /// <summary>
        /// 排序
        /// </summary>
        public int sv_sort { get; set; }

        /// <summary>
        /// 配置值
        /// </summary>
        public string sv_field_value { get; set; }

        /// <summary>
        /// 自定义字段的关系ID
        /// </summary>
        public int sv_relation_id { get; set; }
    }
}
