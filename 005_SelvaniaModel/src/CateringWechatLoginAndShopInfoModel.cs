using System;

namespace Selvania.Model
{
    /// <summary>
    /// 微信扫码商户二维码，获取的信息
    /// </summary>
    public class CateringWechatLoginAndShopInfoModel
    {
        /// <summary>
        /// 微信用户的基本信息
        /// </summary>
        public ShopUserModel WechatUserInfoModel { get; set; }
        /// <summary>
        /// 店铺信息
        /// </summary>
        public sv_userinfo ShopInfo { get; set; }
        /// <summary>
        /// 查询这个微信用户是否是会员
        /// </summary>
        public MemberRegisterModel MemberInfo { get; set; }
        /// <summary>
        /// 桌位信息
        /// </summary>
        public CateringTableModel TableInfo { get; set; }
        /// <summary>
        /// 获取微信支付需要的参数
        /// </summary>
        public Merchants_cfModel WechatPayParameter { get; set; }
        /// <summary>
        /// 扫描二维码产生的参数
        /// </summary>
        public ScanQRCodeParameterModel ScanQRCodeParameter { get; set; }
    }
    /// <summary>
    /// 扫描二维码产生的历史记录参数
    /// </summary>
    public class ScanQRCodeParameterModel
    {
        /// <summary>
        /// 公众账号ID
        /// </summary>
        public string appid {get;set;}
        /// <summary>
        /// 时间戳
        /// </summary>
        public Int64 timestamp {get;set;}
        /// <summary>
        /// 签名随机串
        /// </summary> 
        public string nonce_str {get;set;}
        /// <summary>
        ///  签名
        /// </summary>
        public string signature {get;set;}
    }
}
