using System;
//会员充值记录
namespace Selvania.Model {
    /// <summary>
    /// One balance change per row. sv_mrr_type says whether it is a member top-up or one of the
    /// store's own service purchases.
    /// </summary>
    public class sv_memberrechargerecord {
        /// <summary>
        /// Payment authorization code kept with the record.
        /// </summary>
        public string authcode { get; set; }
        /// <summary>
        /// Upload flag. The same field name appears on the registration and config-detail models
        /// that go through the same upload path.
        /// </summary>
        public int sv_upload { get; set; }
        /// <summary>
        /// 充值单号
        /// </summary>
        public int recharge_id { get; set; }
        /// <summary>
        /// 充值日期
        /// </summary>
        public DateTime sv_mrr_date { get; set; }
        /// <summary>
        /// 充值方式
        /// </summary>
        public string sv_mrr_payment { get; set; }
        /// <summary>
        /// 充值前金额
        /// </summary>
        public decimal sv_mrr_amountbefore { get; set; }
        /// <summary>
        /// 充值后金额
        /// </summary>
        public decimal sv_mrr_amountafter { get; set; }
        /// <summary>
        /// 操作员
        /// </summary>
        public string sv_mrr_operator { get; set; }
        /// <summary>
        /// 会员编号
        /// </summary>
        public string member_id { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string sv_mrr_desc { get; set; }
        /// <summary>
        /// 赠送金额
        /// </summary>
        public decimal sv_mrr_present { get; set; }
        /// <summary>
        /// 充值类型
        /// <para>0为会员充值，1为余额退回现金，2为转账转出现金，3为转账转入余额，4为存入现金，5为售后退款，6为提现，9为充年费，10为开分店，11为加分店，12为购买服务金币，13为续费分店，14为自动充年费，15为单次购买服务功能(金币)，16为购买加盟较田套餐，17为续加盟较田，18为购买体温管理套餐，19为续体温管理，20为自动充年费（管家婆服务），21为购买外卖较田套餐，22为续外卖较田，23为在线下单（微站），24每天充年费,25为推荐人充值，26为人事管理，27为购买超级管家金币，28购买聚合支付，29续聚合支付</para>
        /// </summary>
        public int sv_mrr_type { get; set; }
        /// <summary>
        /// 会员帐户余额
        /// </summary>
        public decimal sv_mrr_money { get; set; }
        /// <summary>
        /// 充值状态
        /// <para>0为未付款，1为已付款</para>
        /// </summary>
        public bool sv_mrr_state { get; set; }
        /// <summary>
        /// 是否发送成功 
        /// </summary>
        public bool issendmes { get; set; }
        /// <summary>
        /// Store the record belongs to. member_id is only meaningful within this store.
        /// </summary>
        public string user_id { get; set; }
        /// <summary>
        /// Matches the field of the same name on sv_memberpointrecord, so a top-up and its point
        /// change can carry the same staff name.
        /// </summary>
        public string memberuserName { get; set; }
        /// <summary>
        /// 消费人姓名
        /// </summary>
        public string consumeusername { get; set; }
        /// <summary>
        /// 消费ID
        /// </summary>
        public string consumeuserid { get; set; }
        //提成员工id
        public string sv_commissionemployes { get; set; }
        /// <summary>
        /// 送充类型
        /// </summary>
        public int sv_user_givingtype { get; set; }
        /// <summary>
        /// 按比例设置值
        /// </summary>
        public int sv_detali_proportionalue { get; set; }
        /// <summary>
        /// 赠送倍数
        /// </summary>
        public int sv_detail_value { get; set; }
        /// <summary>
        /// Referrer id copied from the member's sv_recommended_peopleid when the top-up is
        /// recorded.
        /// </summary>
        public string sv_recommended_peopleid { get; set; }
    }
}
