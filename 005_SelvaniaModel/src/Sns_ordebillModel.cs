/*
 * Plain data holder with no logic: one integer and seven string properties.
 */
namespace Selvania.Model
{
    public class Sns_ordebillModel
    {
        public int sns_ordebill { get; set; }
        /// <summary>
        /// Shares its name with the order-number field of Sns_orderModel.
        /// </summary>
        public string sms_ordenum { get; set; }
        public string sns_ordebill_title { get; set; }
        public string sns_ordebill_txt { get; set; }
        public string sns_ordebill_name { get; set; }
        public string sns_ordebill_moble { get; set; }
        public string sns_ordebill_code { get; set; }
        public string sns_ordebill_address { get; set; }
    }
}
