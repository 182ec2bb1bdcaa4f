/*
 * Serves store warehouses. Writes and deletes go to the data layer. List, count and single lookups
 * all read the full warehouse list, then page, count or pick from it in memory.
 */
using System.Collections.Generic;
using System.Linq;
using Selvania.IDAL;
using Selvania.Model;
using Selvania.Common;

namespace Selvania.BLL
{
    using Selvania.Common.Helper;
    using Selvania.IBLL;

    /// <summary>
    /// 门店仓库业务逻辑
    /// </summary>
    public class WarehouseBLL : IWarehouseBLL
    {
         
        /// <summary>
        /// Set once by the constructor.
        /// </summary>
        private IWarehouseDAL iWarehouseDAL;
        public WarehouseBLL(IWarehouseDAL _iWarehouseDAL)
        {
            iWarehouseDAL = _iWarehouseDAL;
        }

             
        /// <summary>
        /// 门店仓库操作
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public bool OperationWarehouse(Model.Sv_WarehouseModel model)
        {
            return iWarehouseDAL.OperationWarehouse(model);
        }

        /// <summary>
        /// type defaults to 1 and sv_is_enable to false, and both go to the data layer as given.
        /// </summary>
        public bool DeleteWarehouse(string warehouse_id, string sv_modified_by, int type = 1, bool sv_is_enable = false)
        {
            return iWarehouseDAL.DeleteWarehouse(warehouse_id, sv_modified_by, type, sv_is_enable);
        }
        /// <summary>
        /// 用户门店仓库数据
        /// </summary>
        /// <param name="SearchCriteria"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="user_id"></param>
        /// <returns></returns>
        public List<Sv_WarehouseModel> GetWarehouselist(string SearchCriteria, int pageIndex, int pageSize, string user_id)
        {
            // The whole matching list is read with mode 0 and paged here, not in the query.
            var list = iWarehouseDAL.GetWarehouselist(SearchCriteria, user_id, 0);
            if (list != null && list.Count > 0 && pageIndex > 0 && pageSize > 0 )
            {
                // Take then Skip picks one page. With pageIndex 2 and pageSize 10, it takes the
                // first 20 and skips 10, leaving items 11 to 20. A page past the end gives an
                // empty list, and non-positive paging values return the whole list.
                list = list.Take(pageSize * pageIndex).Skip(pageSize * (pageIndex - 1)).ToList();
            }
            return list;
        }

        public int GetWarehouseCount(string SearchCriteria, string user_id)
        {
            // Counts by loading the full list. A null or empty list gives 0.
            var list = iWarehouseDAL.GetWarehouselist(SearchCriteria, user_id, 0);
            if (list != null && list.Count > 0)
            {
                return  list.Count ;
            }
            return 0;
        }

        public Sv_WarehouseModel GetWarehouseInfo(string SearchCriteria, string user_id, int id)
        {
            // Reads with mode 1 rather than the 0 used by the list and count methods.
            var list = iWarehouseDAL.GetWarehouselist(SearchCriteria, user_id,1);
            if ( list!=null && list.Count > 0)
            {
                if (id>0)
                {
                    // A positive id that is not in the list returns null.
                    return list.FirstOrDefault(x=>x.sv_warehouse_id ==id);
                }
                else
                {
                    // Without a positive id, the first warehouse in the list is returned.
                    return list[0];
                }
            }
            return null;
        }
    }
}
