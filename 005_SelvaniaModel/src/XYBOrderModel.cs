namespace Selvania.Model
{
    /// <summary>
    /// Request and response body for XYB trades. Pay and refund share this one shape, and unused
    /// fields stay null.
    /// </summary>
    public class XYBOrderModel
    {
        //退款
        public string origOrderNo { get; set; }//原交易订单号
        public string refundTime { get; set; } //交易时间
        public string refundAmt { get; set; }  //退款金额
        public string tradeType { get; set; }  //交易类型
        public string tradeNo { get; set; }    //交易号
        //交易公共字段
        public string version { get; set; }//产品版本
        public string charset { get; set; }//字符集 GBK、UTF-8 可选 如果值为UTF-8，签名验签使用的
        public string merCode { get; set; }//商户编号
        public string subMerCode { get; set; }//二级商户号
        public string signMethod { get; set; }//签名方法
        public string signature { get; set; }//签名
        public string productCode { get; set; }//产品代码
        //交易信息
        public string orderNo { get; set; }//订单号
        /// <summary>
        /// For example, 12.50 sent in cents would be written as 000000001250.
        /// </summary>
        public string orderAmt { get; set; }//订单金额 处理为12位，不足12位，左边补零
        public string orderTime { get; set; }//订单时间  yyyyMMddHHmmss
        public string backNotifyUrl { get; set; }//异步调用URL
        public string orderExpire { get; set; }//订单超时时间  默认900000 ms
        public string orderDesc { get; set; }//订单描述  
        public string orderSource { get; set; }
        public string mobilePhone { get; set; }//手机号  手机订单时需上送
        //终端信息
        public string terminalType { get; set; }
        public string terminalNo { get; set; }//标识用户的终端信息  手机订单时需上送
        //卖家信息
        public string sellerIdType { get; set; }//卖家标示类型
        public string sellerId { get; set; }//卖家ID ，标示唯一卖家
        public string sellerName { get; set; }//卖家名称
        public string sellerPhoneNumber { get; set; }//卖家手机号
        //商品详情
        public string productList { get; set; }
        //买家信息
        public string buyerIdType { get; set; }//买家标示类型
        public string buyerId { get; set; }//买家ID，标示唯一买家
        public string buyerPhoneNumber { get; set; }//买家手机号
        //快捷支付卡信息，保留
        public string frontNotifyUrl { get; set; }//页面调用URL
        public string bankCardOwner { get; set; }//银行卡所属人姓名
        public string bankCardNo { get; set; }//银行卡号
        public string bankCardType { get; set; }//银行卡类型
        public string bankCardCvn2 { get; set; }//银行卡CVN
        public string bankCardExpire { get; set; }//银行卡有效期
        public string bankCardMobilePhone { get; set; }//银行卡预留手机号
        //扫码信息
        public string authCode { get; set; }
        //商编自定义参数信息
        public string merReserve { get; set; }//商户自定义保留域，交易通知会返回该数据域给上送的商户
        public string merReqData { get; set; }
        //返回信息
        public string respCode { get; set; }
        public string respDesc { get; set; }
        public string payType { get; set; }
    }
}
