/*
 * Declares sales report reads through two GetIntelligentSalesList overloads, category analysis by
 * day or date range, and a generic export of any list to a string.
 */
using System;
using System.Collections.Generic;
using Selvania.Model;

namespace Selvania.IDAL
{
    public interface IintelligentDAL
    {
        Selvania.Model.IntelligentSalesModel GetIntelligentSalesList(string id, int type, string key, string beginDate, string endDate, string liushui = "", string payname = "", string storeid = "", string seller = "", string product = "", int page = 1, int pagesize = 6, string memberId = "");
        /// <summary>
        /// A call whose second argument is an int binds to the first overload, because this one
        /// takes a string there. Here orderSource defaults to -1 and isexport to 0.
        /// </summary>
        Selvania.Model.IntelligentSalesModel GetIntelligentSalesList(string type, string payname, string day, string seachMemberStr, string liushui, string date, string date2, string storeid, string seller = "", string product = "", int page = 1, int pagesize = 10, string memberId = "", int isexport = 0, int orderSource = -1, bool isAntiSettlement = false);
        List<Selvania.Model.ProductCategoryAnalysisModel> GetProductCategoryAnalysis(int day, string date_start, string date_end, string categoryids, string operateId);
        string ReportExport<T>(List<T> list, int type);
    }
}
