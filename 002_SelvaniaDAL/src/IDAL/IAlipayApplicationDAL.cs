/*
 * Declares data access for Alipay application records: adding one, counting a user's records by
 * state and applyType (both default to 0), fetching one by user and id, and listing a user's
 * records.
 */
using System;
using System.Collections.Generic;
using Selvania.Model;

namespace Selvania.IDAL
{
    public interface IAlipayApplicationDAL
    {
        bool AddAlipayApplicationInfo(AlipayApplicationModel model);
        int GetAlipayApplicationCount(string userId, int state = 0, int applyType = 0);
        AlipayApplicationModel GetAlipayApplicationInfoByUserId(string userId, int alipayId);
        List<AlipayApplicationModel> GetAlipayApplicationList(string userId, int applyType = 0);
    }
}
