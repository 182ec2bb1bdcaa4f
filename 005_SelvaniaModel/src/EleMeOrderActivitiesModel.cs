namespace Selvania.Model
{
    /// <summary>
    /// 饿了么订单活动实体
    /// </summary>
    public class EleMeOrderActivitiesModel
    {
        /// <summary>
        /// 活动 id
        /// </summary>
        public long id { get; set; }

        /// <summary>
        /// 活动 name
        /// </summary>
        public string name { get; set; }

        /// <summary>
        /// 活动 分类id
        /// 0 order(订单活动)
        /// 1 food(菜品活动)
        /// </summary>
        public int categoryId { get; set; }

        /// <summary>
        /// 优惠金额
        /// </summary>
        public decimal amount { get; set; }
    }
}
