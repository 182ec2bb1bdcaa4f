namespace Selvania.Model
{
    /// <summary>
    /// 查询门店营业状态权限状态返回的MODEL
    /// </summary>
    public class CateringShopConfigInfoModel
    {
        /// <summary>
        /// 是否启用营业状态1.0
        /// </summary>
        public bool EnableDoBusiness { get; set; }

        /// <summary>
        /// 开始时间
        /// </summary>
        public string BeginDate { get; set; }

        /// <summary>
        /// 中餐开始时间
        /// </summary>
        public string CenterDate { get; set; }

        /// <summary>
        /// 晚餐开始时间
        /// </summary>
        public string NightDate { get; set; }

        /// <summary>
        /// 无线WIFI名称
        /// </summary>
        public string WiFiName { get; set; }

        /// <summary>
        /// 无线WIFI密码
        /// </summary>
        public string WiFiPwd { get; set; }

        /// <summary>
        /// 返回营业的开始时间，false时正常使用（采用事件结构，方便扩展）
        /// </summary>
        public string ReturnBusinessDateTime { get; set; }

        /// <summary>
        /// 是否启用营业状态1.0，返回的是一个事件结构，格式：{"beginDate":"2020-08-17 04:33:11","endDate":"2020-08-19 20:33:11"}
        /// </summary>
        public bool ReturnEnableDoBusiness { get; set; }
    }

    /// <summary>
    /// 营业结构进程事件
    /// </summary>
    public class BusinessDateJsonModel
    {
        /// <summary>
        /// 开始时间
        /// </summary>
        public string beginDate { get; set; }

        /// <summary>
        /// 结束时间
        /// </summary>
        public string endDate { get; set; }
    }
}
