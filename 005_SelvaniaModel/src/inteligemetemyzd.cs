/*
 * Collects one statistics snapshot: revenue and order totals, amounts split by payment type,
 * recharge, refund and discount figures, profit, display row limits and several lists for charts.
 * Almost every member is a plain property filled by other code; only deposit and kmoneysum compute
 * anything, summing other properties on each read. The initialized fields refundRecord, pCAModel
 * and ProList start as empty collections, while List properties such as live and
 * TopUpCustormPayment stay null until assigned.
 */
using System.Collections.Generic;

namespace Selvania.Model
{
   public class inteligemetemyzd
    {
        //折线图
        public decimal GeneralIncome { get; set; }//营收总额
        public decimal OrderNumber { get; set; }//总订单数
        //充值金额分析
        public decimal sxreceivable { get; set; }//现金  
        public decimal swreceivable { get; set; }//微信
        public decimal syreceivable { get; set; }//银联
        public decimal szreceivable { get; set; }//支付宝
        public decimal swjzreceivable { get; set; }//微信记账
        public decimal szjzreceivable { get; set; }//支付宝记账
        public decimal smreceivable { get; set; }//其他
        public decimal skreceivable { get; set; }//折扣
        public decimal ssreceivable { get; set; }//赠送
        public decimal zjzreceivable { get; set; }//记账
        public decimal wjzreceivable { get; set; }//挂账
        public decimal xreceivable { get; set; }//现金
        public decimal creceivable { get; set; }//其他
        public decimal wreceivable { get; set; }//微信
        public decimal yreceivable { get; set; }//银联
        public decimal zreceivable { get; set; }//支付宝
        public decimal mreceivable { get; set; }//余额
        public decimal kreceivable { get; set; }//折扣
        public decimal sreceivable { get; set; }//赠送
        public decimal sszreceivable { get; set; }//积分
        //会员充值释放 
        public List<CustormPaymentData> FreeSalesCustormPayment { get; set; }//2016-02-17——，赠送会员充值释放
        public List<CustormPaymentData> MemberSalesCustormPayment { get; set; }
        public decimal hy_receivable { get; set; }
        public List<CustormPaymentData> BulkguestRefund_list { get; set; }//批量会员充值退款
        public decimal bulkguestrefund_Total { get; set; }
        public List<CustormPaymentData> Memberfund { get; set; }//2016-02-17——，会员充值退款
        public decimal memberrefund_Total { get; set; }
        //充值金额释放  
        public decimal xmoney { get; set; }//现金
        public decimal wmoney { get; set; }//微信
        public decimal wxjzmoney { get; set; }//微信记账
        public decimal ymoney { get; set; }//银联
        public decimal zmoney { get; set; }//支付宝
        public decimal zjzmoney { get; set; }//支付宝记账
        public List<CustormPaymentData> TopUpCustormPayment { get; set; }//现金，微信，微信记账，支付宝，支付宝记账，银联，其他
        //减少余额
        public decimal viptotal { get; set; }//会员减少总数
        //会员充值统计
        public decimal qxmoney { get; set; }//现金
        public decimal qwxmoney { get; set; }//微信
        public decimal qwxjzmoney { get; set; }//微信记账
        public decimal qymoney { get; set; }//银联
        public decimal qzmoney { get; set; }//支付宝
        public decimal qzjzmoney { get; set; }//支付宝记账
        public List<CustormPaymentData> ChargeCustormPayment { get; set; }//现金，微信，微信记账，支付宝，支付宝记账，银联------会员充值统计
        public decimal qtotal { get; set; }//总计
        //充值次数分析
        public List<global::Model.memberrechargerecordTimesCount> memberrechargerecordList { get; set; }//根据区间段统计次数
        //会员卡使用次数统计
        public int individual { get; set; }//查詢員工的會員卡使用數量
        public int userindividual { get; set; }//查詢自己的會員卡使用數量
        public decimal memberrefund { get; set; }//會員充值退款
        public decimal memberStoredvalue { get; set; }//会员充值金额统计 (客户付出)
        public decimal sxreceivablebalance { get; set; }//分次付款  
        public decimal xk_receivable { get; set; }//现金payment，没有参加分次付款
        /// <summary>
        /// Computed on each read as xmoney + wmoney + ymoney + zmoney + qxmoney + qwxmoney +
        /// qymoney + qzmoney. The four jz amounts (wxjzmoney, zjzmoney, qwxjzmoney, qzjzmoney) are
        /// left out. For example, xmoney 100, wmoney 50, qxmoney 30 and the rest 0 give 180. The
        /// setter discards its value.
        /// </summary>
        public decimal deposit { //员工付出总计
            //接款金额统计
            get
            {
                return xmoney + wmoney + ymoney + zmoney + qxmoney + qwxmoney+qymoney+qzmoney;
            }
            set
            { }
        }
        //分次付款客户账户统计
        public decimal cashPay1 { get; set; }//现金数额
        public decimal cashPay2 { get; set; }
        public decimal memberPay1 { get; set; }//余额数额
        public decimal memberPay2 { get; set; }
        public decimal wechatPay1 { get; set; }//微信数额
        public decimal wechatPay2 { get; set; }
        public decimal aliPay1 { get; set; }//支付宝数额
        public decimal aliPay2 { get; set; }
        public decimal bankPay1 { get; set; }//银行数额
        public decimal bankPay2 { get; set; }
        /// <summary>
        /// Computed on each read as kxmoney + kwmoney + kymoney + kzmoney, so 10 + 5 + 0 + 2 gives
        /// 17. The setter ignores assignments, so the value always tracks those four.
        /// </summary>
        public decimal kmoneysum//折扣 总
        {
            get
            {
                return kxmoney + kwmoney + kymoney + kzmoney;
            }
            set
            { }
        }
        //折扣金额
        public decimal kxmoney { get; set; }//现金
        public decimal kwmoney { get; set; }//微信
        public decimal kymoney { get; set; }//银联
        public decimal kzmoney { get; set; }//支付宝

        public string startTime { get; set; }//雷达分析开始时间
        public string endTime { get; set; }//雷达分析结束时间
        public int recharge_money_showrows { get; set; }//当日充值排行前20条
        public int recharge_time_showrows { get; set; }//当日充值排行前20条
        public int nonmember_expense_showrows { get; set; }//当日散客消费总排行前20条
        public int member_expense_showrows { get; set; }//当日会员消费总排行前20条
        public decimal ase_expenditure_money { get; set; }//支出项目总计  
        public decimal sv_coupon_amount { get; set; }//卡券金额
        public decimal profit { get; set; }//当日利润
        public decimal profitrate { get; set; }//当日利润率

        public decimal order_aintegral { get; set; }// 总扣除积分总计
        public decimal free_amount { get; set; }//总抹零总计
        public decimal discount_amount { get; set; }//会员总折扣总计
        public decimal round_amount { get; set; }//抹零总计
        public decimal presenter_amount { get; set; }//员工赠送总计

        public decimal jici { get; set; }//开台次数
        public decimal getFoodMoney { get; set; }
        /// <summary>
        /// A non-generic Hashtable, so keys and values are typed object and need casts when read.
        /// </summary>
        public System.Collections.Hashtable refundRecord = new System.Collections.Hashtable();//会员退款统计
        /// <summary>
        /// Created empty at construction, so callers can Add without first assigning a list.
        /// </summary>
        public List<ProductCategoryAnalysisModel> pCAModel = new List<ProductCategoryAnalysisModel>();//产品类型分析
        public List<Livemodel> live { get; set; }//直播统计
        /// <summary>
        /// Like pCAModel, this starts as an empty list, here of intelligUser.
        /// </summary>
        public List<intelligUser> ProList = new List<intelligUser>();//当日订单总计 产品统计
    }
    /// <summary>
    /// A name and count pair, used as the element type of live.
    /// </summary>
    public class Livemodel
    {
        public string name { get; set; }
        public int count { get; set; }
    }
    /// <summary>
    /// A payment-method and amount pair, used as the element type of each CustormPaymentData list
    /// above.
    /// </summary>
    public class CustormPaymentData
    {
        public string Payment { get; set; }
        public decimal Amount { get; set; }
    }
    /// <summary>
    /// Extends sv_membercardrecharge with a card number, a member name, a bool flag and an employee
    /// name.
    /// </summary>
    public class inteligemeteringlog : sv_membercardrecharge
    {
        public string sv_mr_cardno { get; set; }
        public string sv_mr_name { get; set; }
        public bool sv_mcr_sate { get; set; }
        public string sv_employee_name { get; set; }
    }
}
