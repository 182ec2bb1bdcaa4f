namespace Selvania.Model
{
    /// <summary>
    /// 省市地区街道
    /// </summary>
    public class tb_prov_city_area_street
    {
        /// <summary>
        /// Id
        /// </summary>
        public int id { get; set; }
        /// <summary>
        /// 编码
        /// </summary>
        public int code { get; set; }
        /// <summary>
        /// 父级编码
        /// </summary>
        public int parentid { get; set; }
        /// <summary>
        /// 名称
        /// </summary>
        public string name { get; set; }
        /// <summary>
        /// 级别
        /// </summary>
        public int level { get; set; }
    }
}
