/*
 * Declares cashier-side catering reads: region and table status, and the without_list orders tied
 * to a table.
 */
using System;
using System.Collections.Generic;
using Selvania.Model;

namespace Selvania.IDAL.Restaurant
{
    public interface ICateringDAL
    {
        /// <summary>
        /// queryModel defaults to null, so callers may leave it out.
        /// </summary>
        CheckResult GetCashierRegionTableInfo(CashierRegionTableQueryInfo queryModel = null);
        /// <summary>
        /// queryType defaults to 0.
        /// </summary>
        without_list GetGuandanmModelByTableId(int tableId, long withoutListId, int queryType = 0);
        List<without_list> GetWithoutListByTableId(int tableId);
    }
}
