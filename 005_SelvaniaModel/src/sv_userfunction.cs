namespace Selvania.Model {
    /// <summary>
    ///商家功能表 
    /// </summary>
    public class sv_userfunction {
        /// <summary>
        /// 功能标识
        /// </summary>
        public int userfunction_id { get; set; }
        /// <summary>
        /// 功能名称
        /// </summary>
        public string sv_uf_name { get; set; }
        /// <summary>
        /// 功能价格
        /// </summary>
        public decimal sv_uf_price { get; set; }
        /// <summary>
        /// 是否默认开启
        /// </summary>
        public bool sv_uf_isdefaultactive { get; set; }
        /// <summary>
        /// 功能触发
        /// </summary>
        public string sv_uf_invokeflag { get; set; }
        /// <summary>
        /// 功能标头
        /// </summary>
        public string sv_uf_title { get; set; }
        /// <summary>
        /// 功能描述
        /// </summary>
        public string sv_uf_desc { get; set; }
        /// <summary>
        /// 功能描述图片
        /// </summary>
        public string sv_uf_descimg { get; set; }
        /// <summary>
        /// 功能图标
        /// </summary>
        public string sv_uf_icon { get; set; }
        /// <summary>
        /// 功能状态
        /// <para> 0为正常 1为已删除</para>
        /// </summary>
        public int sv_uf_status { get; set; }
    }
}
