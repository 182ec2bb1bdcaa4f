/*
 * Declares data access for role groupings. It covers listing, paging and counting, create or
 * update, app configuration, duplicate-name checks, deletion, role permissions, and an existence
 * check named JudgeData.
 */
using System;
using System.Collections.Generic;
using Selvania.Model;

namespace Selvania.IDAL
{
    public interface IGroupingDAL
    {
        List<GroupingModel> GetGroupingList(string userId);
        GroupingModel GetGroupingModelByGroupingId(int grouping_id);
        bool OperateGrouping(GroupingModel model);
        bool OperateGroupingAppConfig(GroupingModel model);
        /// <summary>
        /// Reads back the app configuration for a grouping id as a string.
        /// </summary>
        string GetRoleAppConfig(int groupingid);
        bool ExistsGroupingName(int grouping_id, string groupingName, string userId);
        List<GroupingModel> GetGroupingPageList(string userId, int pageIndex, int pageSize);
        int GetGroupingDataTotal(string userId);
        bool DeleteGroupingByGroupingId(int grouping_id);
        bool SetRolePermissions(PermissionsAllModel psModel);
        /// <summary>
        /// Returns the full PermissionsAllModel. The method below returns the permissions as a
        /// string instead.
        /// </summary>
        PermissionsAllModel GetPermissionsByGroupId(int grouping_id);
        string GetPermissionByGroupId(int grouping_id);
        bool JudgeData(int grouping_id);
    }
}
