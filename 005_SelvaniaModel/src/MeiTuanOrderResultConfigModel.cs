namespace Selvania.Model
{
    /// <summary>
    /// 美团配置
    /// </summary>
    public  class MeiTuanOrderResultConfigModel
    {
          /// <summary>
        /// 开发者ID
        /// </summary>
        public int developerId { get; set; }
        /// <summary>
        /// 门店ID
        /// </summary>
        public string ePoiId { get; set; }
        /// <summary>
        /// 签名
        /// </summary>
        public string sign { get; set; }
        /// <summary>
        /// POST 推送地址
        /// </summary>
        public string order { get; set; }
        /// <summary>
        /// GET 推送地址
        /// </summary>
        public string shippingStatus { get; set; }

        /// <summary>
        /// POST 推送地址
        /// </summary>
        public string orderCancel { get; set; }

        /// <summary>
        /// POST 推送地址
        /// </summary>
        public string orderRefund { get; set; }
    }
}
