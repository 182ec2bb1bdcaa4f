namespace Selvania.Model
{
    /// <summary>
    /// 行业类型
    /// </summary>
    public enum IndustryType
    {
        /// <summary>
        /// 超市
        /// </summary>
        Supermarket,
        /// <summary>
        /// 电器
        /// </summary>
        Electric,
        /// <summary>
        /// 餐饮
        /// </summary>
        Food,
        /// <summary>
        /// 服装
        /// </summary>
        Clothings,
        /// <summary>
        /// 医药
        /// </summary>
        Pharmacy
    }
}
