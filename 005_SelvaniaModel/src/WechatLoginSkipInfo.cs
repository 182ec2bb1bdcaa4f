/*
 * Data for a WeChat login redirect: target URL, user id and merchant payment parameters.
 */
namespace Selvania.Model
{
   public class  WechatLoginSkipInfo
    {
       public string SkipUrl { get; set; }
       public string UserId { get; set; }
    /// <summary>
        /// 会员支付参数实体
        /// </summary>
        public Merchants_cfModel merchants_cfModel { get; set; }
    }
}
