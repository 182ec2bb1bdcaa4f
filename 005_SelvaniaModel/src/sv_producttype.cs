namespace Selvania.Model
{
    /// <summary>
    /// Minimal type record keyed by producttype_id.
    /// </summary>
    public class sv_producttype
    {

        /// <summary>
        /// 商品类型id
        /// </summary>
        public int producttype_id { set; get; }

        /// <summary>
        /// 商品类型名称
        /// </summary>
        public string sv_pt_name { set; get; }
    }
}
