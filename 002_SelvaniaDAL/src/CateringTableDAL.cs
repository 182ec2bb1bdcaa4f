using System;
using System.Collections.Generic;
using System.Data.SQLite;
using Selvania.IDAL;
using Selvania.Model;
using Selvania.Common;
using System.Data.Sql;
using System.Data.SqlClient;
using Newtonsoft.Json;

namespace Selvania.DAL
{
    /// <summary>
    /// 开台桌台
    /// </summary>
    public class CateringTableDAL : ICateringTableDAL
    {

        /// <summary>
        /// 删除开台桌台
        /// </summary>
        /// <param name="tableId">桌台Id </param>
        /// /// <param name="userId">操作者Id-经理</param>
        /// <param name="modified_by">操作人Id-员工</param>
        /// <returns></returns>
        public bool DeleteCateringTable(int tableId, string userId, int modified_by)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// 判断桌台名称是否已存在
        /// </summary>
        /// <param name="name">桌台名称</param>
        /// <param name="tableId">桌台Id</param>
        /// <param name="userId">用户Id</param>
        ///  <param name="useUserId">使用用户Id</param>
        /// <returns></returns>
        public bool ExistsCateringTableByName(string name, int regionId, int tableId, string userId, string useUserId)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// 并台  => 原(主要) 并到 新(次)
        /// </summary>
        /// <param name="mainTableId">主台桌Id</param>
        /// <param name="orderListId">主订单Id</param>
        /// <param name="userId">操作人Id</param>
        /// <param name="newTableId">次要台桌Id</param>
        /// <returns></returns>
        public CheckResult FightTableChangeToNewTable(int mainTableId, long orderListId, string userId, int newTableId)
        {
            CheckResult checkResult = new CheckResult();
            checkResult.succeed = false;
            // Only the token and the three ids are sent; userId is not part of the request. The
            // server result replaces the object built above, including its succeed flag.
            checkResult = global::DAL.HttpUtils.Get("/Catering/FightTableChangeToNewTable" + "?key=" + Global.Setting.Token + "&mainTableId=" + mainTableId + "&orderListId=" + orderListId  + "&newTableId=" + newTableId);
            return checkResult;

        }

        /// <summary>
        /// 获取后台列表信息
        /// </summary>
        /// <param name="queryModel"></param>
        /// <returns></returns>
        public CashierRegionTableInfoModel GetCashierRegionTableInfoByQueryModel(CashierRegionTableQueryInfo queryModel)
        {
            throw new NotImplementedException();
        }
        /// <summary>
        /// 根据用户Id和查询参数获取 分页开台区域列表
        /// </summary>
        /// <param name="regionId">区域Id</param>
        /// <param name="pageIndex">第几页</param>
        /// <param name="pageSize">每页数量</param>
        /// <param name="seachStr">查询参数</param>
        /// <param name="userId">用户Id</param>
        /// <param name="storeUserId">门店用户ID</param>
        /// <returns></returns>
        public List<CateringTableModel> GetCateringTablePageListByUserId(int regionId, int pageIndex, int pageSize, string seachStr, string userId, string storeUserId)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// 根据用户ID和查询参数获取开台区域数量
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="seachStr"></param>
        /// <param name="regionId"></param>
        /// <param name="storeUserId"></param>
        /// <returns></returns>
        public int GetCateringTableTotal(int regionId, string seachStr, string userId, string storeUserId)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// 根据状态查询类型，获取开台桌台数量
        /// </summary>
        /// <param name="queryId">状态查询类型</param>
        /// <param name="queryType">查询类型,0(默认):根据查询类型 查询桌台数量 ,1根据门店查询桌台数量</param>
        /// <returns></returns>
        public int GetTableUsingByStateTotal(int queryId, int queryType = 0)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// 根据桌台Id  和 操作员ID 获取对应的subBill订单集合
        /// </summary>
        /// <param name="tableId"></param>
        /// <param name="userId"></param>
        /// <returns></returns>
        public List<without_list> GetWithoutListByTableId(int tableId, string userId)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// 操作开台桌台（1新增0修改）
        /// </summary>
        /// <param name="model">开台区域模型</param>
        /// <returns></returns>
        public CheckResult OperateCateringTable(CateringTableModel model)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// 根据操作类型操作桌台信息
        /// </summary>
        /// <param name="operateModel">桌台操作信息</param>
        /// <returns></returns>
        public CheckResult OperateCateringTableByOperateType(OperateCateringTableModel operateModel)
        {
            CheckResult checkResult = new CheckResult();
            checkResult.succeed = false;
            // The operation model is sent as the JSON body. The server result replaces the
            // default, which had succeed set to false.
            checkResult = global::DAL.HttpUtils.Post("/Catering/OperateCateringTableByOperateType" + "?key=" + Global.Setting.Token, JsonConvert.SerializeObject(operateModel), "");
            return checkResult;
        }
        /// <summary>
        /// 并台
        /// </summary>
        /// <param name="mergeOutWithoutListId">被并出的台桌的订单列表Id</param>
        /// <param name="mergeIntoWithoutListId">要合并进的台桌的订单列表Id</param>
        /// <param name="mergeIotoTableId">要合并到的桌台Id（生成新的合并单，分表插入或者新生成的表）</param>
        /// <returns></returns>
        public CheckResult AndCateringTable(long mergeOutWithoutListId, long mergeIntoWithoutListId, int mergeIotoTableId)
        {
            CheckResult checkResult = new CheckResult();
            checkResult.succeed = false;
            // Only succeed is copied from the server reply. Its values and any message are
            // dropped, so callers learn only whether the merge succeeded.
            CheckResult getDataResult = global::DAL.HttpUtils.Get("/Catering/AndCateringTable" + "?key=" + Global.Setting.Token + "&mergeOutWithoutListId=" + mergeOutWithoutListId + "&mergeIntoWithoutListId=" + mergeIntoWithoutListId + "&mergeIotoTableId=" + mergeIotoTableId);

            checkResult.succeed = getDataResult.succeed;
            return checkResult;

        }

        /// <summary>
        /// 验证开台桌台
        /// </summary>
        /// <param name="userId">当前经理的Id</param>
        /// <param name="tableId">桌台Id</param>
        /// <returns></returns>
        public bool VerificationCateringTable(string userId, int tableId)
        {
            throw new NotImplementedException();
        }
    }
}
