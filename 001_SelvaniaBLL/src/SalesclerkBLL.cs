/*
 * Business-layer wrapper for store clerks. It covers account-name checks, lookup by id or by
 * caller-supplied where text, create-or-update, paging, counts, deletion, password change and
 * check, and catering authorization and login. Most methods forward to the ISalesclerkDAL received
 * in the constructor. ChangePwd and CheckPwd add a guard and hash each password with
 * EncryptHelper.MD5Encrypt before the data layer sees it, returning 0 when an input is blank.
 * CateringSalesclerkLogin hands its password to the data layer as received.
 */
using System.Collections.Generic;
using Selvania.Model;
using Selvania.IDAL;
using Selvania.Common;

namespace Selvania.BLL
{
    public class SalesclerkBLL : IBLL.ISalesclerkBLL
    {

        /// <summary>
        /// This field is set only in the constructor and shared by every method.
        /// </summary>
        private ISalesclerkDAL dal;
        public SalesclerkBLL(ISalesclerkDAL idal)
        {
            this.dal = idal;
        }

        /// <summary>
        /// 判断店员账号(用户名)是否存在，兼容于店员编辑
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="salesclerkid"></param>
        /// <param name="account"></param>
        /// <returns></returns>
        public bool ExistsAccount(string userId, int salesclerkid, string account)
        {
            return dal.ExistsAccount(userId, salesclerkid, account);
        }


        /// <summary>
        /// 根据店员id获取门店店员信息
        /// </summary>
        /// <param name="salesclerkId"></param>
        /// <returns></returns>
        public SalesclerkModel GetSalesclerkModelBySalesclerkId(int salesclerkId)
        {
            return dal.GetSalesclerkModelBySalesclerkId(salesclerkId);
        }

        /// <summary>
        /// 自定义where条件获取门店店员信息
        /// </summary>
        public SalesclerkModel GetSalesclerkModelBySalesclerkId(string where)
        {
            // This overload shares its name with the id lookup and is chosen by its string
            // argument. The where text goes to the data layer unchanged.
            return dal.GetSalesclerkModelBySalesclerkId(where);
        }


        /// <summary>
        /// 编辑门店店员信息，插入或修改
        /// </summary>
        /// <param name="model"></param>
        public int OperateSalesclerk(SalesclerkModel model)
        {
            // The data layer's int result is returned as is, for both insert and update.
            return dal.OperateSalesclerk(model);

        }



        /// <summary>
        /// 分页获取门店店员列表
        /// </summary>
        public List<SalesclerkModel> GetSalesclerkPageList(string userid, int pageIndex, int pageSize)
        {
            return dal.GetSalesclerkPageList(userid, pageIndex, pageSize);
        }

        /// <summary>
        /// 返回店员总数
        /// </summary>
        public int DataCount(string userid)
        {
            // Both this and GetSalesclerkCount take only userid and forward to separate data-layer
            // methods. Their results are returned unchanged.
            return dal.DataCount(userid);
        }

        /// <summary>
        /// 获取店员数
        /// </summary>
        /// <returns></returns>
        public int GetSalesclerkCount(string userid)
        {
            return dal.GetSalesclerkCount(userid);
        }

        /// <summary>
        /// 删除门店店员。
        /// </summary>
        public bool DeleteSalesclerk(int salesclerkId, string userId)
        {
            return dal.DeleteSalesclerk(salesclerkId, userId);
        }

        public CheckResult OperatorLogin(UserLogin ul)
        {
            CheckResult mr = new CheckResult();
            return mr;
        }

        /// <summary>
        /// 修改密码
        /// </summary>
        /// <param name="newPassword"></param>
        /// <param name="oldPassword"></param>
        /// <param name="salesclerkId"></param>
        /// <returns></returns>
        public int ChangePwd(string oldPassword, string newPassword, int salesclerkId)
        {
            // All three conditions must hold: both passwords must be non-null and contain
            // non-whitespace characters, and salesclerkId must be at least 1. For example,
            // salesclerkId 0 or an oldPassword of " " returns 0 without a data-layer call.
            if (!string.IsNullOrWhiteSpace(oldPassword) && !string.IsNullOrWhiteSpace(newPassword) && salesclerkId > 0)
            {
                // Both passwords are hashed the same way, so the data layer receives only hashes,
                // in the same form CheckPwd produces.
                return dal.ChangePwd(EncryptHelper.MD5Encrypt(oldPassword), EncryptHelper.MD5Encrypt(newPassword), salesclerkId);
            }
            // Invalid input gives 0, the same value a data-layer result of 0 would give.
            return 0;
        }


        /// <summary>
        /// 检测密码
        /// </summary>
        /// <returns></returns>
        public int CheckPwd(string passowrd, string userid)
        {
            // Both the password and userid must be non-blank. Otherwise 0 is returned and the data
            // layer is skipped.
            if (!string.IsNullOrWhiteSpace(passowrd) && !string.IsNullOrWhiteSpace(userid))
            {
                // The password is hashed with the same helper as in ChangePwd, so both methods
                // hand the data layer matching hash forms.
                string opass = EncryptHelper.MD5Encrypt(passowrd);
                return dal.CheckPwd(opass, userid);
            }
            return 0;
        }

        /// <summary>
        /// 授权或取消微信餐饮
        /// </summary>
        /// <returns></returns>
        public bool AuthorizeWechatCateringBySalesclerkId(string userId, int salesclerkId, bool operateType)
        {
            // operateType selects the action: true or false is passed straight through.
            return dal.AuthorizeWechatCateringBySalesclerkId(userId, salesclerkId, operateType);
        }


        /// <summary>
        /// 微信餐饮店员登录验证
        /// </summary>
        public CheckResult CateringSalesclerkLogin(string userName, string password, string loginIp)
        {
            // userName, password and loginIp are forwarded as received. No hashing or blank check
            // is applied here.
            return dal.CateringSalesclerkLogin(userName, password, loginIp);
        }

    }
}
