/*
 * Declares salesclerk data access: paging, account existence checks, one operate call returning an
 * int, password change and check, catering authorization and catering login. Only signatures are
 * given.
 */
using System;
using System.Collections.Generic;
using Selvania.Model;

namespace Selvania.IDAL
{
    public interface ISalesclerkDAL
    {
        List<SalesclerkModel> GetSalesclerkPageList(string user_id, int pageIndex, int pageSize);
        bool ExistsAccount(string userId, int salesclerkid, string account);
        /// <summary>
        /// GetSalesclerkModelBySalesclerkId is overloaded: this form takes the numeric id, and the
        /// next takes a where string, so that string is not an id.
        /// </summary>
        SalesclerkModel GetSalesclerkModelBySalesclerkId(int salesclerkId);
        SalesclerkModel GetSalesclerkModelBySalesclerkId(string where);
        int OperateSalesclerk(SalesclerkModel model);
        int DataCount(string userid);
        int GetSalesclerkCount(string userid);
        bool DeleteSalesclerk(int salesclerkId, string userId);
        int ChangePwd(string oldPassword, string newPassword, int salesclerkId);
        int CheckPwd(string opass, string userid);
        bool AuthorizeWechatCateringBySalesclerkId(string userId, int salesclerkId, bool operateType);
        CheckResult CateringSalesclerkLogin(string userName, string password, string loginIp);
    }
}
