using System;
using System.Collections.Generic;

namespace Selvania.Model
{
    /// <summary>
    /// 小票模板数据 (结账单, 宾客单, 厨打单, 外卖单, 配送单...)
    /// </summary>
    public class PrinterTemplateData
    {
        public PrinterTemplateData()
        {
            GoodsList = new List<GoodsInfo>();
        }

        /// <summary>
        /// 店铺名称
        /// </summary>
        public string ShopName { get; set; }
        /// <summary>
        /// 标题
        /// </summary>
        public string Title { get; set; }
        /// <summary>
        /// 桌号
        /// </summary>
        public string TableNo { get; set; }
        /// <summary>
        /// 单号
        /// </summary>
        public string OrderNo { get; set; }
        /// <summary>
        /// 下单时间
        /// </summary>
        public DateTime OrderTime { get; set; }
        /// <summary>
        /// 结账时间
        /// </summary>
        public DateTime SettleTime { get; set; }
        /// <summary>
        /// 收银员
        /// </summary>
        public string Cashier { get; set; }
        /// <summary>
        /// 就餐人数
        /// </summary>
        public int PersonNum { get; set; }
        /// <summary>
        /// 商品
        /// </summary>
        public List<GoodsInfo> GoodsList { get; set; }
        /// <summary>
        /// 商品总数
        /// </summary>
        public decimal GoodsTatolCount { get; set; }
        /// <summary>
        /// 原价合计
        /// </summary>
        public decimal OriginalPrice { get; set; }
        /// <summary>
        /// 优惠
        /// </summary>
        public decimal Coupon { get; set; }
        /// <summary>
        /// 支付方式
        /// </summary>
        public string PaymentMethod { get; set; }
        /// <summary>
        /// 找零
        /// </summary>
        public decimal Change { get; set; }
        /// <summary>
        /// 实收
        /// </summary>
        public decimal PaidIn { get; set; }
        /// <summary>
        /// 会员名称
        /// </summary>
        public string MemberName { get; set; }
        /// <summary>
        /// 会员卡号
        /// </summary>
        public string MemberCardNo { get; set; }
        /// <summary>
        /// 会员可用余额
        /// </summary>
        public decimal AvailableAmount { get; set; }
        /// <summary>
        /// 会员卡消费
        /// </summary>
        public decimal MemberConsumption { get; set; }
        /// <summary>
        /// 本次积分
        /// </summary>
        public decimal Integral { get; set; }
        /// <summary>
        /// 可用积分
        /// </summary>
        public decimal IntegralSum { get; set; }
        /// <summary>
        /// 店铺电话 (外卖单: 收货人电话)
        /// </summary>
        public string Phone { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string Note { get; set; }
        /// <summary>
        /// 店铺地址 (外卖单: 收货地址)
        /// </summary>
        public string Address { get; set; }
        /// <summary>
        /// 配送费
        /// </summary>
        public decimal Freight { get; set; }
        /// <summary>
        /// 会员电话
        /// </summary>
        public string PhoneOfMember { get; set; }
        /// <summary>
        /// 会员地址
        /// </summary>
        public string AddressOfMember { get; set; }
        /// <summary>
        /// 菜品份数, 如 "合计：1份"
        /// </summary>
        public string NumberOfDishes { get; set; }
    }
}
