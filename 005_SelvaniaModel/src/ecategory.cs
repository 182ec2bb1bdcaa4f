/*
 * Extends e_expenditure with category fields. Its user_id hides the inherited one, so reads
 * through an e_expenditure reference see a separate value.
 */
namespace Selvania.Model
{
    public class ecategory:e_expenditure
    {
        public int ecategoryid { get; set; }
        public string ecategoryname { get; set; }
        public string user_id { get; set; }
        public int ecategorypaixu { get; set; }
        public bool publicclass { get; set; }
        public int superiorecategoryid { get; set; }
        public bool isdelete { get; set; }
        public int ecategorylive { get; set; }
    }
}
