namespace Selvania.Model
{
    /// <summary>
    /// 打印模板类型. 打印机绑定的模板名 (sv_binding_template) 为模板设置中编辑的名称 (PrintTemplateStore.KeyOf 的结果), 按 ToString() 匹配
    /// </summary>
    public enum PrinterTemplateType
    {
        #region 前台小票

        /// <summary>
        /// 结账单 (收银小票)
        /// </summary>
        Name1,
        /// <summary>
        /// 外卖单
        /// </summary>
        Name11,
        /// <summary>
        /// 配送单
        /// </summary>
        Name18,
        /// <summary>
        /// 厨打总单
        /// </summary>
        Name25,
        /// <summary>
        /// 结账单
        /// </summary>
        结账单,
        /// <summary>
        /// 结账单 (八寸纸)
        /// </summary>
        八寸,
        /// <summary>
        /// 扫码点餐厨打总单
        /// </summary>
        扫码小票打印,
        /// <summary>
        /// 交接班小票
        /// </summary>
        交接班小票,
        /// <summary>
        /// 购物清单
        /// </summary>
        ContentOfPurchase,
        /// <summary>
        /// 结账单
        /// </summary>
        SettleBill,
        /// <summary>
        /// 宾客单
        /// </summary>
        GuestBill,
        /// <summary>
        /// 宾客单 (点餐)
        /// </summary>
        Guest_Receipt,
        /// <summary>
        /// 宾客单 (餐饮)
        /// </summary>
        CateringGuestBill,
        /// <summary>
        /// 小票总单
        /// </summary>
        ReceiptList,
        /// <summary>
        /// 外卖单
        /// </summary>
        TakeOutReceipt,
        /// <summary>
        /// 配送单
        /// </summary>
        DeliverySingle,
        /// <summary>
        /// 厨打单
        /// </summary>
        ReceiptOfProductionOrder,
        /// <summary>
        /// 厨打总单
        /// </summary>
        Chefs_Summary,
        /// <summary>
        /// 催菜总单
        /// </summary>
        Reminder,
        /// <summary>
        /// 交接班小结
        /// </summary>
        DailyConnectReport,
        /// <summary>
        /// 充值记录
        /// </summary>
        TopUpRecord,
        /// <summary>
        /// 会员充值小票
        /// </summary>
        Yuejie,
        /// <summary>
        /// 换台单
        /// </summary>
        ChangeTable,
        /// <summary>
        /// 换台单 (点餐)
        /// </summary>
        ChangeChannels,

        #endregion

        #region 标签

        /// <summary>
        /// 订单标签
        /// </summary>
        Name20,
        /// <summary>
        /// 收银夹菜标签
        /// </summary>
        Name21,
        /// <summary>
        /// 标签
        /// </summary>
        标签,
        /// <summary>
        /// 标签打印
        /// </summary>
        标签打印,
        /// <summary>
        /// 餐饮标签
        /// </summary>
        CateringLabel,
        /// <summary>
        /// 餐饮标签 (出品)
        /// </summary>
        CateringLabelFin,
        /// <summary>
        /// 单品标签
        /// </summary>
        SingleLabel,
        /// <summary>
        /// 零售条码标签
        /// </summary>
        RetailBarcodeLabel,
        /// <summary>
        /// 零售内容标签
        /// </summary>
        RetailContentLabel,

        #endregion
    }
}
