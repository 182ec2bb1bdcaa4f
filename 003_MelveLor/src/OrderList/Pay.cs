/*
 * Payment and action tabs on the cashier page, numbered 1 to 17, matching each Tab's Index.
 */
namespace MelveLor.OrderList
{
    /// <summary>
    /// 收银页面的选项（值为 Tab.Index）
    /// </summary>
    public enum Pay
    {
        现金 = 1,
        储值卡 = 2,
        扫码支付 = 3,
        支付宝 = 4,
        微信 = 5,
        银行卡 = 6,
        优惠券 = 7,
        美团 = 8,
        打印 = 9,
        钱箱 = 10,
        口碑 = 11,
        闪惠 = 12,
        赊账 = 13,
        发票 = 14,
        折扣 = 15,
        组合支付 = 16,
        自定义支付方式 = 17
    }
}
