namespace Selvania.Common
{
    /// <summary>
    /// 长度单位换算为 WPF 设备无关单位 (1/96 英寸)
    /// </summary>
    public static class UnitConverter
    {
        /// <summary>
        /// 每厘米
        /// </summary>
        public static readonly double cm_x = 96 / 2.54, cm_y = 96 / 2.54;

        /// <summary>
        /// 每磅 (1/72 英寸)
        /// </summary>
        public static readonly double pt_x = 96 / 72.0, pt_y = 96 / 72.0;

        /// <summary>
        /// 每像素 (1/96 英寸)
        /// </summary>
        public static readonly double px_x = 1.0, px_y = 1.0;
    }
}
