using System;

namespace Selvania.Model {
    /// <summary>
    /// 增值服务表
    /// </summary>
    public class ValueAdded_Services_OrderModel {
        /// <summary>
        /// 增值服务表编号
        /// </summary>
        public int sv_services_orderid { get; set; }
        /// <summary>
        /// 服务名称
        /// </summary>
        public string sv_services_name { get; set; }
        /// <summary>
        /// 服务订单编号
        /// </summary>
        public string sv_services_order_code { get; set; }
        /// <summary>
        /// 购买数量
        /// </summary>
        public int sv_number { get; set; }
        /// <summary>
        /// 单价
        /// </summary>
        public double sv_unitprice { get; set; }
        /// <summary>
        /// 总价
        /// </summary>
        public double sv_totalprice { get; set; }
        /// <summary>
        /// 订单状态
        /// </summary>
        public int sv_order_state { get; set; }
        /// <summary>
        /// 代理商ID编号
        /// </summary>
        public int sv_agent_id { get; set; }
        /// <summary>
        /// 用户USERID
        /// </summary>
        public string sv_user_id { get; set; }
        /// <summary>
        /// 创建日期
        /// </summary>
        public DateTime sv_creation_date { get; set; }
        /// <summary>
        /// 创建人
        /// </summary>
        public string sv_created_by { get; set; }
        /// <summary>
        /// 修改日期
        /// </summary>
        public DateTime sv_modification_date { get; set; }
        /// <summary>
        /// 修改人
        /// </summary>
        public string sv_modified_by { get; set; }
        /// <summary>
        /// 是否有效0有效1无效
        /// </summary>
        public bool sv_is_active { get; set; }
        /// <summary>
        /// 付款日期
        /// </summary>
        public DateTime sv_payment_date { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string sv_remark { get; set; }
        /// <summary>
        /// 付款方式
        /// </summary>
        public string sv_paytype { get; set; }
        /// <summary>
        /// 订单类型
        /// </summary>
        public string sv_order_type { get; set; }
        /// <summary>
        /// 购买年限1，一年，2半年
        /// </summary>
        public int sv_levelNumber { get; set; }
    }
}
