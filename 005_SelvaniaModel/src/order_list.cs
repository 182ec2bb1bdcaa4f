using System;
using System.Collections.Generic;
namespace Selvania.Model
{
    /// <summary>
    /// 订单表实体类
    /// </summary>
    public class order_list : order_product
    {
        /// <summary>
        /// The empty constructor leaves both product lists null.
        /// </summary>
        public order_list()
        { }
        #region Model
        /// <summary>
        /// This backs ProductList only. prlist is separate storage.
        /// </summary>
        private List<order_product> productList;
        /// <summary>
        /// new_add is a plain flag that defaults to false.
        /// </summary>
        public bool new_add
        { get; set; }

        /// <summary>
        /// 送货方式 0配送  1自提
        /// </summary>		
        public int sv_shipping_methods { get; set; }

        /// <summary>
        /// 不清除桌位
        /// </summary>		
        public bool NotClearTable { get; set; }

        /// <summary>
        /// 加菜引用
        /// </summary>
        public int sv_without_list_id_offied { get; set; }

        /// <summary>
        /// 菜单订单
        /// </summary>
        public List<order_product> ProductList
        { get { return productList; } set { productList = value; } }
        /// <summary>
        /// 订单id
        /// </summary>
        public string order_id
        { get; set; }
        /// <summary>
        /// 会员当前积分值(订单完成后才会扣除)
        /// </summary>
        public int integral
        { get; set; }
        /// <summary>
        /// 订单流水号
        /// </summary>
        public string order_running_id
        { get; set; }
        /// <summary>
        /// 是否反结算（提早付款给厨房打印 厨房出完菜后进入没有付款的订单中（反结算））
        /// </summary>
        public bool IsAntiSettlement
        { get; set; }
        /// <summary>
        /// 每天生成的订单流水号 （加1007）
        /// </summary>
        public string everyday_serialnumber { get; set; }

        /// <summary>
        ///     会员等级分组启用开关
        /// </summary>
        public bool MembershipGradeGroupingIsON { get; set; }

        /// <summary>
        /// 当会员积分从高级降级低级中的降级实体（true降级 false 为无效字段）
        /// </summary>
        public bool rankDemotion { get; set; }

        /// <summary>
        /// 有效积分开关（0关闭 1开启）
        /// </summary>
        public bool availableIntegralSwitch { get; set; }

        /// <summary>
        /// 积分升级
        /// </summary>
        public bool rankPromotionIsON { get; set; }

        /// <summary>
        /// 下单日期
        /// </summary>
        public DateTime order_datetime
        { get; set; }
        /// <summary>
        /// 实收现金
        /// </summary>
        public decimal order_receivable
        { get; set; }
        //应收现金
        public decimal order_receivabley
        { get; set; }
        /// <summary>
        /// 付款方式1
        /// </summary>
        public string order_payment
        { get; set; }


        /// <summary>
        /// 实收现金
        /// </summary>
        public decimal order_money
        { get; set; }
        /// <summary>
        /// 付款方式2
        /// </summary>
        public string order_payment2
        { get; set; }

        /// <summary>
        /// 实收现金
        /// </summary>
        public decimal order_money2
        { get; set; }
        /// <summary>
        /// 找零
        /// </summary>
        public decimal order_change
        { get; set; }
        /// <summary>
        /// 新增积分
        /// </summary>
        public int order_integral
        { get; set; }
        /// <summary>
        /// 消费积分
        /// </summary>
        public int order_aintegral
        { get; set; }
        /// <summary>
        /// 会员编号
        /// </summary>
        public string user_cardno
        { get; set; }
        /// <summary>
        /// 操作人用户编号
        /// </summary>
        public string order_operator
        { get; set; }
        /// <summary>
        /// prlist is a second product list, independent of ProductList, and assigning one does not
        /// change the other.
        /// </summary>
        public List<order_product> prlist
        { get; set; }

        /// <summary>
        /// 折扣 （0--100）
        /// </summary>
        public decimal order_discount
        { get; set; }
        /// <summary>
        /// 重新计算后折扣
        /// </summary>
        public decimal order_discount_new
        { get; set; }
        /// <summary>
        /// 状态
        /// </summary>
        public int order_state
        { get; set; }
        /// <summary>
        /// 订单编号
        /// </summary>
        public string order_number
        { get; set; }

        /// <summary>
        /// type is free text and has no fixed set of values here.
        /// </summary>
        public string type { get; set; }

        /// <summary>
        /// 单号
        /// </summary>
        public string authcode { get; set; }

        /// <summary>
        /// 店铺Id
        /// </summary>
        public int sv_shop_user_id { get; set; }

        /// <summary>
        /// 付款方式实收
        /// </summary>
        public decimal payMoney { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string sv_remarks { get; set; }
        /// <summary>
        /// 挂账
        /// </summary>
        public bool sv_isthepen { get; set; }
        /// <summary>
        /// 经销商
        /// </summary>
        public string sv_mr_name { get; set; }
        /// <summary>
        /// 表示是否送商品
        /// </summary>
        public int givingtype { get; set; }
        /// <summary>
        /// 如果送商品则表示什么时候可以领取
        /// </summary>
        public int deserved { get; set; }

        /// <summary>
        /// 推荐人id
        /// </summary>
        public string sv_recommended_peopleid { get; set; }
        /// <summary>
        /// 零钱变化
        /// </summary>
        public decimal free_change { get; set; }
        /// <summary>
        /// 会员折扣金额       
        /// </summary>
        public decimal sv_member_discount { get; set; }

        /// <summary>
        /// 会员实收金额       
        /// </summary>
        public decimal sv_member_total_money { get; set; }

        /// <summary>
        /// 订单总金额       
        /// </summary>
        public decimal sv_order_total_money { get; set; }

        /// <summary>
        /// 商品总数量       
        /// </summary>
        public decimal sv_product_num { get; set; }

        /// <summary>
        /// 支付宝、微信、银联找零
        /// </summary>
        public decimal sv_give_change { get; set; }

        /// <summary>
        /// 桌位Id
        /// </summary>
        public int sv_table_id { get; set; }

        /// <summary>
        /// 默认为第一张桌子（多桌合并消费信息）
        /// </summary>
        public string sv_catering_grade { get; set; }

        /// <summary>
        /// 优惠劵金额,取值参考 sv_coupon.coupon_price
        /// </summary>
        public decimal sv_coupon_amount { get; set; }

        /// <summary>
        /// 优惠劵,打折,取值参考 sv_coupon.discount
        /// </summary>
        public decimal sv_coupon_discount { get; set; }

        /// <summary>
        /// 下单人数，对应sv_table_extend 的人数
        /// </summary>
        public int sv_person_num { get; set; }

        /// <summary>
        /// 利润
        /// </summary>
        public decimal sv_o_profitamount { get; set; }

        /// <summary>
        /// 堂吃//会员充值编号（该字段用在收银员交班中的会员充值记录查询）
        /// </summary>
        public int sv_record_id { get; set; }

        /// <summary>
        /// 订单来源 （0扫码点餐 1微信点餐 2美团外卖 3饿了么外卖 4线上商城 5下单盘机（平板，一体机，老K）,6饭店前台加菜,7苹果机消费 8微信会员充值 ）
        /// </summary>
        public int sv_order_source { get; set; }

        #region 调用菜

        /// <summary>
        /// 收货人地址(序列化0)
        /// </summary>
        public string recipient_address { get; set; }

        /// <summary>
        /// 收货人姓名(序列化0)
        /// </summary>
        public string recipient_name { get; set; }
        /// <summary>
        /// 收货人电话(序列化0)
        /// </summary>
        public string recipient_phone { get; set; }
        /// <summary>
        /// 配送费
        /// </summary>
        public decimal shipping_fee { get; set; }
        /// <summary>
        /// 订单类型（0.堂吃 3.外带 4.外卖） 时经菜用到
        /// </summary>
        public int sv_order_type { get; set; }
        #endregion

        #endregion
    }

    /// <summary>
    /// 查询订单信息
    /// </summary>
    public class QueryCashierOrderInfoModel : CommonQueryModel
    {
        /// <summary>
        /// 查询类型
        /// </summary>
        public EnumQueryCashierType QueryType { get; set; }
        /// <summary>
        /// 订单Id
        /// </summary>
        public long order_id { set; get; }
    }
    /// <summary>
    /// OrderListTotal is long and set separately, so it can differ from OrderList.Count.
    /// </summary>
    public class QueryCashierOrderResultInfoModel
    {
        /// <summary>
        /// 订单列表
        /// </summary>
        public List<order_list> OrderList { set; get; }
        /// <summary>
        /// 订单数量
        /// </summary>
        public long OrderListTotal { set; get; }
        /// <summary>
        /// 订单详情
        /// </summary>
        public List<order_product> OrderProductList { set; get; }
    }
}
