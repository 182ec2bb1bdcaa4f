/*
 * Holds one sort-order row: an id, a name, a user_id, an int sort value and the related
 * ecategoryid.
 */
namespace Selvania.Model
{
   public class e_category_sort
    {
        public int escategoryid { get; set; }
        public string escategoryname { get; set; }
        public string user_id { get; set; }
        public int escategorypaixu { get; set; }
        public int ecategoryid { get; set; }
    }
}
