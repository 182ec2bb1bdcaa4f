namespace Selvania.Model
{
    /// <summary>
    /// Card-number rule. Every part is a string, so callers must parse startDigit and digitalLength
    /// before doing any arithmetic; non-numeric text fails only at that point.
    /// </summary>
    public class Card_rulesModel
    {
        
        /// <summary>
        /// 前缀
        /// </summary>
        public string prefix { get; set; }

        /// <summary>
        /// 起始数字
        /// </summary>
        public string startDigit { get; set; }

        /// <summary>
        /// 卡号总数字数
        /// </summary>
        public string digitalLength { get; set; }

        /// <summary>
        /// 附加选项【大写，数字】
        /// </summary>
        public string filter { get; set; }
    }
}
