/*
 * Shapes one row of a transfer query. It carries the shop ids with their names, the counts and
 * weights before and after for both shops, the operator and employee name, the origp_ and newp_
 * name and barcode pairs, and the pricing method.
 */
using System;
namespace Selvania.Model {
    //调拨查询模型
    public class StoreStocktTransfersRecord {
        public string origp_name { get; set; }
        public string origp_barcode { get; set; }
        public string newp_name { get; set; }
        public string newp_barcode { get; set; }
        #region 属性----
        public int record_id { get; set; }
        /// <summary>
        /// 调出门店
        /// </summary>
        public string av_aupplyshop_id { get; set; }
        public string av_aupplyshop_name { get; set; }
        /// <summary>
        /// 调入门店
        /// </summary>
        public string sv_targetshop_id { get; set; }
        public string sv_targetshop_name { get; set; }
        public string sv_operator { get; set; }
        /// <summary>
        /// The amount is an int here, unlike the double sv_transfernumber in
        /// StoreStockAllocAtionRecordModel, so a fractional amount cannot be held.
        /// </summary>
        public int sv_transfernumber { get; set; }
        public string sv_remarks { get; set; }
        public int sv_aupplyshoptransfrontnumber { get; set; }
        public int sv_aupplyshoptransfternumber { get; set; }
        public int sv_targetshopallotfrontnumber { get; set; }
        public int sv_targetshopallotfternumber { get; set; }
        public DateTime sv_transferdate { get; set; }
        /// <summary>
        /// Weights stay double, so a weighed transfer keeps its fraction even though the count
        /// above cannot.
        /// </summary>
        public double sv_transferweight { get; set; }
        public double sv_aupplyshoptransfrontweight { get; set; }
        public double sv_aupplyshoptransfterweight { get; set; }
        public double sv_targetshopallotfrontweight { get; set; }
        public double sv_targetshopallotfterweight { get; set; }
        public string sv_employee_name { get; set; }
        /// <summary>
        /// 计价方式
        /// </summary>
        public EnumPricingMethod sv_pricing_method{ get; set; }
        #endregion
    }
}
