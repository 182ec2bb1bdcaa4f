using System;
using System.Collections.Generic;
using Selvania.IDAL;
using C_O = Selvania.Common.Objects;
using Selvania.Model;
namespace Selvania.DAL
{
    /// <summary>
    /// Every member throws a plain Exception, so no surcharge-to-product relation can be read or
    /// written through this class.
    /// </summary>
    public class CateringChargingRelationDAL : ICateringChargingRelationDAL
    {
        /// <summary>
        /// 添加菜单减费对应的商品
        /// </summary>
        /// <param name="productList">菜单减费商品对应实体类</param>
        /// <returns>true/false</returns>
        public CheckResult OperateCateringChargingRelation(List<CateringChargingRelationModel> productList)
        {
            // Throws for any list, whether null, empty or full, and never returns a CheckResult.
            throw new Exception();
        }

        /// <summary>
        /// 根据当前菜单减费id和当前所选的商品菜单id查找
        /// </summary>
        /// <param name="productIds"></param>
        /// <param name="chargingId"></param>
        /// <param name="userId"></param>
        /// <returns></returns>
        public List<CateringChargingRelationModel> GetProductListByProductIds(string productIds, int chargingId, string userId)
        {
            // Throws before productIds is parsed, so its expected format is not fixed by this
            // code.
            throw new Exception();
        }

        /// <summary>
        /// 删除菜单减费与商品菜单对应关系
        /// </summary>
        /// <param name="relationId">菜单减费与商品对应关系id</param>
        /// <param name="userId">当前用户id</param>
        /// <param name="modified_by">操作人</param>
        /// <returns>true/false</returns>
        public bool DeleteCateringChargingRelation(int relationId, string userId, int modified_by)
        {
            // Throws before any delete, so the relation row and the modified_by value are left
            // untouched.
            throw new Exception();
        }

        /// <summary>
        /// 根据id获取菜单减费与商品菜单对应关系
        /// </summary>
        /// <param name="relationId">关系id</param>
        /// <param name="userId">当前用户id</param>
        /// <returns>菜单减费与商品对应关系</returns>
        public CateringChargingRelationModel GetCateringChargingRelationModelById(int relationId, string userId)
        {
            // Throws instead of returning a relation, so there is never a null result to handle.
            throw new Exception();
        }

        /// <summary>
        /// 根据当前菜单减费获取对应商品数量
        /// </summary>
        /// <param name="userId">当前用户ID</param>
        /// <param name="chargingId">菜单减费id</param>
        /// <param name="seachStr">查询条件</param>
        /// <returns></returns>
        public int GetCateringChargingRelationTotal(int chargingId, string userId, string seachStr)
        {
            // Throws before chargingId, userId or seachStr are read, so no total is ever produced.
            throw new Exception();
        }


        /// <summary>
        /// 根据当前用户菜单减费与商品对应列表
        /// </summary>
        /// <param name="userId">当前用户ID</param>
        /// <param name="chargingId">菜单减费id</param>
        /// <param name="pageIndex">页面索引，第一页为1</param>
        /// <param name="pageSize">页面大小</param>
        /// <param name="seachStr">查询条件</param>
        /// <returns>菜单减费与商品对应关系集合</returns>
        public List<CateringChargingRelationModel> GetCateringChargingRelationPageListByUserId(int chargingId, string userId, int pageIndex, int pageSize, string seachStr)
        {
            // Throws for every argument combination, so paging values are never checked here.
            throw new Exception();
        }



    }
}
