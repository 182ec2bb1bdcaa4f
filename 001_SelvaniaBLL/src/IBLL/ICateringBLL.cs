using System.Collections.Generic;
using Selvania.Model;

namespace Selvania.IBLL.Restaurant
{
    /// <summary>
    /// 餐饮收银（区域、餐桌、挂单）业务接口
    /// </summary>
    public interface ICateringBLL
    {
        /// <summary>
        /// 组装区域，餐桌等信息
        /// </summary>
        /// <param name="queryModel">查询条件,为空时查询所有</param>
        /// <returns>CheckResult</returns>
        CheckResult GetCashierRegionTableInfo(CashierRegionTableQueryInfo queryModel = null);

        /// <summary>
        /// 根据餐桌Id获取单头信息
        /// </summary>
        /// <param name="tableId">餐桌Id</param>
        /// <param name="withoutListId">流水单Id</param>
        /// <param name="queryType">0:正常模式.1:实时模式。该流水单Id大于0:取该流水单Id的单头.2:忽略该流水单Id查询</param>
        /// <returns>单头信息</returns>
        without_list GetGuandanmModelByTableId(int tableId, long withoutListId, int queryType = 0);

        /// <summary>
        /// 根据餐桌Id获取挂单列表
        /// </summary>
        /// <param name="tableId">餐桌Id</param>
        /// <returns>挂单列表</returns>
        List<without_list> GetWithoutListByTableId(int tableId);
    }
}
