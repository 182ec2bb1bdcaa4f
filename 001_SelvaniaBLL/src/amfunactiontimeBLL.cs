/*
 * Reads and writes app function permission records through the permission DAL given to the
 * constructor. It adds a record, lists records by a filter string, gets permissions by version
 * name, checks a phone number and lists actions by a code. Every method returns the DAL's result
 * unchanged.
 */
using Selvania.IBLL;
using Selvania.IDAL;
using Selvania.Model;
using System.Collections.Generic;

namespace Selvania.BLL
{
    /// <summary>
    /// App功能权限
    /// </summary>
    public  class amfunactiontimeBLL : IamfunactiontimeBLL
    {
        /// <summary>
        /// The DAL is set once in the constructor and is readonly, so every method uses the same
        /// instance.
        /// </summary>
        readonly IamfunactiontimeDAL dal;
        public amfunactiontimeBLL(IamfunactiontimeDAL idal)
        {
            this.dal = idal;
        }

        /// <summary>
        /// 插入一条信息到amfunactiontime表中
        /// </summary>
        /// <returns></returns>
        public int AddPermissions(amfunactiontime u)
        {
            return dal.AddPermissions(u);
        }

        /// <summary>
        /// 查询amfunactiontime表里ac_type=0基础版所有数据
        /// </summary>
        /// <returns></returns>
        public List<amfunactiontime> GetPermissions(string obj)
        {
            return dal.GetPermissions(obj);
        }


        public string GetPermissionsByVersionName(string versionname)
        {
            return dal.GetPermissionsByVersionName(versionname);
        }

        public int IsSavePhone(string phone)
        {
            return dal.IsSavePhone(phone);
        }

        /// <summary>
        /// 根据根据手机获取ac_id
        /// </summary>
        /// <param name="s">1的时候获取专业版,2的时候获取教育版,</param>
        /// <returns></returns>
        public List<amfunactiontime> ActionAll(string s)
        {
            return dal.ActionAll(s);
        }
    }
}
