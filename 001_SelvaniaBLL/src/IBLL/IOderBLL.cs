using System.Collections.Generic;
using Selvania.Model;

namespace Selvania.IBLL
{
    /// <summary>
    /// 订单（堂食、外卖菜品操作及小票打印）业务接口
    /// </summary>
    public interface IOderBLL
    {
        /// <summary>
        /// 赠送/退菜 操作
        /// </summary>
        CheckResult OperateWithOrderFoodNumber(string userId, long orderProductId, int num, int operateType);

        /// <summary>
        /// 通过订单详情主键，删除除商品主分支分支菜外(不会匹配子菜)，并减少过单退单数，更新199桌台订单
        /// </summary>
        /// <param name="orderProductId"></param>
        /// <param name="num"></param>
        CheckResult SubtractWithOrderFoodNumber(long orderProductId, double num);

        /// <summary>
        /// 通过订单详情主键，删除除商品主分支分支菜(赠菜)，并减少过单退单数
        /// </summary>
        /// <param name="orderProductId"></param>
        /// <param name="num"></param>
        CheckResult SubtractWithOrderFoodNumberWithCatering(long orderProductId, double num);

        /// <summary>
        /// 通过订单详情主键，取消减少过单退单数
        /// </summary>
        /// <param name="orderProductId"></param>
        /// <param name="num"></param>
        CheckResult CancelSubtractWithOrderFoodNumberWithCatering(long orderProductId, double num);

        /// <summary>
        /// 通过userId和点菜表主键删除点菜表数据
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="sv_without_list_id"></param>
        CheckResult CancelWithOrderWithTable(string userId, long sv_without_list_id);

        /// <summary>
        /// 根据表名、更新内容和条件修改表数据
        /// </summary>
        CheckResult UpdateTableRowByRowName(string tableName, string setRow, string @where, string setOffLineRow = null);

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
        List<without_list> GetWithoutList(bool isAntiSettlement, int tableId, int Page, int PageSize, out int toPage, int selectType = -1);

        /// <summary>
        ///根据userId获取餐饮点菜小票数据
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="sign"></param>
        /// <returns></returns>
        List<order_list> GetMobileOrderListPrintByUserId(string userId, bool sign = true);

        /// <summary>
        /// 根据userId获取餐饮点菜小票数据
        /// </summary>
        List<order_list> GetTakeOutFoodOrderAddListPrintByUserId(bool needprint);

        /// <summary>
        /// 获取退单ID
        /// </summary>
        /// <returns></returns>
        List<order_list> GetWithOrderReturnListPrint(bool needprint);

        /// <summary>
        /// 获取退单ID
        /// </summary>
        /// <returns></returns>
        List<order_list> GetWithOrderPaidWaitingListPrint();

        /// <summary>
        /// 获取product_id所对应的printerid
        /// </summary>
        /// <param name="product"></param>
        /// <returns></returns>
        long GetPrinterId(string product);

        /// <summary>
        /// 根据OrderId
        /// </summary>
        /// <param name="orderId"></param>
        /// <param name="userId"></param>
        /// <returns></returns>
        TakeOutFoodOrderInfoAPIModel GetTakeOutFoodAPIInfoByOrderId(long orderId, string userId);

        /// <summary>
        /// 根据userId获取外卖单接口需要的打印信息
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        List<OrderListExtendModel> GetTakeOutFoodAPIPrintDataByUserId(string userId);
    }
}
