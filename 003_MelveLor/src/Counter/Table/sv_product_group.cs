namespace MelveLor.Counter.Table
{
    /// <summary>
    /// 套餐分组（商品 sv_groupjson 中的一项）
    /// </summary>
    public class sv_product_group
    {
        /// <summary>
        /// 分组Id（与 sv_combination_barcode.groupingid 对应）
        /// </summary>
        public int id { get; set; }

        /// <summary>
        /// 分组名称
        /// </summary>
        public string name { get; set; }

        /// <summary>
        /// 分组类型 0:必选 1:可选（count 选 maxSelect）
        /// </summary>
        public int type { get; set; }

        /// <summary>
        /// 分组内菜品数
        /// </summary>
        public int count { get; set; }

        /// <summary>
        /// 最多可选数
        /// </summary>
        public int maxSelect { get; set; }

        /// <summary>
        /// 排序
        /// </summary>
        public int sort { get; set; }
    }
}
