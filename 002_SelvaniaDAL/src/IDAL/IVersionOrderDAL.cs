/*
 * Declares a paged order list and count per user id, and a DateTime lookup by user id and version
 * id.
 */
using System;
using System.Collections.Generic;
using Selvania.Model;

namespace Selvania.IDAL
{
    /// <summary>
    /// 版本升降级支付
    /// </summary>
    public interface IVersionOrderDAL
    {
        List<sv_distributororder> GetOrderlist(int pageSize, int pageIndex, string userid);
        int GetOrdercount(string userid);
        DateTime getversioncorddate(string userid, int versionid);
    }
}
