/*
 * Submits feedback and reads it back, either for one user or as a paged, searchable list filtered
 * by distributor. Failed calls yield false, an empty list or 0.
 */
using static Selvania.Common.Global;
using Selvania.IDAL;
using Selvania.Model;
using System;
using System.Collections.Generic;
using DAL;
using Newtonsoft.Json;
using Selvania.Common;

namespace Selvania.DAL
{
    /// <summary>
    /// 用户反馈信息数据
    /// </summary>
    public partial class UserFeedbackDAL : IUserFeedbackDAL
    {
        /// <summary>
        /// Posts the feedback as JSON; returns true only when the call succeeded.
        /// </summary>
        public bool AddUserFeedbackByModel(UserFeedbackModel model)
        {
            return HttpUtils.Post("/api/UserFeedback/AddUserFeedbackByModel?key=" + Global.Setting.Token, JsonConvert.SerializeObject(model)).succeed;
        }

        /// <summary>
        /// Returns one user's feedback, or an empty list on failure.
        /// </summary>
        public List<UserFeedbackModel> GetUserFeedbackListByUserId(string userId)
        {
            CheckResult result = HttpUtils.Get("/api/UserFeedback/GetUserFeedbackListByUserId?key=" + Global.Setting.Token + "&userId=" + userId);
            return result.succeed && result.values != null ? JsonConvert.DeserializeObject<List<UserFeedbackModel>>(result.values.ToString()) : new List<UserFeedbackModel>();
        }

        /// <summary>
        /// Sends distributorId, page index and page size as numbers and seachStr as raw text.
        /// GetUserFeedbackTotal takes the same distributor and search pair for the total.
        /// </summary>
        public List<UserFeedbackModel> GetUserFeedbackListAll(int distributorId, int pageIndex, int pageSize, string seachStr)
        {
            CheckResult result = HttpUtils.Get("/api/UserFeedback/GetUserFeedbackListAll?key=" + Global.Setting.Token + "&distributorId=" + distributorId + "&pageIndex=" + pageIndex + "&pageSize=" + pageSize + "&seachStr=" + seachStr);
            return result.succeed && result.values != null ? JsonConvert.DeserializeObject<List<UserFeedbackModel>>(result.values.ToString()) : new List<UserFeedbackModel>();
        }

        /// <summary>
        /// Returns the count for the same filter, or 0 on failure.
        /// </summary>
        public int GetUserFeedbackTotal(int distributorId, string seachStr)
        {
            CheckResult result = HttpUtils.Get("/api/UserFeedback/GetUserFeedbackTotal?key=" + Global.Setting.Token + "&distributorId=" + distributorId + "&seachStr=" + seachStr);
            return result.succeed && result.values != null ? Convert.ToInt32(result.values) : 0;
        }
    }
}
