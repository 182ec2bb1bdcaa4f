using System.Collections.Generic;
using Selvania.Model;

namespace Selvania.IBLL
{
    /// <summary>
    /// 智能分析（销售统计）业务接口
    /// </summary>
    public interface IintelligentBLL
    {
        /// <summary>
        /// 获取销售流水列表
        /// </summary>
        IntelligentSalesModel GetIntelligentSalesList(string id, int type, string key, string beginDate, string endDate, string liushui = "", string payname = "", string storeid = "", string seller = "", string product = "", int page = 1, int pagesize = 6, string memberId = "");

        /// <summary>
        /// 导出EXCEL
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="list"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        string ReportExport<T>(List<T> list, int type);
    }
}
