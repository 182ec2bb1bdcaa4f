namespace Selvania.Model
{
    /// <summary>
    /// 微信关注送会员领取优惠九模板化方法参数
    /// </summary>
    public class WechatMemberTpIdModel
    {
        /// <summary>
        /// Access_Token公众号的全局唯一票据
        /// </summary>
        public string Access_Token { get; set; }
        /// <summary>
        /// Template_id 模板消息的id
        /// </summary>
        public string Template_id { get; set; }

        /// <summary>
        /// 微信用户openid值
        /// </summary>
        public string OpenId { get; set; }
        /// <summary>
        /// Url 模板跳	否	跳转地址
        /// </summary>
        public string Url { get; set; }
        /// <summary>
        /// 标题 
        /// </summary>
        public string Title { get; set; }
        /// <summary>
        /// 内容介绍：您于！！注册成为会员
        /// </summary>
        public string FirstParameter { get; set; }
        /// <summary>
        /// 奖品介绍：奖品名称
        /// </summary>
        public string SecondParameter { get; set; }
        /// <summary>
        /// 门店名称：
        /// </summary>
        public string FiveParameter { get; set; }

        /// <summary>
        /// 优优惠券名称
        /// </summary>
        public string FourthParameter { get; set; }

        /// <summary>
        /// 有效期限
        /// </summary>
        public string FifthParameter { get; set; }

        /// <summary>
        /// 备注说明
        /// </summary>
        public string Remarks { get; set; }
    }
}
