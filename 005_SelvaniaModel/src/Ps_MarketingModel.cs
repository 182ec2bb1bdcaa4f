namespace Selvania.Model
{
    /// <summary>
    /// 市场营销操作Model
    /// </summary>
    public class Ps_MarketingModel
    {
        /// <summary>
        /// 短信营销
        /// </summary>
        public bool SMSMarketing { get; set; }
        /// <summary>
        /// 营销发送短信
        /// </summary>
        public bool MarkSendMessage { get; set; }
        /// <summary>
        /// 营销短信内容详情
        /// </summary>
        public bool MarketingDetails { get; set; }
        /// <summary>
        /// 短信营销历史记录信息
        /// </summary>
        public bool HistoricalInfo { get; set; }
        /// <summary>
        /// 短信历史记录详情
        /// </summary>
        public bool Historicaldetails { get; set; }
        /// <summary>
        /// 短信设置
        /// </summary>
        public bool SMSConfiguration { get; set; }
        /// <summary>
        /// 短信设置模板配置
        /// </summary>
        public bool SMSTemplate { get; set; }
        /// <summary>
        /// 微信会员卡
        /// </summary>
        public bool WeixinMemberCard { get; set; }
        /// <summary>
        /// 会员卡设置
        /// </summary>
        public bool SetMembershipCard { get; set; }
        /// <summary>
        /// 绑定会员卡
        /// </summary>
        public bool BindMembershipCard { get; set; }
        /// <summary>
        /// 移动商城
        /// </summary>
        public bool MobileStore { get; set; }
        /// <summary>
        /// 移动商城店铺信息修改
        /// </summary>
        public bool EditMobileStoreInfo { get; set; }
        /// <summary>
        /// 商品展示
        /// </summary>
        public bool ShowProductWeb { get; set; }
        /// <summary>
        /// 商品添加
        /// </summary>
        public bool AddShopProduct { get; set; }
        /// <summary>
        /// 商品编辑
        /// </summary>
        public bool EditShopProductInfo { get; set; }
        /// <summary>
        /// 移除商品
        /// </summary>
        public bool RemovedShopProduct { get; set; }
        /// <summary>
        /// 推荐商品设置
        /// </summary>
        public bool RecommendProduct { get; set; }
        /// <summary>
        /// 移动商城启用设置
        /// </summary>
        public bool SetMobileStore { get; set; }
    }
}
