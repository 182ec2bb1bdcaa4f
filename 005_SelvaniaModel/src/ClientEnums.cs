namespace Selvania.Model
{
    /// <summary>
    /// 订单商品退货状态（order_product.sv_return_status，整数）
    /// </summary>
    public static class EnumCashierReturn
    {
        /// <summary>
        /// 未退
        /// </summary>
        public const int non = 0;
        /// <summary>
        /// 已退
        /// </summary>
        public const int refunded = 2;
    }

    /// <summary>
    /// 订单菜品口味类型（OrderProductTasteModel.sv_taste_data_type）
    /// </summary>
    public enum EnumOrderTasteType
    {
        /// <summary>
        /// 口味
        /// </summary>
        FlavorTaste = 0,
        /// <summary>
        /// 规格
        /// </summary>
        StyleTaste = 2
    }

    /// <summary>
    /// 订单来源（order_list.sv_order_source：0扫码点餐 1微信点餐 2美团外卖 3饿了么外卖 ...）
    /// </summary>
    public enum TakeOutFoodownEnum
    {
        /// <summary>
        /// 店内线下订单
        /// </summary>
        OutletOffline = 0,
        /// <summary>
        /// 店内线上订单
        /// </summary>
        Outlet = 1,
        /// <summary>
        /// 美团
        /// </summary>
        Meituan = 2,
        /// <summary>
        /// 饿了么
        /// </summary>
        Eleme = 3,
        /// <summary>
        /// 百度外卖
        /// </summary>
        Baidu = 4,
        /// <summary>
        /// 口碑外卖
        /// </summary>
        Koubei = 5
    }
}
