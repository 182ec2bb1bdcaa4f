namespace Selvania.Model
{
    /// <summary>
    /// 饿了么商家ID
    /// </summary>
    public class EleMeGetShopModel
    {
        /// <summary>
        /// 饿了么商家ID
        /// </summary>
        public long shopId { get; set; }
    }
}
