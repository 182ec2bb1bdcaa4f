/*
 * Declares user account data access: existence and duplicate checks for email, account number and
 * mobile; create and update through several OperateUserInfo variants; password changes for users
 * and salesclerks; shop, logo and login time updates; distributor login; and paged succession
 * records.
 */
using System;
using System.Collections.Generic;
using Selvania.Model;

namespace Selvania.IDAL
{
    /// <summary>
    /// 用户信息数据接入层
    /// </summary>
    public interface IUserInfoDAL
    {
        /// <summary>
        /// ChangePwd is overloaded: this form takes no user id and returns CheckResult, while the
        /// later form takes userId and returns an int.
        /// </summary>
        CheckResult ChangePwd(string oldPassword, string newPassword);
        List<sv_usershop> getGetMoveUserShoplist(string userid);
        bool IsUserIdExist(string user_id);
        List<sv_userinfo> getuserinfolist(string user_id);
        List<sv_userinfo> Getuserloginlist(string aupplyshop_id, string targetshop_id);
        bool DeleteIndustryType(int industrytype_id);
        MemberSimpleDesc GetMemberSimpleDesc(string user_id, DateTime sv_ul_regdate);
        int RetrieveUserInfo(string user_id);
        int DeleteUserInfo(string user_id);
        /// <summary>
        /// The three operate variants share ui, type and isSelf; OperateUserInfo3 and
        /// OperateUserInfo1 each add one extra int.
        /// </summary>
        int OperateUserInfo(sv_userinfo ui, string type, bool isSelf);
        int OperateUserInfo3(sv_userinfo ui, string type, bool isSelf, int l);
        int OperateUserInfo1(sv_userinfo ui, string type, bool isSelf, int co);
        List<amaction> GetFunctionPackage();
        List<sv_userindustrytype> GetIndustryTypeIndex(string name);
        List<sv_userindustrytype> GetIndustryType(int industrytype_id, string type);
        /// <summary>
        /// IsSameEmail and IsSameAccountNo return an int while IsSameMobile returns CheckResult, so
        /// callers read the three results differently.
        /// </summary>
        int IsSameEmail(string user_id, string email);
        int IsSameAccountNo(string user_id, string acountno);
        CheckResult IsSameMobile(string user_id, string mobile);
        sv_userinfo GetUserInfoDetail(string user_id, int type, int p2);
        sv_userinfo_total GetUserInfoList(string name, int status, int page, int count, int v);
        sv_userinfo GetUserInfoByAccount(string account);
        int ChangePwd(string oldPassword, string newPassword, string userId);
        int ChangeSalesclerkPwd(string oldPassword, string newPassword, string userId, int salesclerkId);
        bool UpdateLogo(string userId, string url, int id);
        int l(string distributor_id, string sv_d_loginpwd);
        int UpdateUserInfo(string d, string xinpwd, string con, string co);
        int A(amfunactiontime a);
        int distributor_id(string app);
        bool OperateMoveUserShopInfo(sv_usershop model);
        sv_usershop GetMoveUserShopInfoByUserId(string user_id);
        bool UpdateUserVersionid(string user_id);
        bool SetDeliveryInfo(sv_userconfig model);
        int GetUserShopTotal(string queryTime);
        List<sv_usershop> GetUserShopPageList(string queryTime, int pageIndex, int pageSize);
        bool UpdateLastLoginTime(string userName);
        sv_distributor DistributorLogin(string userName, string passWord);
        sv_distributor DistributorInfoById(int distributorId);
        /// <summary>
        /// The list and the total take the same user, search and date range strings, so the total
        /// matches the pages of the list only when the filters match.
        /// </summary>
        List<SuccessionModel> GetSuccessionListByUserId(string user_id, int pageIndex, int pageSize, string seachStr, string startDate, string endDate);
        int GetSuccessionTotal(string user_id, string seachStr, string startDate, string endDate);
        sv_userinfo Getuserinfo(string user_id);
    }
}
