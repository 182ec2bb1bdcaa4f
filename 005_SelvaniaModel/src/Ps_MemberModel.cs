namespace Selvania.Model
{
    /// <summary>
    /// 会员管理操作Model
    /// </summary>
    public class Ps_MemberModel
    {
        /// <summary>
        /// 添加会员
        /// </summary>
        public bool AddMember { get; set; }
        /// <summary>
        /// 会员列表
        /// </summary>
        public bool MemberList { get; set; }
        /// <summary>
        /// 修改会员
        /// </summary>
        public bool UpdateMember { get; set; }
        /// <summary>
        ///  删除会员
        /// </summary>
        public bool DeleteMember { get; set; }
        /// <summary>
        /// 会员导入
        /// </summary>
        public bool ImportMember { get; set; }
        /// <summary>
        /// 导出会员
        /// </summary>
        public bool ExportMember { get; set; }
        /// <summary>
        /// 红包
        /// </summary>
        public bool MobilePacket { get; set; }
        /// <summary>
        /// 会员标签
        /// </summary>
        public bool LabelMember { get; set; }
        /// <summary>
        /// 会员发送短信
        /// </summary>
        public bool SendMessage { get; set; }
        /// <summary>
        /// 会员优惠券
        /// </summary>
        public bool Coupon { get; set; }
        /// <summary>
        /// 冲储值|冲次卡
        /// </summary>
        public bool RechargeOrshipCard { get; set; }
        /// <summary>
        /// 会员报表
        /// </summary>
        public bool MemberReport { get; set; }
        /// <summary>
        /// 会员充值
        /// </summary>
        public bool MemberRecharge { get; set; }
        /// <summary>
        /// 会员卡种设置
        /// </summary>
        public bool MembershipCard { get; set; }
        /// <summary>
        /// 设置会员密码
        /// </summary>
        public bool SetPassword { get; set; }
        /// <summary>
        /// 重置会员密码
        /// </summary>
        public bool ResetPassword { get; set; }
        /// <summary>
        /// 会员登记
        /// </summary>
        public bool MemberRegistration { get; set; }
        /// <summary>
        /// 新会员登记
        /// </summary>
        public bool NewMemberRegistration { get; set; }
        /// <summary>
        /// 会员信息修改
        /// </summary>
        public bool MemberInfoUpdate { get; set; }
        /// <summary>
        /// 查看列表
        /// </summary>
        public bool ViewList { get; set; }
        /// <summary>
        /// 删除会员
        /// </summary>
        public bool DeleteMembers { get; set; }
        /// <summary>
        /// 修改密码
        /// </summary>
        public bool UpdateMemberPwd { get; set; }
        /// <summary>
        /// 会员换卡
        /// </summary>
        public bool ChangingTheCard { get; set; }
        /// <summary>
        /// 会员锁定
        /// </summary>
        public bool Locking { get; set; }
        /// <summary>
        /// 延长有效期
        /// </summary>
        public bool ExtendTheValidity { get; set; }
        /// <summary>
        /// 推荐列表
        /// </summary>
        public bool RecommendedList { get; set; }
        /// <summary>
        /// 金额异动
        /// </summary>
        public bool AmountChange { get; set; }
        /// <summary>
        /// 积分清零
        /// </summary>
        public bool IntegralZero { get; set; }
        /// <summary>
        /// 积分调整功能
        /// </summary>
        public bool AddIntegra { get; set; }
        /// <summary>
        /// 积分礼品添加权限
        /// </summary>
        public bool AddGift { get; set; }
        /// <summary>
        /// 积分礼品修改权限
        /// </summary>
        public bool UpdateGift { get; set; }
        /// <summary>
        /// 积分礼品删除权限
        /// </summary>
        public bool DeleteGift { get; set; }
        /// <summary>
        /// 积分礼品兑换权限
        /// </summary>
        public bool ExchangeGift { get; set; }
        /// <summary>
        /// 积分兑换记录
        /// </summary>
        public bool Record { get; set; }
        /// <summary>
        /// 礼品列表
        /// </summary>
        public bool GiftList { get; set; }
        /// <summary>
        /// 账户充值资金信息
        /// </summary>
        public bool AccountRecharge { get; set; }
        /// <summary>
        /// 会员卡管理
        /// </summary>
        public bool MembershipManagement { get; set; }
        /// <summary>
        /// 添加会员卡
        /// </summary>
        public bool AddMembership { get; set; }
        /// <summary>
        /// 删除会员卡
        /// </summary>
        public bool DeleteMembership { get; set; }
    }
}
