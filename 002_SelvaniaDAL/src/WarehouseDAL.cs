/*
 * Lists, saves and enables, disables or deletes warehouses through the server's /api/Warehouse
 * endpoints, sending Global.Setting.Token as the key on each request. Saves POST the model as
 * JSON; the other calls are GET requests with query-string arguments.
 */
using Selvania.Common;
using Selvania.IDAL;
using Selvania.Model;
using Selvania.Model.Map;
using System.Data.SQLite;
using System;
using System.Collections.Generic;
using DAL;
using Newtonsoft.Json;

namespace Selvania.DAL
{
	/// <summary>
	/// 仓库
	/// </summary>
	public partial class WarehouseDAL : IWarehouseDAL
	{
        public List<Sv_WarehouseModel> GetWarehouselist(string SearchCriteria, string user_id, int p2)
        {
            // Returns an empty list, never null, when the request fails or carries no payload.
            CheckResult result = HttpUtils.Get("/api/Warehouse/GetWarehouselist?key=" + Global.Setting.Token + "&SearchCriteria=" + SearchCriteria + "&user_id=" + user_id + "&p2=" + p2);
            return result.succeed && result.values != null ? JsonConvert.DeserializeObject<List<Sv_WarehouseModel>>(result.values.ToString()) : new List<Sv_WarehouseModel>();
        }

        public bool OperationWarehouse(Model.Sv_WarehouseModel model)
        {
            // A single endpoint takes the whole model, and the caller sees only the succeed flag.
            return HttpUtils.Post("/api/Warehouse/OperationWarehouse?key=" + Global.Setting.Token, JsonConvert.SerializeObject(model)).succeed;
        }

        public bool DeleteWarehouse(string warehouse_id, string sv_modified_by, int type, bool sv_is_enable)
        {
            // type and sv_is_enable are passed to the server together, so this one call covers
            // deleting and switching a warehouse on or off, and it returns just the succeed flag.
            return HttpUtils.Get("/api/Warehouse/DeleteWarehouse?key=" + Global.Setting.Token + "&warehouse_id=" + warehouse_id + "&sv_modified_by=" + sv_modified_by + "&type=" + type + "&sv_is_enable=" + sv_is_enable).succeed;
        }
	}
}
