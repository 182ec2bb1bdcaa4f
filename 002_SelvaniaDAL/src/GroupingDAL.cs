/*
 * Wraps the Grouping web API for groupings, their app configuration and their permissions. Each
 * call adds the session token as key. Reads map CheckResult.values to a list, model, count or raw
 * string; writes post the model as JSON and return succeed. Permissions come in two forms:
 * SetRolePermissions and GetPermissionsByGroupId exchange a PermissionsAllModel, while
 * GetPermissionByGroupId returns the payload text unparsed.
 */
using Selvania.Model;
using Selvania.IDAL;
using System;
using System.Collections.Generic;
using DAL;
using Newtonsoft.Json;
using Selvania.Common;

namespace Selvania.DAL
{
    public partial class GroupingDAL : IGroupingDAL
    {
        public List<GroupingModel> GetGroupingList(string userId)
        {
            CheckResult result = HttpUtils.Get("/api/Grouping/GetGroupingList?key=" + Global.Setting.Token + "&userId=" + userId);
            // No paging parameters are sent; an empty list is returned on failure.
            return result.succeed && result.values != null ? JsonConvert.DeserializeObject<List<GroupingModel>>(result.values.ToString()) : new List<GroupingModel>();
        }

        public GroupingModel GetGroupingModelByGroupingId(int grouping_id)
        {
            CheckResult result = HttpUtils.Get("/api/Grouping/GetGroupingModelByGroupingId?key=" + Global.Setting.Token + "&grouping_id=" + grouping_id);
            return result.succeed && result.values != null ? JsonConvert.DeserializeObject<GroupingModel>(result.values.ToString()) : null;
        }

        public bool OperateGrouping(GroupingModel model)
        {
            return HttpUtils.Post("/api/Grouping/OperateGrouping?key=" + Global.Setting.Token, JsonConvert.SerializeObject(model)).succeed;
        }

        public bool OperateGroupingAppConfig(GroupingModel model)
        {
            // Posts the same GroupingModel type as OperateGrouping but to the app-config endpoint;
            // only succeed is returned.
            return HttpUtils.Post("/api/Grouping/OperateGroupingAppConfig?key=" + Global.Setting.Token, JsonConvert.SerializeObject(model)).succeed;
        }

        public string GetRoleAppConfig(int groupingid)
        {
            CheckResult result = HttpUtils.Get("/api/Grouping/GetRoleAppConfig?key=" + Global.Setting.Token + "&groupingid=" + groupingid);
            // The config is returned as the payload's string form, unparsed. An empty string means
            // the call failed or there was no payload.
            return result.succeed && result.values != null ? result.values.ToString() : "";
        }

        public bool ExistsGroupingName(int grouping_id, string groupingName, string userId)
        {
            // grouping_id is sent along with the name. The result is only the succeed flag, so a
            // failed request reads as false.
            return HttpUtils.Get("/api/Grouping/ExistsGroupingName?key=" + Global.Setting.Token + "&grouping_id=" + grouping_id + "&groupingName=" + groupingName + "&userId=" + userId).succeed;
        }

        public List<GroupingModel> GetGroupingPageList(string userId, int pageIndex, int pageSize)
        {
            CheckResult result = HttpUtils.Get("/api/Grouping/GetGroupingPageList?key=" + Global.Setting.Token + "&userId=" + userId + "&pageIndex=" + pageIndex + "&pageSize=" + pageSize);
            return result.succeed && result.values != null ? JsonConvert.DeserializeObject<List<GroupingModel>>(result.values.ToString()) : new List<GroupingModel>();
        }

        public int GetGroupingDataTotal(string userId)
        {
            CheckResult result = HttpUtils.Get("/api/Grouping/GetGroupingDataTotal?key=" + Global.Setting.Token + "&userId=" + userId);
            // Returns 0 both when there are no groupings and when the call fails.
            return result.succeed && result.values != null ? Convert.ToInt32(result.values) : 0;
        }

        public bool DeleteGroupingByGroupingId(int grouping_id)
        {
            return HttpUtils.Get("/api/Grouping/DeleteGroupingByGroupingId?key=" + Global.Setting.Token + "&grouping_id=" + grouping_id).succeed;
        }

        public bool SetRolePermissions(PermissionsAllModel psModel)
        {
            return HttpUtils.Post("/api/Grouping/SetRolePermissions?key=" + Global.Setting.Token, JsonConvert.SerializeObject(psModel)).succeed;
        }

        public PermissionsAllModel GetPermissionsByGroupId(int grouping_id)
        {
            CheckResult result = HttpUtils.Get("/api/Grouping/GetPermissionsByGroupId?key=" + Global.Setting.Token + "&grouping_id=" + grouping_id);
            // Parsed into a PermissionsAllModel; null when the call fails.
            return result.succeed && result.values != null ? JsonConvert.DeserializeObject<PermissionsAllModel>(result.values.ToString()) : null;
        }

        public string GetPermissionByGroupId(int grouping_id)
        {
            CheckResult result = HttpUtils.Get("/api/Grouping/GetPermissionByGroupId?key=" + Global.Setting.Token + "&grouping_id=" + grouping_id);
            // Differs from GetPermissionsByGroupId by one letter in its name and by returning the
            // raw payload text instead of a parsed model.
            return result.succeed && result.values != null ? result.values.ToString() : "";
        }

        public bool JudgeData(int grouping_id)
        {
            // Reports only succeed; the payload is not read.
            return HttpUtils.Get("/api/Grouping/JudgeData?key=" + Global.Setting.Token + "&grouping_id=" + grouping_id).succeed;
        }
    }
}
