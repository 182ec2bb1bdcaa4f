/*
 * Pairs an int SMS category id with its display name.
 */
namespace Selvania.Model
{
    public class sms_category
    {
        public int sms_category_id { get; set; }
        public string sms_category_name { get; set; }
    }
}
