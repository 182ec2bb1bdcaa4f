/*
 * Declares feedback insert, a per-user list, and an all-users list paged and searched by
 * distributor id, with a total taking the same filters.
 */
using System;
using System.Collections.Generic;
using Selvania.Model;

namespace Selvania.IDAL
{
    /// <summary>
    /// 用户反馈信息数据
    /// </summary>
    public interface IUserFeedbackDAL
    {
        bool AddUserFeedbackByModel(UserFeedbackModel model);
        List<UserFeedbackModel> GetUserFeedbackListByUserId(string userId);
        List<UserFeedbackModel> GetUserFeedbackListAll(int distributorId, int pageIndex, int pageSize, string seachStr);
        int GetUserFeedbackTotal(int distributorId, string seachStr);
    }
}
