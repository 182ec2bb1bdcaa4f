/*
 * Business-layer wrapper for groupings. It handles listing, paging, create-or-update, deletion,
 * name checks, per-grouping app configuration and permission settings. Each method forwards to the
 * IGroupingDAL supplied to the constructor and returns its result. The one rule enforced in this
 * class is in SetRolePermissions, which rejects non-positive grouping ids before any data access.
 */
using Selvania.IDAL;
using Selvania.Model;
using System.Collections.Generic;

namespace Selvania.BLL
{
    public class GroupingBLL : IBLL.IGroupingBLL
    {
        /// <summary>
        /// This field is assigned only in the constructor and shared by every method. A null
        /// argument would first fail on a method call, not at construction.
        /// </summary>
        private IGroupingDAL dal;
        public GroupingBLL(IGroupingDAL iGroupingDAL)
        {
            dal = iGroupingDAL;
        }



        /// <summary>
        /// 获得分组数据列表
        /// </summary>
        public List<GroupingModel> GetGroupingList(string userId)
        {
            return dal.GetGroupingList(userId);
        }
        /// <summary>
        ///根据GroupingId查询分组数据。
        /// </summary>
        public GroupingModel GetGroupingModelByGroupingId(int grouping_id)
        {
            // The lookup is by grouping id alone, with no userId to narrow it.
            return dal.GetGroupingModelByGroupingId(grouping_id);
        }
        /// <summary>
        /// 新增或修改分组数据
        /// </summary>
        public bool OperateGrouping(GroupingModel model)
        {
            return dal.OperateGrouping(model);
        }
        /// <summary>
        /// 更新分组的系统设置
        /// </summary>
        public bool OperateGroupingAppConfig(GroupingModel model)
        {
            // This is separate from OperateGrouping. It sends the model to a dedicated data-layer
            // call for the grouping's app configuration, and GetRoleAppConfig reads that
            // configuration back as a string.
            return dal.OperateGroupingAppConfig(model);
        }
        /// <summary>
        /// 通过分组id获取分组对应配置
        /// </summary>
        /// <returns></returns>
        public string GetRoleAppConfig(int groupingid)
        {
            return dal.GetRoleAppConfig(groupingid);
        }
        /// <summary>
        /// 判断是否存在该分组名
        /// </summary>
        public bool ExistsGroupingName(int grouping_id, string groupingName, string userId)
        {
            // The argument order is grouping id, name, then userId, and it is forwarded in that
            // order. Passing the id of the grouping being edited lets callers check a name while
            // editing.
            return dal.ExistsGroupingName(grouping_id, groupingName, userId);
        }
        /// <summary>
        /// 分页获取分组数据列表
        /// </summary>
        public List<GroupingModel> GetGroupingPageList(string userId, int pageIndex, int pageSize)
        {
            // Pair this with GetGroupingDataTotal using the same userId to work out the number of
            // pages.
            return dal.GetGroupingPageList(userId, pageIndex, pageSize);
        }
        /// <summary>
        ///计算分组数据总条数
        /// </summary>
        public int GetGroupingDataTotal(string userId)
        {
            return dal.GetGroupingDataTotal(userId);
        }
        /// <summary>
        /// 删除分组
        /// </summary>
        public bool DeleteGroupingByGroupingId(int grouping_id)
        {
            // Deletion takes only the grouping id, with no userId.
            return dal.DeleteGroupingByGroupingId(grouping_id);
        }
        /// <summary>
        /// 根据分组id设置分组权限
        /// </summary>
        public bool SetRolePermissions(PermissionsAllModel psModel)
        {
            // The guard runs before the data layer is touched. For example, sp_grouping_id 0 or -1
            // returns false with no call. A null psModel throws a NullReferenceException at this
            // check.
            if (psModel.sp_grouping_id > 0)
                return dal.SetRolePermissions(psModel);
            else
                return false;
        }
        /// <summary>
        ///根据分组id查询权限列表
        /// </summary>
        public PermissionsAllModel GetPermissionsByGroupId(int grouping_id)
        {
            // Two permission readers exist: this one returns a PermissionsAllModel, and
            // GetPermissionByGroupId returns a string. Both are keyed only by grouping id.
            return dal.GetPermissionsByGroupId(grouping_id);
        }

        /// <summary>
        /// 根据分组ID获得分组权限
        /// </summary>
        /// <returns></returns>
        public string GetPermissionByGroupId(int grouping_id)
        {
            return dal.GetPermissionByGroupId(grouping_id);
        }

        /// <summary>
        /// 判定是否存在修改时间为0的数据
        /// </summary>
        /// <param name="grouping_id"></param>
        /// <returns></returns>
        public bool JudgeData(int grouping_id)
        {
            // The result of the data-layer check is forwarded without change.
            return dal.JudgeData(grouping_id);
        }
    }
}
