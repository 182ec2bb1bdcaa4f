namespace MelveLor.Printer
{
    /// <summary>
    /// 一台绑定了模板的打印机 (取自 Setting.PrinterModels)
    /// </summary>
    public class PrinterInfo
    {
        /// <summary>
        /// IP 地址; 不是 IP 时为 Windows 打印机名称
        /// </summary>
        public string ip { get; set; }
        /// <summary>
        /// 端口, 一般为 9100
        /// </summary>
        public string port { get; set; }
        /// <summary>
        /// 打印份数
        /// </summary>
        public int printCount { get; set; }
        /// <summary>
        /// 纸宽 (毫米, 58 或 80; 标签为标签宽度)
        /// </summary>
        public int width { get; set; }
        /// <summary>
        /// 标签高度 (毫米)
        /// </summary>
        public int height { get; set; }
        /// <summary>
        /// 模板名称
        /// </summary>
        public string templateName { get; set; }
    }
}
