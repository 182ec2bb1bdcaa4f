/*
 * Holds one stock transfer record from the shop in av_aupplyshop_id to the shop in
 * sv_targetshop_id, on top of the product fields inherited from sv_product.
 */
using System;
//门店调拨记录对象
namespace Selvania.Model {
    public class StoreStockAllocAtionRecordModel : sv_product {
        public int record_id { get; set; }
        public string av_aupplyshop_id { get; set; }
        public string sv_targetshop_id { get; set; }
        public string sv_operator { get; set; }
        public string sv_commodity_id { get; set; }
        public string sv_extendcommodity_id { get; set; }
        /// <summary>
        /// This amount is a double, while the matching sv_transfernumber in
        /// StoreStocktTransfersRecord is an int.
        /// </summary>
        public double sv_transfernumber { get; set; }
        public string sv_remarks { get; set; }
        /// <summary>
        /// Each shop has its own before and after count as separate int fields; none of them is
        /// computed from the others.
        /// </summary>
        public int sv_aupplyshoptransfrontnumber { get; set; }
        public int sv_aupplyshoptransfternumber { get; set; }
        public int sv_targetshopallotfrontnumber { get; set; }
        public int sv_targetshopallotfternumber { get; set; }
        public DateTime sv_transferdate { get; set; }
        /// <summary>
        /// The weight fields repeat the same before and after pattern for each shop, as doubles.
        /// </summary>
        public double sv_transferweight { get; set; }
        public double sv_aupplyshoptransfrontweight { get; set; }
        public double sv_aupplyshoptransfterweight { get; set; }
        public double sv_targetshopallotfrontweight { get; set; }
        public double sv_targetshopallotfterweight { get; set; }
        public string sv_stock_code { get; set; }
        /// <summary>
        /// 备货单类型sv_stocktype1调拨2盘点
        /// </summary>
        public int sv_stocktype { get; set; }//备货单类型sv_stocktype1调拨2盘点
    }
}
