using System;

namespace Selvania.Model
{
    /// <summary>
    /// 厨房打印机Model
    /// </summary>
    public class CateringKitchenPrinterModel
    {
        /// <summary>
        /// 打印类型
        /// </summary>
        public int sv_print_type { get; set; }

        /// <summary>
        /// 单品打印、总单打印
        /// </summary>
        public int sv_print_model { get; set; }

        /// <summary>
        /// 厨房打印机ID
        /// </summary>
        public int sv_printer_id { get; set; }

        /// <summary>
        /// 打印机名称
        /// </summary>
        public string sv_printer_name { get; set; }

        /// <summary>
        /// IP地址
        /// </summary>
        public string sv_printer_ip { get; set; }

        /// <summary>
        /// 端口
        /// </summary>
        public string sv_printer_port { get; set; }

        /// <summary>
        /// 商城
        /// </summary>
        public string user_id { get; set; }

        /// <summary>
        /// 数据是否有效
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
        public int? sv_modified_by { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string sv_remark { get; set; }

        /// <summary>
        /// 是否可用
        /// </summary>
        public bool sv_is_active { get; set; }

        /// <summary>
        /// 标签打印机尺寸 - 高度
        /// </summary>
        public int sv_labelprint_height { get; set; }

        /// <summary>
        /// 标签打印机尺寸- 宽度
        /// </summary>
        public int sv_labelprint_width { get; set; }

        /// <summary>
        /// 开启高度，1：开启；0：关闭
        /// </summary>
        public int using_the { get; set; }

        /// <summary>
        /// 标签打印机需要绑定的字段
        /// </summary>
        private string binding_template;

        /// <summary>
        /// 标签打印机需要绑定的字段
        /// </summary>
        public string sv_binding_template
        {
            // Never returns null. A template that was never set, or was set to null, reads back as
            // an empty string, so callers can use string methods on it directly. A serializer
            // writes "" for it, not null.
            get { return binding_template ?? string.Empty; }
            // The null is stored as given. Only the getter turns it into an empty string, so the
            // backing field and the property can differ.
            set { binding_template = value; }
        }

        /// <summary>
        /// 打印份数
        /// </summary>
        public int sv_print_count { get; set; }

        /// <summary>
        /// "非堂食订单小票"打印开关
        /// </summary>
        public bool sv_print_take_out { get; set; }
    }
}
