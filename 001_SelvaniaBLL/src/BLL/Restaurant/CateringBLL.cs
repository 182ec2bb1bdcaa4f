/*
 * Exposes cashier-side restaurant queries by forwarding each call unchanged to a CateringDAL that
 * is created along with the BLL. No checks or transformations happen here, so results, nulls and
 * exceptions come straight from the data layer.
 */
using DAL.Restaurant;
using Selvania.IBLL.Restaurant;
using Selvania.IDAL.Restaurant;
using Selvania.Model;
using System.Collections.Generic;

namespace BLL.Restaurant
{
    /// <summary>
    /// ICateringBLL的实现类
    /// </summary>
    public class CateringBLL : ICateringBLL
    {
        /// <summary>
        /// 具体方法ICateringDAL的实现类
        /// </summary>
        private ICateringDAL _ICateringDAL = new CateringDAL();
        /// <summary>
        /// 组装区域，餐桌等信息
        /// </summary>
        /// <param name="queryModel">查询条件,为空时查询所有</param>
        /// <returns>CheckResult</returns>
        public CheckResult GetCashierRegionTableInfo(CashierRegionTableQueryInfo queryModel = null)
        {
            // The optional null default reaches the DAL unchanged, so how a missing filter is
            // handled is decided there.
            return _ICateringDAL.GetCashierRegionTableInfo(queryModel);
        }

        /// <summary>
        /// 根据餐桌Id获取单头信息
        /// </summary>
        /// <param name="tableId">餐桌Id</param>
        /// <param name="withoutListId">流水单Id</param>
        /// <param name="queryType">0:正常模式.1:实时模式。该流水单Id大于0:取该流水单Id的单头.2:忽略该流水单Id查询</param>
        /// <returns>单头信息</returns>
        public without_list GetGuandanmModelByTableId(int tableId, long withoutListId, int queryType = 0)
        {
            // queryType defaults to 0 and is not validated here. A value outside the documented 0,
            // 1 and 2 is passed to the DAL as it is.
            return _ICateringDAL.GetGuandanmModelByTableId(tableId, withoutListId, queryType);
        }

        /// <summary>
        /// 根据餐桌Id获取挂单列表
        /// </summary>
        /// <param name="tableId">餐桌Id</param>
        /// <returns>挂单列表</returns>
        public List<without_list> GetWithoutListByTableId(int tableId)
        {
            // Each call goes to the DAL again, and nothing is cached between calls.
            return _ICateringDAL.GetWithoutListByTableId(tableId);
        }
    }
}
