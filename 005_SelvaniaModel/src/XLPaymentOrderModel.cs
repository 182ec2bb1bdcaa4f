/*
 * Mirrors one payment-gateway order message as string properties. It covers protocol header
 * fields, merchant and terminal ids, the amount, the response code, channel details, the signature
 * and callback URLs. Fields for both directions sit together (backUrl and frontUrl beside respcd
 * and errorDetail), so a given message may fill only some of them.
 */
namespace Selvania.Model
{
    public class XLPaymentOrderModel
    {
        public string version { get; set; }
        public string signType { get; set; }
        public string charset { get; set; }
        public string orderNum { get; set; }
        public string txndir { get; set; }
        public string busicd { get; set; }
        public string respcd { get; set; }
        public string inscd { get; set; }
        public string chcd { get; set; }
        public string mchntid { get; set; }
        public string terminalid { get; set; }
        /// <summary>
        /// txamt is text, so amount arithmetic needs an explicit parse, and its formatting is left
        /// to the caller.
        /// </summary>
        public string txamt { get; set; }
        public string currency { get; set; }
        public string goodsList { get; set; }
        public string channelOrderNum { get; set; }
        public string consumerAccount { get; set; }
        public string consumerId { get; set; }
        public string errorDetail { get; set; }
        public string scanCodeId { get; set; }
        public string sign { get; set; }
        public string chcdDiscount { get; set; }
        public string merDiscount { get; set; }
        public string outOrderNum { get; set; }
        public string bankType { get; set; }
        public string transTime { get; set; }
        public string subject { get; set; }
        public string remark { get; set; }
        public string qrCode { get; set; }
        public string origOrderNum { get; set; }
        public string backUrl { get; set; }
        public string frontUrl { get; set; }
        public string attach { get; set; }
    }
}
