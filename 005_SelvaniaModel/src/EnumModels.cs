namespace Selvania.Model
{
    /// <summary>
    /// PC端首次加载，根据时间区间查询，根据区域检索空闲台
    /// </summary>
    public enum EnumCateringCashierQueryTypeModel
    {
        /// <summary>
        /// PC端首次加载
        /// </summary>
        FirstLoad,
        /// <summary>
        /// PC端查询指定区间开台信息
        /// </summary>
        QueryTableByRegionId,
        /// <summary>
        /// 移动端查询的空闲台管理界面
        /// </summary>
        QueryFreeTableByRegionId
    }
    /// <summary>
    /// 订单查询，查询搜索总计，产品列表
    /// </summary>
    public enum EnumQueryCashierType
    {
        /// <summary>
        /// 订单查询
        /// </summary>
        QueryOrderList,
        /// <summary>
        /// 查询搜索总计
        /// </summary>
        QueryOrderListTotal,
        /// <summary>
        /// 产品列表
        /// </summary>
        QueryOrderProduct
    }
    /// <summary>
    /// 日期查询类型
    /// </summary>
    public enum EnumQueryDayTypeModel
    {
        /// <summary>
        /// 未检索
        /// </summary>
        UnQueryDate = -1,
        /// <summary>
        /// 今日
        /// </summary>
        Today = 0,
        /// <summary>
        ///昨日
        /// </summary>
        Yesterday = 1,
        /// <summary>
        /// 本周
        /// </summary>
        ThisWeek = 2,
        /// <summary>
        /// 本月
        /// </summary>
        ThisMonth = 3,
        /// <summary>
        /// 指定日期
        /// </summary>
        OtherDate = 4,
        /// <summary>
        ///30日内
        /// </summary>
        ThirtyDay = 30
    }

    /// <summary>
    /// 桌台状态
    /// </summary>
    public enum EnumTableUsingState
    {
        /// <summary>
        /// 未开台状态
        /// </summary>
        FreeState = 0,
        /// <summary>
        /// 已点单, 但未下厨的状态
        /// </summary>
        WaitForState = 1,
        /// <summary>
        /// 已开台状态
        /// </summary>
        InUseState = 2,
        /// <summary>
        /// 已下单点击结算 ，但未结清的桌台状态
        /// </summary>
        SettlementForNotCleared = 3,

        /// <summary>
        /// 空闲（未开台）
        /// </summary>
        Free = FreeState,
        /// <summary>
        /// 空闲（换台时可选的桌台）
        /// </summary>
        IDLE = FreeState,
        /// <summary>
        /// 空闲（桌台块显示）
        /// </summary>
        NoUsed = FreeState,
        /// <summary>
        /// 已开台，等待点菜
        /// </summary>
        Occupy = WaitForState,
        /// <summary>
        /// 已开台等待点餐（桌台块显示）
        /// </summary>
        Reservation = WaitForState,
        /// <summary>
        /// 已开台，直接下单（带服务费）
        /// </summary>
        直接下单 = WaitForState,
        /// <summary>
        /// 用餐中（已下单）
        /// </summary>
        Normal = InUseState,
        /// <summary>
        /// 正在使用中
        /// </summary>
        Used = InUseState,
        /// <summary>
        /// 使用中（并台时可选的桌台）
        /// </summary>
        BUSY = InUseState,
        /// <summary>
        /// 就餐中
        /// </summary>
        就餐中 = InUseState,
        /// <summary>
        /// 已结算，待清桌
        /// </summary>
        ClearTheTable = SettlementForNotCleared,
        /// <summary>
        /// 反结账单（只在收银端桌台图的反结区使用）
        /// </summary>
        FailureToSettle = InUseState,
    }

    /// <summary>
    /// PC端 桌台操作类型
    /// </summary>
    public enum EnumOperateCateringTable
    {
        /// <summary>
        /// 开台
        /// </summary>
        OpenCateringTable = 0,
        /// <summary>
        /// 撤台
        /// </summary>
        CloseCateringTable,
        /// <summary>
        /// 添加菜品
        /// </summary>
        OrderCateringTable,
        /// <summary>
        /// 换台
        /// </summary>
        ChangeCateringTable,
        /// <summary>
        /// 并台
        /// </summary>
        FightCateringTable,
        /// <summary>
        /// 合台
        /// </summary>
        AndCateringTable,

        /// <summary>
        /// 开台
        /// </summary>
        OpenTable = OpenCateringTable,
        /// <summary>
        /// 清桌（待清桌的桌台）
        /// </summary>
        ClearTable = CloseCateringTable,
        /// <summary>
        /// 清桌（已开台未点菜的桌台）
        /// </summary>
        ClearCateringTable = CloseCateringTable,
        /// <summary>
        /// 点菜（加菜）
        /// </summary>
        OrderDishes = OrderCateringTable
    }

    /// <summary>
    /// 加菜方式
    /// </summary>
    public enum EnumRapidSetProcutOperateType
    {
        /// <summary>
        /// SetUp is 0, so an unset field defaults to it.
        /// </summary>
        SetUp = 0,
        NotSet = 1
    }

    /// <summary>
    /// 服务端接口订单状态
    /// </summary>
    public enum EnumAPIOrderStatus
    {
        /// <summary>
        /// 0 表示PC页面的查询，包含了所有状态
        /// </summary>
        PcQuery = 0,
        /// <summary>
        /// Pending(1)//等待顾客从POS获取菜品(1:货物放到厨房前)
        /// </summary>
        Pending,
        /// <summary>
        /// HaveInHand(2)//由正在顾客从POS端 拿菜
        /// </summary>
        HaveInHand,
        /// <summary>
        /// Completed(3)//订单正常结算完成
        /// </summary>
        Completed,
        /// <summary>
        /// //退款请求(4) 当为4的时候表示已经在退款
        /// </summary>
        RefundRequest,
        /// <summary>
        /// 取消订单(5)
        /// </summary>
        Canceled
    }
    /// <summary>
    /// API订单请求的操作类型
    /// </summary>
    public enum EnumOperateShopCardProductType
    {
        /// <summary>
        /// 添加到购物车
        /// </summary>
        AddProductToShopCard = 0,
        /// <summary>
        /// 清空购物车
        /// </summary>
        EmptyShopCart,
        /// <summary>
        /// 增加购物车数量
        /// </summary>
        AddProductNum,
        /// <summary>
        /// 减少购物车数量
        /// </summary>
        DeleteProductNum
    }
    /// <summary>
    /// 今日订单列表返回的order数据类型
    /// </summary>
    public enum EnumOrderDataTypeModel
    {
        /// <summary>
        /// PC堂食订单
        /// </summary>
        PcOrder = 0,
        /// <summary>
        /// PC临时订单
        /// </summary>
        PcOrderTemp,
        /// <summary>
        /// 移动端临时订单
        /// </summary>
        MobileShopCart,
        /// <summary>
        /// 移动端正式订单
        /// </summary>
        MobileOrder
    }
    /// <summary>
    /// Values count up from 0 in declaration order. Reordering the members changes their stored
    /// numbers.
    /// </summary>
    public enum EnumPayMent
    {
        现金 = 0,
        储值卡,
        微信,
        支付宝,
        银行卡
    }

    public enum EnumPayMethod
    {
        微信 = 0,
        支付宝 = 1
    }

    public enum EnumShopPaymentStatus
    {
        /// <summary>
        /// AllPay is -1, outside the real statuses, and acts as a query for every status.
        /// </summary>
        PendingPayment = 0,
        HaveToPay,
        Canceled,
        AllPay = -1
    }

    public enum EnumShopCartProductState
    {
        Effective = 0,
        Invalid
    }

    public enum EnumApptype
    {
        PCWeb,
        Moblie,
        Wechat,
        Register,
        RetrievePwd,
        ModifyPwd,
        MoblieRegister
    }

    /// <summary>
    /// Explicit values keep the stored numbers stable even if the members are reordered.
    /// </summary>
    public enum DecPaymentMethod
    {
        默认 = 0,
        官方 = 1,
        服务商 = 2,
        讯联 = 3,
        信用宝 = 4,
        新大陆 = 5
    }
    public enum EnumChargingAddType
    {
        全部 = -1,
        Charging = 0,
        Spec = 1
    }


    /// <summary>
    /// 订单菜品口味大类（OrderProductTasteModel.sv_taste_data_type）
    /// </summary>
    public enum EnumBigTasteType
    {
        /// <summary>
        /// 口味
        /// </summary>
        Taste = 0,
        /// <summary>
        /// 加料
        /// </summary>
        Charging = 1,
        /// <summary>
        /// 规格
        /// </summary>
        Spe = 2,
        /// <summary>
        /// 打包
        /// </summary>
        Pack = 3
    }

    /// <summary>
    /// The values start at 1, so a default of 0 matches no edition.
    /// </summary>
    public enum EnumSoftVersionId
    {
        免费版 = 1,
        高级试用版 = 2,
        连锁版 = 3,
        高级版 = 4,
        至尊版 = 5
    }

    public enum EnumPricingMethod
    {
        计件 = 0,
        计重 = 1,

        /// <summary>
        /// 统一价格（计件）
        /// </summary>
        统一价格 = 计件,
        /// <summary>
        /// 计重商品
        /// </summary>
        计重商品 = 计重,
        /// <summary>
        /// 称重（计重）
        /// </summary>
        Weigh = 计重,
        /// <summary>
        /// 按设置称重（计重）
        /// </summary>
        WeightBySetting = 计重
    }
    /// <summary>
    /// 配送方式
    /// </summary>
    public enum EnumDistributionType
    {
        /// <summary>
        /// NoQuery at -1 means no filter. The same convention applies to the enums that follow.
        /// </summary>
        NoQuery = -1,
        ErchantDistribution = 0,
        UserSelfReference = 1
    }

    /// <summary>
    /// 配送状态
    /// </summary>
    public enum EnumDistributionStatus
    {
        NoQuery = -1,
        Waiting = 0,
        InDelivery = 1,
        Complete = 2
    }

    /// <summary>
    /// 在线支付类型
    /// </summary>
    public enum EnumOnlinePayType
    {
        NoQuery=-1,
        WechatPay = 1 ,
        MemberCardPay = 2 
    }

    /// <summary>
    /// 在线支付状态
    /// </summary>
    public enum EnumOnlinePaymentStatus
    {
        NoQuery = -1,
        PendingPayment = 0,
        Paid = 1,
        Canceled=2
    }
    /// <summary>
    /// 标签块类型
    /// </summary>
    public enum BlockOfLabelType
    {
        Text = 0,
        Barcode = 1,
       
    }


    /// <summary>
    /// 外卖配置生成类型
    /// MeiTuan = 0,
    /// EleMe = 1,
    /// Baidu = 2,
    /// AliKouBei = 3
    /// </summary>
    public enum EnumTakeOutFoodConfig
    {
        /// <summary>
        /// The numbers match the list on TakeOutFoodConfigModel.sv_config_data_type.
        /// </summary>
        MeiTuan = 0,
        EleMe = 1,
        Baidu = 2,
        AliKouBei = 3
    }
    /// <summary>
    /// 外卖来源
    /// Meituan = 0,
    /// Eleme = 1,
    /// WeChat = 2
    /// </summary>
    public enum EnumOrderSource
    {
        Meituan = 0,
        Eleme = 1,
        WeChat = 2
    }
    /// <summary>
    /// 美团订单状态
    /// NoQuery = -1,
    ///UserSubmitted = 1,
    ///PushAPP = 2,
    ///ERPHaveReceived = 3,
    ///Confirmed = 4,
    ///AlreadyDelivered = 6,
    ///Completed = 8,
    ///Canceled = 9,
    ///Refund = 10
    /// </summary>
    public enum EnumMeiTuanStatus
    {
        /// <summary>
        /// The values match the MeiTuan status codes. 3 and 6 are not in the
        /// MeiTuanOrderInfoModel.status list.
        /// </summary>
        NoQuery = -1,
        UserSubmitted = 1,
        PushAPP = 2,
        ERPHaveReceived = 3,
        Confirmed = 4,
        AlreadyDelivered = 6,
        Completed = 8,
        Canceled = 9,
        Refund=10
    }
    /// <summary>
    /// 饿了么订单状态
    /// pending	已下单（未确认）	
    ///unprocessed	已下单（未处理）	
    ///valid	已确认	
    ///invalid	订单无效	
    ///refunding	退单审核中	
    ///settled	完成	
    /// </summary>
    public enum EnumEleMeStatus
    {
        /// <summary>
        /// pending gets the implicit 0. The others reuse the MeiTuan status numbers, for example
        /// valid is 4, which matches Confirmed.
        /// </summary>
        pending,
        unprocessed = 2,
        refunding = 10,
        valid = 4,
        invalid = 9,
        settled = 8
    }

    /// <summary>
    /// 退款类型
    /// </summary>
    public enum EnumEleMeRefundStatus
    {
        /// <summary>
        /// The declaration order differs from the numeric order, so compare by value, not by
        /// position.
        /// </summary>
        noRefund = 0,
        applied = 1,
        rejected = 3,
        arbitrating = 5,
        failed = 6,
        successful = 2,
    }

    /// <summary>
    /// 接受订单
    /// </summary>
    public enum EnumMobileOrderIsAccept
    {
        Waiting = 0,
        Accepted = 1,
        Cancel = 3,
        Rejected = 4
    }

    /// <summary>
    /// 通知类型
    /// 商家回调通知
    /// NoQuery = -1,
    /// normalOrder = 0,
    /// apply = 1,
    /// agree = 2,
    /// reject = 3,
    /// cancelRefund = 4,
    /// cancelRefundComplaint = 5
    /// </summary>
    public enum EnumNotifyType
    {
        /// <summary>
        /// NoQuery is -1, so normalOrder becomes 0 and the later members follow as 1 through 5.
        /// </summary>
        NoQuery = -1,
        normalOrder,
        apply,
        agree,
        reject,
        cancelRefund,
        cancelRefundComplaint,
    }

    /// <summary>
    /// 饿了么配送状态变更
    /// </summary>
    public enum EnumEleMeDistributionState
    {
        /// <summary>
        /// The implicit values run from 0 to 17, so adding or reordering members shifts the numbers
        /// used by state and subState.
        /// </summary>
        tobeAssignedMerchant,
        tobeAssignedCourier,
        tobeFetched,
        delivering,
        completed,
        cancelled,
        exception,
        arrived,
        selfDelivery,
        noMoreDelivery,
        reject,
        merchantReason,
        carrierReason,
        userReason,
        systemReason,
        merchantCallLateError,
        merchantFoodError,
        merchantInterruptDelivery,
    }
    /// <summary>
    /// 饿了么信息类型
    /// </summary>
    public enum EnumEleMePushMessageType
    {
        /// <summary>
        /// Push message type codes. The values are explicit, and the gaps between them must stay as
        /// they are.
        /// </summary>
        订单生效 = 10,
        商户接单 = 12,
        订单被取消 = 14,
        订单置为无效 = 15,
        订单强制无效 = 17,
        订单已完成 = 18,
        用户申请取消 = 20,
        用户撤回取消 = 21,
        门店拒绝取消 = 22,
        门店同意取消 = 23,
        用户申请取消仲裁 = 24,
        客服仲裁取消有效 = 25,
        客服仲裁取消无效 = 26,
        用户申请退单 = 30,
        用户取消退单 = 31,
        门店拒绝退单 = 32,
        门店同意退单 = 33,
        用户申请退单仲裁 = 34,
        客服仲裁退单有效 = 35,
        客服仲裁退单无效 = 36,
        用户催单 = 45,
        商家回复用户催单 = 46,
        待分配配送商 = 51,
        待分配配送员 = 52,
        配送员待取餐 = 53,
        配送员已到店 = 54,
        配送员配送中 = 55,
        配送成功 = 56,
        配送取消商户取消 = 57,
        配送取消用户取消 = 58,
        配送取消物流取消 = 59,
        配送失败呼叫配送晚 = 60,
        配送失败餐厅出餐问题 = 61,
        配送失败商户中断配送 = 62,
        配送失败用户不接电话 = 63,
        配送失败用户退单 = 64,
        配送失败用户地址错误 = 65,
        配送失败超出服务范围 = 66,
        配送失败快递员标记异常 = 67,
        配送失败系统自动标记异常 = 68,
        配送失败其他异常 = 69,
        配送超时系统标记异常 = 70,
        商家自行配送 = 71,
        商家不再配送 = 72,
        只支持在线订单 = 73,
        超出服务范围 = 74,
        请求配送过晚无法呼叫 = 75,
        系统异常 = 76,
        店铺营业状态 = 91,
        店铺有效性 = 92
    }

    /// <summary>
    /// 申请受理状态
    /// </summary>
    public enum EnumApplication
    {
        等待受理 = 0,
        正在受理 = 1,
        已受理 = 2,
        申请成功 = 3
    }

    /// <summary>
    /// 功能类型
    /// </summary>
    public enum EnumFuncType
    {
        后台菜单 = 0,
        菜单按钮 = 1,
        前台收银 = 2,
        系统管理二级菜单 = 3,
        弹窗字段 = 4,
        二三级菜单 = 5,
        前台收银功能按钮 = 6
    }

    /// <summary>
    /// 会员充值类型
    /// </summary>
    public enum EnumMemberRechargeType
    {
        充值 = 0,
        充次 = 1
    }
    /// <summary>
    /// 菜谱使用状态
    /// </summary>
    public enum EnumCookBookUsingStateModel
    {
    }
    /// <summary>
    /// 口味关联类型
    /// </summary>
    public enum EnumTasteRelationTypeModel
    {
    }
    /// <summary>
    /// 外卖平台类型
    /// </summary>
    public enum EnumTakeOutFoodType
    {
    }
    /// <summary>
    /// 挂单支付方式
    /// </summary>
    public enum EnumWithOrderPaymentType
    {
    }
    /// <summary>
    /// 排序方式
    /// </summary>
    public enum OrderModeModel
    {
    }
    /// <summary>
    /// 查询类型
    /// </summary>
    public enum QueryTypeModel
    {
    }
}
