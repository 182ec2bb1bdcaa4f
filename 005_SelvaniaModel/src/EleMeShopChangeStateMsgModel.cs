namespace Selvania.Model
{
    /// <summary>
    /// Shop status push. The old and new statuses are both given, so a handler can compare them to
    /// tell a recovery from a new restriction.
    /// </summary>
    public class EleMeShopChangeStateMsgModel
    {
        /// <summary>
        /// 饿了么商家ID
        /// </summary>
        public long shopId { get; set; }
        /// <summary>
        /// 饿了么商家旧状态
        /// </summary>
        public EleMeShopStatusChangeModel oldStatus { get; set; }
        /// <summary>
        /// 饿了么商家新状态
        /// </summary>
        public EleMeShopStatusChangeModel newStatus { get; set; }
        /// <summary>
        /// 饿了么操作者
        /// </summary>
        public EleMeShopOperatorInfoModel @operator { get; set; }
        /// <summary>
        /// 饿了么修改时间
        /// </summary>
        public long time { get; set; }
    }
    /// <summary>
    /// 饿了么商家状态变化
    /// </summary>
    public class EleMeShopStatusChangeModel
    {
        /// <summary>
        /// 餐厅营业状态
        /// FULL_FORCE:餐厅爆单
        /// OUT_OF_RANGE :超出配送范围	  不接配送单
        /// BUSY:餐厅繁忙	不接配送单
        /// THIRD_LOGISTICS_BUSY:配送压力大	 不接配送单
        /// LOGISTICS_NO_PICK:配送员不去取餐	不接配送单
        /// THIRD_LOGISTICS_OFFLINE :配送员离线	不接配送单
        /// OVER_AVERAGE_REFUND_RATIO:退单率过高
        /// SELF_ADJUST :手动调整	
        /// NONE :没有繁忙状态	该消息不会出现  用来表示恢复正常状态
        /// </summary>
        public string busy_level { get; set; }
        /// <summary>
        /// 餐厅可用状态
        /// SHOP_DEACTIVATED_BY_FOOD_CENTER:关联商品被中心禁售（关联菜品丢失或者关联菜品价格调整，比如原价9.9元，设置餐销价9.9元）	不能接单
        /// POI_DISABLED_BY_OFFENDS	:被系统停用	不能接单
        /// INVALID_OR_MISS_SHOP_SERVICE:无商户服务	不能接单
        /// INVALID_PRINTER:打印机类型	不能接单
        /// SHOP_INTENTION_STATUS_NEW_APPLY_UNHANDLE :新入驻未处理 不能接单
        /// SHOP_INTENTION_STATUS_REJECT :意向拒绝 不能接单
        /// SHOP_INTENTION_STATUS_INIT_OR_NEGOTIATION :重点跟进,协商中	不能接单
        /// SHOP_INTENTION_STATUS_WAITING_SIGN :待签约	不能接单
        /// VALID 表示用来表示恢复正常状态	
        /// SHOP_DEACTIVATED_BY_BD	:运营设置停用	不能接单
        /// SHOP_DEACTIVATED_BY_OPERATE	:运营删号	不能接单
        /// POI_DISABLED_BY_COOPERATION_SUSPENSION	:暂停合作 不能接单
        /// SHOP_DEACTIVATED_BY_COOPERATION	:商户退店	不能接单
        /// INVALID_SHOP_SERVICE_INFO :缺少门店服务信息	无 不能接单
        /// SHOP_INTENTION_STATUS_FOOD_IS_BANNED :食品安全风控失败	不能接单
        /// SHOP_INTENTION_STATUS_QUALIFICATION_IS_INVALID	:掉资质状态失效	不能接单
        /// SHOP_INTENTION_STATUS_PRINT_FAILED	:开通失败	不能接单
        /// POI_DISABLED_BY_ORDER_INCREMENT_NOT_DONE	:签约转化不达标	不能接单
        /// SHOP_INACTIVE_BY_LIVE_SHOP_AUDIT_INVALID :直播间稽查不合格 不能接单
        /// </summary>
        public string is_valid { get; set; }
    }
    /// <summary>
    /// 饿了么操作者
    /// </summary>
    public class EleMeShopOperatorInfoModel
    {
        /// <summary>
        /// 操作人系统
        /// OPERATOR_SYSTEM：操作系统
        /// OPERATOR_SHOP：商户
        /// OPERATOR_BD：服务商
        /// OPERATOR_QY：企业报名系统
        /// OPERATOR_GW：官网
        /// OPERATOR_EGAOS：e代管系统
        /// </summary>
        public string type { get; set; }
        /// <summary>
        /// 操作人ID
        ///type为 OPERATOR_SYSTEM 时，为空
        ///type为 OPERATOR_SHOP 时，为商户ID
        ///type为 OPERATOR_BD 时，为BD ID
        ///type为 OPERATOR_QY 时，为企业报名系统ID
        ///type为 OPERATOR_GW 时，为官网ID
        ///type为 OPERATOR_EGAOS 时，为EgaOS ID
        /// </summary>
        public int id { get; set; }
    }
}
