namespace Selvania.Model
{
    /// <summary>
    /// 界面提示文字
    /// </summary>
    public static class TextInfo
    {
        /// <summary>
        /// 查询无结果
        /// </summary>
        public const string NO_RESULT_MESSAGE = "没有查询到相关数据";
    }
}
