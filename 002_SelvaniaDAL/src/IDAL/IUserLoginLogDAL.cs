/*
 * Declares a login log insert plus a per-user list paged by index and size and a total, both
 * filtered by search text and start and end date strings.
 */
using System;
using System.Collections.Generic;
using Selvania.Model;

namespace Selvania.IDAL
{
    public interface IUserLoginLogDAL
    {
        bool AddUserLoginLog(UserLoginLogModel model);
        List<UserLoginLogModel> GetUserLoginLogListByUserId(string user_id, int pageIndex, int pageSize, string seachStr, string startDate, string endDate);
        int GetUserLoginLogTotal(string user_id, string seachStr, string startDate, string endDate);
    }
}
