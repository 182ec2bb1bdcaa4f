namespace Selvania.Model
{
    /// <summary>
    /// 订单商品 退货/退款操作记录
    /// 退货/退款保存到订单商品数据表直接使用
    /// 抵掉库存、金额信息是为了后续统计做准备
    /// </summary>
    public class order_product_withproduct_return_log : order_product
    {
        /// <summary>
        /// 0代表退货，1代表退款
        /// </summary>
        public int sv_o_type { get; set; }

        /// <summary>
        /// 当前操作数量
        /// </summary>
        public double product_num_log { get; set; }

        /// <summary>
        /// 操作前数量
        /// </summary>
        public double product_num_before_log { get; set; }

        /// <summary>
        /// 待下单的商品ID
        /// </summary>
        public long sv_without_product_return_log_id { get; set; }


    }
}
