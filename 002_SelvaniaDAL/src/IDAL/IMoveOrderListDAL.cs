/*
 * Declares data access for mobile orders. It covers adding orders, several list and total queries
 * by user or shop, lookups by id or order number, status changes, processing, evaluated products,
 * and merchant deletion.
 */
using System;
using System.Collections.Generic;
using Selvania.Model;

namespace Selvania.IDAL
{
    /// <summary>
    /// 移动端订单
    /// </summary>
    public interface IMoveOrderListDAL
    {
        bool AddMoveOrder(MoveOrderListModel model);
        List<MoveOrderListModel> GetMoveOrderList(string user_id, int shopUserId, int pageIndex, int pageSize, int orderType, string seach);
        /// <summary>
        /// The lookup comes in three forms: by user and id, by id alone, or by id and user with the
        /// arguments reversed in GetMoveOrdeInfoByOrderId.
        /// </summary>
        MoveOrderListModel GetMoveOrderInfo(string user_id, int orderId);
        MoveOrderListModel GetMoveOrderInfo(int orderId);
        bool UpdateMoveOrderStateByOrderId(int orderId, int order_state);
        bool WeiXinOderList(string orderNumber);
        List<MoveOrderProductModel> GetMoveOrderProductListByUserId(string userId, int pageIndex, int pageSize, string seach, int orderType);
        bool UpdateOrderStatus(int move_order_id, int orderType);
        MoveOrderListModel GetMoveOrderProductInfoByOrderNum(string orderNum);
        /// <summary>
        /// Pair this with GetMoveOrderTotal using the same user_id, seach and where.
        /// </summary>
        List<MoveOrderListModel> GetMoveOrderList(string user_id, int pageIndex, int pageSize, string seach, string where);
        int GetMoveOrderTotal(string user_id, string seach, string where);
        MoveOrderListModel GetMoveOrdeInfoByOrderId(int orderId, string user_id);
        /// <summary>
        /// This overload processes by user_id and a type. The overload below processes by
        /// shopUserId.
        /// </summary>
        bool ProcessOrder(int orderId, string user_id, int type);
        List<MoveOrderListModel> GetMoveOrderStayShopList(int shopUserId, string userId, int pageIndex, int pageSize, string seach, int orderType);
        bool ProcessOrder(int orderId, int shopUserId);
        List<MoveOrderProductModel> GetEvaluateProductList(int shopUserId, int pageIndex, int pageSize, bool is_evaluate);
        /// <summary>
        /// Pair this with GetEvaluateProductList using the same shopUserId and is_evaluate.
        /// </summary>
        int GetEvaluateProducTotal(int shopUserId, bool is_evaluate);
        CheckResult MerchantDeletedByOrderId(MoveOrderListModel model);
    }
}
