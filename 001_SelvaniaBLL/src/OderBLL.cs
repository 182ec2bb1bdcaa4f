/*
 * Gives callers of IOderBLL access to order and catering operations by forwarding each call
 * unchanged to an OrderDAL created with the instance. The operations include reading an order,
 * changing dish quantities, deleting and cancelling ordering rows, and listing ordered items by
 * table with paging. They also cover marking print state, gathering receipt and take-out print
 * data, counting mobile orders and finding a product's printer. No method adds checks or
 * transformations beyond the parameter defaults on its own signature, so no rule about ids,
 * quantities or states is enforced here.
 */
using System.Collections.Generic;
using Selvania.IBLL;
using Selvania.IDAL;
using Selvania.DAL;
using Selvania.Model;
using static Selvania.Common.Global;

namespace Selvania.BLL
{
    public class OderBLL : IOderBLL
    {
        /// <summary>
        /// Created in the field initialiser rather than injected, so every call on this class
        /// reaches an OrderDAL.
        /// </summary>
        private readonly IOrderDAL dal = new OrderDAL();
        private readonly IUserInfoDAL udal = new UserInfoDAL();
        public order_list GetOrderListByOrderId(string orderId)
        {
            // The order id string is forwarded as given; a missing order yields whatever the data
            // layer returns.
            return dal.GetOrderListByOrderId(orderId);
        }

        /// <summary>
        /// 赠送/退菜 操作
        /// </summary>
        public CheckResult OperateWithOrderFoodNumber(string userId, long orderProductId, int num, int operateType)
        {
            // The user id, order line id, count and operation type go through unchanged, and the
            // data layer's CheckResult is returned as is.
            return dal.OperateWithOrderFoodNumber(userId, orderProductId, num, operateType);
        }

        /// <summary>
        /// 通过订单详情主键，删除除商品主分支分支菜外(不会匹配子菜)，并减少过单退单数，更新199桌台订单
        /// </summary>
        /// <param name="orderProductId"></param>
        /// <param name="num"></param>
        public CheckResult SubtractWithOrderFoodNumber(long orderProductId, double num)
        {
            // num is a double, so fractional quantities reach the data layer unaltered.
            return dal.SubtractWithOrderFoodNumber(orderProductId, num);
        }

        /// <summary>
        /// 通过订单详情主键，删除除商品主分支分支菜(赠菜)，并减少过单退单数
        /// </summary>
        /// <param name="orderProductId"></param>
        /// <param name="num"></param>
        public CheckResult SubtractWithOrderFoodNumberWithCatering(long orderProductId, double num)
        {
            // Takes the same order line id and fractional quantity as SubtractWithOrderFoodNumber
            // and forwards them to the catering variant.
            return dal.SubtractWithOrderFoodNumberWithCatering(orderProductId, num);
        }

        /// <summary>
        /// 通过订单详情主键，取消减少过单退单数
        /// </summary>
        /// <param name="orderProductId"></param>
        /// <param name="num"></param>
        public CheckResult CancelSubtractWithOrderFoodNumberWithCatering(long orderProductId, double num)
        {
            // Forwards the same kind of arguments as SubtractWithOrderFoodNumberWithCatering to
            // the matching data-layer call.
            return dal.CancelSubtractWithOrderFoodNumberWithCatering(orderProductId, num);
        }

        /// <summary>
        /// 通过userId和点菜表主键删除点菜表数据
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="sv_without_list_id"></param>
        public CheckResult CancelWithOrderWithTable(string userId, long sv_without_list_id)
        {
            // The user id and the ordering-row key are both passed on, with no check made here.
            return dal.CancelWithOrderWithTable(userId, sv_without_list_id);
        }

        public CheckResult UpdateTableRowByRowName(string tableName, string setRow, string @where, string setOffLineRow = null)
        {
            // The table name, set text and where text are passed as raw strings; setOffLineRow
            // stays null unless the caller supplies it.
            return dal.UpdateTableRowByRowName(tableName, setRow, @where, setOffLineRow);
        }

        /// <summary>
        /// 通过点菜订单详情ID删除订单详情信息 及其与之有联系的数据
        /// </summary>
        /// <param name="withListId"></param>
        /// <returns></returns>
        public CheckResult DeleteWithOrderListById(long withListId)
        {
            // The ordering-row id goes through unchanged, together with whatever related deletions
            // the data layer performs.
            return dal.DeleteWithOrderListById(withListId);
        }

        /// <summary>
        /// 获取点菜列表
        /// </summary>
        /// <param name="isAntiSettlement">反结账状态下显示无账单数据</param>
        /// <param name="tableId"></param>
        /// <param name="Page"></param>
        /// <param name="PageSize"></param>
        /// <param name="toPage"></param>
        /// <param name="selectType"></param>
        /// <returns></returns>
        public List<without_list> GetWithoutList(bool isAntiSettlement, int tableId, int Page, int PageSize, out int toPage, int selectType = -1)
        {
            // toPage is assigned by the data-layer call through the out parameter; selectType
            // defaults to -1 when omitted.
            return dal.GetWithoutList(isAntiSettlement, tableId, Page, PageSize, out toPage, selectType);
        }

        /// <summary>
        /// 使用无账单订单编号操作餐饮点菜订单
        /// </summary>
        /// <param name="withOutOrderId"></param>
        /// <param name="operateType"></param>
        public CheckResult OperateCateringMobileOrderByWithOutOrderId(long withOutOrderId, int operateType)
        {
            // The order number and operation type are forwarded unchanged, and the data layer's
            // CheckResult is returned.
            return dal.OperateCateringMobileOrderByWithOutOrderId(withOutOrderId, operateType);
        }

        /// <summary>
        /// 根据orderId，orderProductId，type 打印小票
        /// </summary>
        /// <param name="orderId"></param>
        /// <param name="orderProductId"></param>
        /// <param name="type"></param>
        public bool SignOrderListPrintStateById(long orderId, long orderProductId, int type = 0)
        {
            // type defaults to 0, and the data layer's boolean result is returned directly.
            return dal.SignOrderListPrintStateById(orderId, orderProductId, type);
        }

        /// <summary>
        ///根据userId获取餐饮点菜小票数据
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="sign"></param>
        /// <returns></returns>
        public List<order_list> GetMobileOrderListPrintByUserId(string userId, bool sign = true)
        {
            // sign defaults to true and is forwarded together with the user id.
            return dal.GetMobileOrderListPrintByUserId(userId, sign);
        }

        /// <summary>
        /// 根据userId获取餐饮点菜小票数据
        /// </summary>
        public List<order_list> GetTakeOutFoodOrderAddListPrintByUserId(bool needprint)
        {
            // needprint is forwarded unchanged; the method takes no user id of its own.
            return dal.GetTakeOutFoodOrderAddListPrintByUserId(needprint);
        }

        /// <summary>
        /// 获取退单ID
        /// </summary>
        /// <returns></returns>
        public List<order_list> GetWithOrderReturnListPrint(bool needprint)
        {
            // needprint is forwarded unchanged.
            return dal.GetWithOrderReturnListPrint(needprint);
        }

        /// <summary>
        /// 获取退单ID
        /// </summary>
        /// <returns></returns>
        public List<order_list> GetWithOrderPaidWaitingListPrint()
        {
            // Takes no arguments, so the rows returned depend entirely on the data layer.
            return dal.GetWithOrderPaidWaitingListPrint();
        }

        /// <summary>
        /// 根据userId获取配送中的数据
        /// </summary>
        /// <returns></returns>
        public int GetMobileOrderToPayCountByUserId()
        {
            // Takes no arguments, so the scope of the count is decided by the data layer.
            return dal.GetMobileOrderToPayCountByUserId();
        }

        /// <summary>
        /// 获取product_id所对应的printerid
        /// </summary>
        /// <param name="product"></param>
        /// <returns></returns>
        public long GetPrinterId(string product)
        {
            // product is passed as a string, and the printer id comes back as a long from the data
            // layer.
            return dal.GetPrinterId(product);
        }

        /// <summary>
        /// 根据OrderId
        /// </summary>
        /// <param name="orderId"></param>
        /// <param name="userId"></param>
        /// <returns></returns>
        public TakeOutFoodOrderInfoAPIModel GetTakeOutFoodAPIInfoByOrderId(long orderId, string userId)
        {
            // The order id and user id are forwarded together; the API model is returned as built
            // by the data layer.
            return dal.GetTakeOutFoodAPIInfoByOrderId(orderId, userId);
        }

        /// <summary>
        /// 根据userId获取外卖单接口需要的打印信息
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        public List<OrderListExtendModel> GetTakeOutFoodAPIPrintDataByUserId(string userId)
        {
            // The user id is forwarded, and the data layer's list of extended order models is
            // returned unchanged.
            return dal.GetTakeOutFoodAPIPrintDataByUserId(userId);
        }

    }
}
