namespace Selvania.Model {
    //会员等级模型
    public class sv_memberlevel {
        /// <summary>
        /// Identifier that member records point at through their memberlevel_id.
        /// </summary>
        public int memberlevel_id { get; set; }
        /// <summary>
        /// 起始点数
        /// </summary>
        public int sv_ml_initpoint { get; set; }
        /// <summary>
        /// 结束点数
        /// </summary>
        public int sv_ml_endpoint { get; set; }
        /// <summary>
        /// 等级名称
        /// </summary>
        public string sv_ml_name { get; set; }
        /// <summary>
        /// 积分比例
        /// </summary>
        public int sv_ml_percent { get; set; }
        /// <summary>
        /// 普通折扣
        /// </summary>
        public decimal sv_ml_commondiscount { get; set; }
        /// <summary>
        /// 服务折扣
        /// </summary>
        public int sv_ml_servicediscount { get; set; }
        /// <summary>
        /// Owning store id. Each store keeps its own set of levels.
        /// </summary>
        public string user_id { get; set; }
        //分组群号
        public int sv_ml_gradegroupingno { get; set; }
        /// <summary>
        /// Inactive levels stay stored. Callers decide whether to filter them out.
        /// </summary>
        public bool sv_is_active { get; set; }
    }
}
