/*
 * Declares user configuration writes: config detail saves, raw set and where updates, member level
 * and group maintenance, data clearing in one pass or by page size with a row count, shop updates,
 * and paged config reads by creation date.
 */
using System;
using System.Collections.Generic;
using Selvania.Model;

namespace Selvania.IDAL
{
    public interface IUserConfigDAL
    {
        int SaveConfigdetailList(UserModuleConfigdetailModel configdetailModel);
        bool UpdateUserconfig(String set, String where);
        bool Update_memberlevel(List<sv_memberlevel> list, String user_id);
        bool Delete_memberlevel(int id, string user_id);
        bool Delete_Membergroup(int id, string user_id);
        bool UpdateMembergroup(int id, string name, string user_id);
        bool Disposetag(int id, string name, string color, string user_id);
        /// <summary>
        /// Both clearing calls take the same string array and user id; the second adds pageSize.
        /// </summary>
        bool ClearData(string[] strin, string user_id);
        bool ClearDataBySize(string[] strin, string user_id, int pageSize);
        int GetClearDataRowCount(string user_id);
        Boolean UpdateShop(sv_userinfo model);
        Boolean DeductionSmsByUserid(sms_smslist model);
        List<sv_userconfig> GetUserConfigList(int pageIndex, int pageSize, string creationDate);
        int GetUserConfigTotal(string creationDate);
        void AnniversaryOfRemind();
    }
}
