/*
 * Declares the order data contract: cancelling and reducing ordered items, deleting list rows,
 * reading print queues and pending lists, and marking print state. Only signatures are given, so
 * each implementation decides the behaviour.
 */
using System;
using System.Collections.Generic;
using Selvania.Model;

namespace Selvania.IDAL
{
    public interface IOrderDAL
    {
        CheckResult CancelSubtractWithOrderFoodNumberWithCatering(long orderProductId, double num);
        CheckResult CancelWithOrderWithTable(string userId, long sv_without_list_id);
        CheckResult DeleteWithOrderListById(long withListId);
        List<order_list> GetMobileOrderListPrintByUserId(string userId, bool sign = true);
        int GetMobileOrderToPayCountByUserId();
        order_list GetOrderListByOrderId(string orderId);
        long GetPrinterId(string product);
        TakeOutFoodOrderInfoAPIModel GetTakeOutFoodAPIInfoByOrderId(long orderId, string userId);
        List<OrderListExtendModel> GetTakeOutFoodAPIPrintDataByUserId(string userId);
        List<order_list> GetTakeOutFoodOrderAddListPrintByUserId(bool needprint);
        List<order_list> GetWithOrderPaidWaitingListPrint();
        List<order_list> GetWithOrderReturnListPrint(bool needprint);
        /// <summary>
        /// This is a paged read: PageSize and Page pick the slice, and toPage is an out value the
        /// implementation must assign before returning. selectType is -1 when the caller omits it.
        /// </summary>
        List<without_list> GetWithoutList(bool isAntiSettlement, int tableId, int PageSize, int Page, out int toPage, int selectType = -1);
        CheckResult OperateCateringMobileOrderByWithOutOrderId(long withOutOrderId, int operateType);
        CheckResult OperateWithOrderFoodNumber(string userId, long orderProductId, int num, int operateType);
        /// <summary>
        /// type defaults to 0, so callers that pass only the two ids get that variant.
        /// </summary>
        bool SignOrderListPrintStateById(long orderId, long orderProductId, int type=0);
        CheckResult SubtractWithOrderFoodNumber(long orderProductId, double num);
        CheckResult SubtractWithOrderFoodNumberWithCatering(long orderProductId, double num);
        /// <summary>
        /// setRow, where and setOffLineRow are plain strings, so the implementation defines their
        /// format.
        /// </summary>
        CheckResult UpdateTableRowByRowName(string tableName, string setRow, string where, string setOffLineRow);
    }
}
