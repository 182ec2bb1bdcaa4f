/*
 * Requests sales-analysis data from the server's Intelligent sales endpoint, filtered by date
 * range, transaction, payment, store, seller, product and member, with paging. It turns the
 * returned JSON into a ProductAnalysisModel. On any failure it gives back an empty model instead
 * of null.
 */
using DAL;
using Selvania.IDAL.Intelligent;
using Selvania.Model;
using static Selvania.Common.Global;
using Newtonsoft.Json;

namespace DAL.Intelligent
{
  public  class IntelligentDAL:IIntelligentDAL
    {
        /// <summary>
        /// Optional filters default to empty strings, so each still goes into the query as an empty
        /// parameter, e.g. "&amp;liushui=&amp;payname=". Paging defaults to page 1 with 6 rows.
        /// </summary>
        public ProductAnalysisModel GetIntelligentSalesList( string id,int type,string key,string beginDate,string endDate,string liushui = "",
           string payname = "", string storeid = "", string seller = "",
           string product = "", int page = 1, int pagesize = 6, string memberId = "")
        {
            // Builds the request path from Setting.Token and the filters, not from the key argument.
            string str = "/Intelligent/GetIntelligentSalesList?key=" + Setting.Token + "&id=" + id + "&type=" + type + "&beginDate=" + beginDate + "&endDate=" + endDate + "&liushui=" + liushui + "&payname=" + payname + "&storeid=" + storeid + "&seller=" + seller + "&product=" + product + "&page=" + page + "&pagesize=" + pagesize + "&memberId=" + memberId + "";
            var result = HttpUtils.Get(str);
            if (result.succeed && result.values != null)
            {
           // values is turned back into text with ToString and then deserialized into the typed
           // model.
           return JsonConvert.DeserializeObject<ProductAnalysisModel>( result.values.ToString());
            }
            // Failure and missing values both end here, so callers never get null.
            return new ProductAnalysisModel();
        }
    }
}
