using System;
using Newtonsoft.Json;

namespace Selvania.Model
{
    /// <summary>
    /// 餐饮台位MODEL
    /// </summary>
    public class CateringTableModel
    {
        /// <summary>
        /// 台位-餐桌ID
        /// </summary>
        public int sv_table_id { get; set; }

        /// <summary>
        /// 餐桌名称
        /// </summary>
        public string sv_table_name { get; set; }

        /// <summary>
        /// 台位下待排队订单总金额
        /// </summary>
        public decimal total_money { get; set; }

        /// <summary>
        /// 顺序编号
        /// </summary>
        public int sv_table_number { get; set; }

        /// <summary>
        /// 待排队订单总数量
        /// </summary>
        public int without_list_count { get; set; }

        /// <summary>
        /// 顺序排序编号
        /// </summary>
        public int sv_table_sort { get; set; }

        /// <summary>
        /// 餐饮台位区域ID
        /// </summary>
        public int sv_region_id { get; set; }

        /// <summary>
        /// 经营门店ID
        /// </summary>
        public string sv_store_user_id { get; set; }

        /// <summary>
        /// 使用状态
        /// </summary>
        public EnumTableUsingState sv_table_using_state { get; set; }

        /// <summary>
        /// 已使用座位数量
        /// </summary>
        public int sv_table_use_number { get; set; }

        /// <summary>
        /// 剩余座位数量
        /// </summary>
        public int sv_table_surplus_number { get; set; }

        /// <summary>
        /// 使用开始时间
        /// </summary>
        public DateTime sv_table_begindate { get; set; }

        /// <summary>
        /// 是否拼桌
        /// </summary>
        public bool sv_table_is_together { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string sv_table_remark { get; set; }

        /// <summary>
        /// 是否已合台
        /// </summary>
        public bool sv_table_is_merge { get; set; }

        /// <summary>
        ///合台主台位
        /// </summary>
        public int sv_table_merge_parentid { get; set; }

        /// <summary>
        /// 合台资源台位
        /// </summary>
        public bool sv_table_merge_source { get; set; }

        /// <summary>
        /// 创建台位操作用户
        /// </summary>
        public string sv_table_user_id { get; set; }

        /// <summary>
        ///true正常，false作废
        /// </summary>
        public bool sv_is_active { get; set; }

        /// <summary>
        ///true正常，false停用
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
        /// 操作用户,添加到待排队，default商城时,为 user_id为主键约束关系
        /// </summary>
        public string sv_operation_user_id { get; set; }

        /// <summary>
        /// 最后使用台位的用户
        /// </summary>
        public string sv_table_use_user_id { get; set; }

        /// <summary>
        /// 修改时间
        /// </summary>
        public DateTime sv_modification_date { get; set; }

        /// <summary>
        /// 修改人
        /// </summary>
        public int sv_modified_by { get; set; }

        /// <summary>
        /// 餐饮门店名称
        /// </summary>
        public string sv_store_name { get; set; }

        /// <summary>
        /// 餐饮区域名称
        /// </summary>
        public string sv_region_name { get; set; }

        /// <summary>
        /// 批量添加台位,true对应 sv_batch_add_number
        /// </summary>
        public bool isBatchAddTable { get; set; }

        /// <summary>
        /// 批量添加台位数量
        /// </summary>
        public int sv_batch_add_number { get; set; }

        /// <summary>
        /// 开台时间
        /// </summary>
        public DateTime? sv_table_opendate { get; set; }

        /// <summary>
        /// 购物车待下单ID
        /// </summary>
        public long OperateWithoutListId { get; set; }

        /// <summary>
        /// 台位就餐，收银员关闭预点菜按钮，直接进就餐状态
        /// </summary>
        public bool orderDishes { get; set; }

        /// <summary>
        /// 标识台位预点菜
        /// </summary>
        public bool sv_isbeforehand { get; set; }

        /// <summary>
        /// 台位对应的服务费
        /// </summary>
        public string sv_service_fee_json { get; set; }
        /// <summary>
        /// 台位对应的预点菜信息
        /// </summary>
        public without_list without_list { get; set; }

    }
}
