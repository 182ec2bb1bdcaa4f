namespace Selvania.Model
{
    /// <summary>
    /// Stock alert settings, all held as strings, so values are parsed by whoever reads them.
    /// </summary>
    public class sv_stock_config
    {
        /// <summary>
        /// 进货预警提醒时间
        /// </summary>
        public string alerttime { get; set; }
        /// <summary>
        /// 预警数据
        /// </summary>
        public string alertvalue { get; set; }
        /// <summary>
        /// 预警方式
        /// </summary>
        public string alertmethod { get; set; }

    }
}
