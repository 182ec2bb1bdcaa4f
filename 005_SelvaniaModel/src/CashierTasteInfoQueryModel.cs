using System.Collections.Generic;

namespace Selvania.Model
{
    /// <summary>
    /// 收银口味注规格查询MODEL
    /// </summary>
    public class CashierTasteInfoQueryModel
    {
        /// <summary>
        /// 商品ID
        /// </summary>
        public int ProductId { get; set; }

        /// <summary>
        /// 操作员商城ID
        /// </summary>
        public string UserId { get; set; }

        /// <summary>
        /// 口味集合
        /// </summary>
        public List<CashierTasteInfoModel> TasteList { get; set; }

        /// <summary>
        /// 做法集合
        /// </summary>
        public List<CashierTasteInfoModel> ChargingList { get; set; }

        /// <summary>
        /// 规格集合
        /// </summary>
        public List<CashierTasteInfoModel> SpecList { get; set; }
    }
}
