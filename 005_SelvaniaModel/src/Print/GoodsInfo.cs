using System.Collections.Generic;

namespace Selvania.Model
{
    /// <summary>
    /// 打印模板中的商品行
    /// </summary>
    public class GoodsInfo
    {
        /// <summary>
        /// 商品名称 (含规格, 口味)
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 数量
        /// </summary>
        public decimal Count { get; set; }
        /// <summary>
        /// 单价
        /// </summary>
        public decimal UnitPrice { get; set; }
        /// <summary>
        /// 小计
        /// </summary>
        public decimal TotalPrice { get; set; }
    }

    /// <summary>
    /// 打印模板中的商品分类 (交接班出品汇总)
    /// </summary>
    public class CategoryInfo
    {
        public CategoryInfo()
        {
            GoodsList = new List<GoodsInfo>();
        }

        /// <summary>
        /// 分类ID
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// 分类名称
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 数量
        /// </summary>
        public decimal Count { get; set; }
        /// <summary>
        /// 金额
        /// </summary>
        public decimal TotalPrice { get; set; }
        /// <summary>
        /// 占比 (0~1)
        /// </summary>
        public decimal Percent { get; set; }
        /// <summary>
        /// 分类下的商品
        /// </summary>
        public List<GoodsInfo> GoodsList { get; set; }
    }
}
