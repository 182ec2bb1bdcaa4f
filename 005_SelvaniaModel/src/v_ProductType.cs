namespace Selvania.Model
{
    /// <summary>
    /// 专门用于新建商品的时候 编辑商品的时间 使用 同时也用于商品类型 添加和修改
    /// </summary>
   public class v_ProductType
    {
       /// <summary>
       /// 商品类型id
       /// </summary>
        public int pt_id { set; get; }
        /// <summary>
        /// 商品类型名称
        /// </summary>
        public string pt_name { set; get; }

        /// <summary>
        /// 商品类型id
        /// </summary>
        public int pc_id { set; get; }
        /// <summary>
        /// 商品类型名称
        /// </summary>
        public string pc_name { set; get; }
        /// <summary>
        /// 商品类型id
        /// </summary>
        public int psc_id { set; get; }
        /// <summary>
        /// 商品类型名称
        /// </summary>
        public string psc_name { set; get; }
        /// <summary>
        /// 存储商户下的id
        /// </summary>
        public string user_id { set; get; }
    }
}
