namespace MelveLor.Printer
{
    /// <summary>
    /// 打印行的对齐方式
    /// </summary>
    public enum TextAlignEnum
    {
        /// <summary>
        /// 居左
        /// </summary>
        Left = 0,
        /// <summary>
        /// 居中
        /// </summary>
        Center = 1,
        /// <summary>
        /// 居右
        /// </summary>
        Right = 2,
    }

    /// <summary>
    /// 打印字体. 成员名即字体名称 (System.Drawing.FontFamily)
    /// </summary>
    public enum TextFont
    {
        宋体 = 0,
        黑体 = 1,
        微软雅黑 = 2,
        楷体 = 3,
        仿宋 = 4,
    }
}
