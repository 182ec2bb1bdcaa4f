using System;
using System.Collections.Generic;
using System.Linq;
using Selvania.IDAL;
using C_O = Selvania.Common.Objects;
using Selvania.Model;
namespace Selvania.DAL
{
    /// <summary>
    /// 菜单减费
    /// </summary>
    public partial class CateringChargingDAL : ICateringChargingDAL
    {
        /// <summary>
        /// 操作菜单减费
        /// </summary>
        /// <param name="model">菜单减费实体类</param>
        /// <returns>true/false</returns>
        public bool OperateCateringCharging(CateringChargingModel model)
        {
            // Always reports failure without touching the model or the database, so callers see
            // every save as unsuccessful.
            return false;
        }

        /// <summary>
        /// 删除菜单减费
        /// </summary>
        /// <param name="chargingId">菜单id</param>
        /// <param name="userId">当前用户id</param>
        /// <param name="modified_by">操作人</param>
        /// <returns>true/false</returns>
        public bool DeleteCateringCharging(int chargingId, string userId, int modified_by)
        {
            // Every call throws a plain Exception, so callers must catch it or avoid calling this
            // method.
            throw new Exception();
        }

        /// <summary>
        /// 根据id获取菜单减费
        /// </summary>
        /// <param name="chargingId">菜单id</param>
        /// /// <param name="userId">当前用户id</param>
        /// <returns>菜单减费实体类</returns>
        public CateringChargingModel GetCateringChargingModelById(int chargingId, string userId)
        {
            // Throws instead of returning a model, so there is no null result to check for here.
            throw new Exception();
        }

        /// <summary>
        /// 根据当前用户获取菜单减费数量
        /// </summary>
        /// <param name="userId">当前用户ID</param>
        /// <param name="seachStr">查询条件</param>
        /// <returns></returns>
        public int GetCateringChargingTotal(string userId, string seachStr,EnumChargingAddType queryType=EnumChargingAddType.全部)
        {
            // Throws before queryType or seachStr are used, so no count is ever produced.
            throw new Exception();
        }


        /// <summary>
        /// 根据当前用户菜单减费列表
        /// </summary>
        /// <param name="userId">当前用户ID</param>
        /// <param name="pageIndex">页面索引，第一页为1</param>
        /// <param name="pageSize">页面大小</param>
        /// <param name="seachStr">查询条件</param>
        /// <returns>菜单减费集合</returns>
        public List<CateringChargingModel> GetCateringChargingPageListByUserId(string userId, int pageIndex, int pageSize, string seachStr, EnumChargingAddType queryType = EnumChargingAddType.全部)
        {
            // Throws for any page arguments, including a pageIndex of 0 or a pageSize of 0.
            throw new Exception();
        }

        /// <summary>
        /// 查看当前用户下菜单减费名称是否重复
        /// </summary>
        /// <param name="chargingId"></param>
        /// <param name="userId">当前用户id</param>
        /// <param name="name">菜单减费名称</param>
        /// <returns></returns>
        public bool ExistsCateringChargingByName(int chargingId, string userId, string name)
        {
            // Throws instead of answering, so name uniqueness cannot be checked through this
            // class.
            throw new Exception();
        }


    }
}
