/*
 * Receives a scan-to-pay order response as flat string properties, including amounts, codes and a
 * signature value. Numeric fields such as amount and total_amount stay as text, so any arithmetic
 * or comparison needs an explicit parse.
 */
namespace Selvania.Model
{
    public class SPScanOrderResModel
    {
        public string remark { get; set; }
        public string total_amount { get; set; }
        public string goodsTag { get; set; }
        public string returnCode { get; set; }
        public string result { get; set; }
        public string payCode { get; set; }
        public string logNo { get; set; }
        public string tradeNo { get; set; }
        public string selOrderNo { get; set; }
        public string subject { get; set; }
        public string mercId { get; set; }
        public string signValue { get; set; }
        public string sysTime { get; set; }
        public string message { get; set; }
        public string amount { get; set; }
        public string orderNo { get; set; }
        public string attach { get; set; }
    }
}
