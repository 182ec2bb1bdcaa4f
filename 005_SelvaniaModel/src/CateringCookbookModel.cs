using System;

namespace Selvania.Model
{
    /// <summary>
    /// 分类打印Model
    /// </summary>
    public class CateringCookbookModel
    {
        /// <summary>
        /// 分类打印ID
        /// </summary>
        public int sv_cookbook_id { get; set; }

        /// <summary>
        /// 分类打印名称
        /// </summary>
        public string sv_cookbook_name { get; set; }

        /// <summary>
        /// 打印顺序
        /// </summary>
        public int sv_cookbook_sort { get; set; }

        /// <summary>
        /// 商城ID
        /// </summary>
        public string user_id { get; set; }

        /// <summary>
        /// 商品ID
        /// </summary>
        public string sv_store_user_id { get; set; }

        /// <summary>
        /// 使用状态
        /// </summary>
        public EnumCookBookUsingStateModel sv_cookbook_using_state { get; set; }

        /// <summary>
        /// 指定时段启用开始时间
        /// </summary>
        public DateTime sv_cookbook_begindate { get; set; }

        /// <summary>
        /// 指定时段启用结束时间
        /// </summary>
        public DateTime sv_cookbook_enddate { get; set; }

        /// <summary>
        /// 打印机名称
        /// </summary>
        public string sv_print_name { get; set; }

        /// <summary>
        /// 打印机开关
        /// </summary>
        public bool sv_print_enabled { get; set; }

        /// <summary>
        /// 删除状态
        /// </summary>
        public bool sv_is_active { get; set; }

        /// <summary>
        /// 是否就餐时选择
        /// </summary>
        public bool sv_is_consumption_time { get; set; }

        /// <summary>
        /// true为启用,false为停用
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
        /// 操作员商城
        /// </summary>
        public string sv_operation_user_id { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string sv_remark { get; set; }
    }
}
