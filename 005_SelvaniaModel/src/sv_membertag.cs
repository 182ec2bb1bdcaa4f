//会员标签表
namespace Selvania.Model {
    /// <summary>
    /// A tag with a name and a color, tied to one user_id.
    /// </summary>
    public class sv_membertag {
        public int membertag_id { get; set; }
        public string sv_mt_name { get; set; }
        public string sv_mt_color { get; set; }
        public string user_id { get; set; }
    }

}
