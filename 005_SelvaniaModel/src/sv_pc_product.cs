using System;

namespace Selvania.Model
{
    /// <summary>
    /// 进货单 单个商品
    /// </summary>
    public class sv_pc_product : sv_product
    {
        /// <summary>
        /// Row key of the purchase line; sv_pc_noid ties it to the sv_procurement order number.
        /// </summary>
        public int sv_pc_productid { get; set; }
        /// <summary>
        /// 进货单表ID
        /// </summary>
        public string sv_pc_noid { get; set; }
        /// <summary>
        /// 产品ID
        /// </summary>
        public int product_id { get; set; }

        /// <summary>
        /// 数量
        /// </summary>
        public decimal sv_pc_pnumber { get; set; }

        /// <summary>
        /// 单价
        /// </summary>
        public decimal sv_pc_price { get; set; }

        /// <summary>
        /// 小计 
        /// </summary>
        public decimal sv_pc_combined { get; set; }

        /// <summary>
        /// 是否入库 0表示未入库 1表示已经入库
        /// </summary>
        public bool sv_pc_storage { get; set; }
        /// <summary>
        /// 采购时间
        /// </summary>
        public DateTime sv_pc_date { get; set; }

        //判断商品是否被删除
        public bool sv_is_delete { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string sv_remark { get; set; }


        /// <summary>
        /// 进货商品的单位
        /// </summary>
        public double sv_p_weight { get; set; }
         
        /// <summary>
        /// 采购时已支付
        /// </summary>
        public double sv_paid_in_amount { get; set; }

        /// <summary>
        /// 不良数量
        /// </summary>
        public float sv_surplus_number { get; set; }
    }
}
