/*
 * Declares supplier and procurement data access: supplier add, list, count and delete; procurement
 * and purchase return records with list, count and detail reads; and product check logs. Most
 * filters arrive as raw where strings whose syntax the implementation defines.
 */
using System;
using System.Collections.Generic;
using Selvania.Model;

namespace Selvania.IDAL
{
    public interface ISupplierDAL
    {
        int Sv_supplierAdd(sv_supplier model);
        List<sv_supplier> Sv_supplierList(string where, int page);
        int Sv_supplierCount(string where);
        bool Sv_suppSv_supplierdelete(string where);
        bool Sv_procurementAdd(sv_procurement model);
        int sv_purchasereturnAdd(sv_procurement model);
        int StockIntoOutOperation(sv_procurement model);
        /// <summary>
        /// page and top paginate and strtype adds a string filter. procurement_count takes only
        /// where, so pass it the same where for the count to match the list.
        /// </summary>
        List<sv_procurement> procurement_List(string where, int page, int top, string strtype);
        int procurement_count(string where);
        sv_procurement procurement_dall(string where);
        /// <summary>
        /// Both calls take the same id, state, user and operator arguments and report only a bool.
        /// </summary>
        bool Sv_procurementupdate(string id, int sate, string user_id, string Operation_people);
        bool detelesv_procurement(string id, int sate, string user_id, string Operation_people);
        bool CheckLog(sv_cheprod model);
        bool ProductCheckLogs(List<sv_cheprod> modelList);
        List<sv_cheprod> Getsv_cheprod(string where);
        List<sv_pc_product> supplier_log(string where);
        List<sv_pc_product> PcProductByWarehouseId(int warehouseId, string where);
        List<sv_procurement> GetPurchasereturnList(string where);
        List<sv_procurement> v_purchasereturn_List(string where, int page, int top, string strtype);
        int purchasereturn_count(string where, string strtype);
        sv_procurement purchasereturn_dall(string where);
    }
}
