/*
 * Stores and reads user feedback through the feedback DAL given to the constructor. One method
 * adds a record, one lists a single user's feedback, and two page through all feedback for a
 * distributor by search text and return its total.
 */
using Selvania.IBLL;
using Selvania.IDAL;
using Selvania.Model;
using System.Collections.Generic;

namespace Selvania.BLL
{
    public class UserFeedbackBLL : IUserFeedbackBLL
    {
        IUserFeedbackDAL dal;
        public UserFeedbackBLL(IUserFeedbackDAL idal)
        {
            dal = idal;
        }

        public bool AddUserFeedbackByModel(UserFeedbackModel model)
        {
            return dal.AddUserFeedbackByModel(model);
        }

        public List<UserFeedbackModel> GetUserFeedbackListByUserId(string userId)
        {
            // A blank or whitespace userId returns null without any query, so callers must check
            // for null and not only for an empty list.
            if (!string.IsNullOrWhiteSpace(userId))
            {
                return dal.GetUserFeedbackListByUserId(userId);
            }
            return null;
        }

        public List<UserFeedbackModel> GetUserFeedbackListAll(int distributorId, int pageIndex, int pageSize, string seachStr)
        {
            return dal.GetUserFeedbackListAll(distributorId, pageIndex, pageSize, seachStr);
        }

        public int GetUserFeedbackTotal(int distributorId, string seachStr)
        {
            return dal.GetUserFeedbackTotal(distributorId, seachStr);
        }
    }
}
