namespace Selvania.Model
{
    /// <summary>
    /// 收银口味规格做法基础MODEL
    /// </summary>
    public class CashierTasteInfoModel
    {
        /// <summary>
        /// 口味/规格Id
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// 口味/规格/做法名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 价格
        /// </summary>
        public decimal Price { get; set; }

        /// <summary>
        /// 操作类型
        /// </summary>
        public int sv_taste_data_type { get; set; }
    }
}
