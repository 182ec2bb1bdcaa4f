/*
 * Declares a warehouse list by search criteria and user, a write taking the whole model, and a
 * delete that also takes a type and an enable flag.
 */
using System;
using System.Collections.Generic;
using Selvania.Model;

namespace Selvania.IDAL
{
    /// <summary>
    /// 仓库
    /// </summary>
    public interface IWarehouseDAL
    {
        List<Sv_WarehouseModel> GetWarehouselist(string SearchCriteria, string user_id, int p2);
        bool OperationWarehouse(Model.Sv_WarehouseModel model);
        bool DeleteWarehouse(string warehouse_id, string sv_modified_by, int type, bool sv_is_enable);
    }
}
