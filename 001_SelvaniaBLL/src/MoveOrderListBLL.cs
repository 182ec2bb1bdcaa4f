using Selvania.IBLL;
using Selvania.IDAL;
using Selvania.Model;
using System.Collections.Generic;

namespace Selvania.BLL
{
    /// <summary>
    /// Mobile shop orders. Most methods pass straight to the data layer, with guards that return
    /// null or false for a bad key instead of querying.
    /// </summary>
    public class MoveOrderListBLL : IMoveOrderListBLL
    {
        private IMoveOrderListDAL dal;
        public MoveOrderListBLL(IMoveOrderListDAL idal)
        {
            dal = idal;
        }

        /// <summary>
        /// 添加订单
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public bool AddMoveOrder(MoveOrderListModel model)
        {
            return dal.AddMoveOrder(model);
        }

        /// <summary>
        /// 查询订单
        /// </summary>
        /// <param name="user_id"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="orderType"></param>
        /// <returns></returns>
        public List<MoveOrderListModel> GetMoveOrderList(string user_id, int shopUserId, int pageIndex, int pageSize, int orderType, string seach)
        {
            return dal.GetMoveOrderList(user_id, shopUserId, pageIndex, pageSize, orderType, seach);
        }

        /// <summary>
        /// 查询订单详情
        /// </summary>
        /// <param name="user_id"></param>
        /// <param name="orderId"></param>
        /// <returns></returns>
        public MoveOrderListModel GetMoveOrderInfo(string user_id, int orderId)
        {
            // An order id of 0 or less returns null without a query.
            return orderId > 0 ? dal.GetMoveOrderInfo(user_id, orderId) : null;
        }

        /// <summary>
        /// 查询订单详情
        /// </summary>
        /// <param name="orderId"></param>
        /// <returns></returns>
        public MoveOrderListModel GetMoveOrderInfo(int orderId)
        {
            return orderId > 0 ? dal.GetMoveOrderInfo(orderId) : null;
        }

        /// <summary>
        /// 更改订单状态
        /// </summary>
        /// <param name="orderId"></param>
        /// <param name="order_state"></param>
        /// <returns></returns>
        public bool UpdateMoveOrderStateByOrderId(int orderId, int order_state)
        {
            return dal.UpdateMoveOrderStateByOrderId(orderId, order_state);
        }

        /// <summary>
        /// 是否产生微商城订单
        /// </summary>
        /// <param name="orderNumber"></param>
        /// <returns></returns>
        public bool WeiXinOderList(string orderNumber)
        {
            // A blank order number is reported as "no mall order" without asking the data layer.
            return !string.IsNullOrWhiteSpace(orderNumber) ? dal.WeiXinOderList(orderNumber) : false;
        }

        public List<MoveOrderProductModel> GetMoveOrderProductListByUserId(string userId,int pageIndex,int pageSize,string seach,int orderType)
        {
            // A blank user id gives null, not an empty list, so callers must check for null before
            // iterating.
            if (!string.IsNullOrWhiteSpace(userId))
            {
                return dal.GetMoveOrderProductListByUserId(userId, pageIndex, pageSize, seach, orderType);
            }
            else
            {
                return null;
            }
        }

        public bool UpdateOrderStatus(int move_order_id,int orderType)
        {
            // A non-positive id returns false with no update attempted.
            return move_order_id > 0 ? dal.UpdateOrderStatus(move_order_id, orderType) : false;
        }

        public MoveOrderListModel GetMoveOrderProductInfoByOrderNum(string orderNum)
        {
            return !string.IsNullOrWhiteSpace(orderNum) ? dal.GetMoveOrderProductInfoByOrderNum(orderNum) : null;
        }

        /// <summary>
        /// 获取订单列表
        /// </summary>
        /// <param name="user_id">会员ID</param>
        /// <param name="pageIndex">页码</param>
        /// <param name="pageSize">条数</param>
        /// <param name="seach">搜索字段</param>
        /// <param name="where">查询条件</param>
        /// <returns></returns>
        public List<MoveOrderListModel> GetMoveOrderList(string user_id, int pageIndex, int pageSize, string seach, string where)
        {
            // The where text is passed on unchanged. Any checks on it are left to the data layer.
            return dal.GetMoveOrderList(user_id, pageIndex, pageSize, seach, where);
        }

        /// <summary>
        /// 获取订单总数
        /// </summary>
        /// <param name="user_id">会员id</param>
        /// <param name="seach">搜索栏</param>
        /// <param name="where">查询条件</param>
        /// <returns></returns>
        public int GetMoveOrderTotal(string user_id, string seach, string where)
        {
            return dal.GetMoveOrderTotal(user_id, seach, where);
        }

        /// <summary>
        /// 获取订单详情
        /// </summary>
        /// <param name="orderId"></param>
        /// <param name="user_id"></param>
        /// <returns></returns>
        public MoveOrderListModel GetMoveOrdeInfoByOrderId(int orderId, string user_id)
        {
            return dal.GetMoveOrdeInfoByOrderId(orderId, user_id);
        }

        /// <summary>
        /// 处理订单
        /// </summary>
        /// <param name="orderId"></param>
        /// <param name="user_id"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public bool ProcessOrder(int orderId, string user_id, int type)
        {
            return dal.ProcessOrder(orderId, user_id, type);
        }

        /// <summary>
        /// 获取门店订单列表
        /// </summary>
        /// <param name="shopUserId"></param>
        /// <param name="userId"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="seach"></param>
        /// <param name="orderType"></param>
        /// <returns></returns>
        public List<MoveOrderListModel> GetMoveOrderStayShopList(int shopUserId, string userId, int pageIndex, int pageSize, string seach, int orderType = 0)
        {
            // Both a positive shop id and a non-blank user id are required; otherwise the result
            // is null.
            if (shopUserId > 0 && !string.IsNullOrWhiteSpace(userId))
            {
                return dal.GetMoveOrderStayShopList(shopUserId, userId, pageIndex, pageSize, seach, orderType);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 门店接受订单
        /// </summary>
        /// <param name="orderId"></param>
        /// <param name="shopUserId"></param>
        /// <returns></returns>
        public bool ProcessOrder(int orderId, int shopUserId)
        {
            // This overload accepts an order for a shop, while the three-argument overload handles
            // it by member and type.
            return dal.ProcessOrder(orderId, shopUserId);
        }

        /// <summary>
        /// 查询待评价商品
        /// </summary>
        /// <param name="shopUserId"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="is_evaluate"></param>
        /// <returns></returns>
        public List<MoveOrderProductModel> GetEvaluateProductList(int shopUserId, int pageIndex, int pageSize, bool is_evaluate)
        {
            return dal.GetEvaluateProductList(shopUserId, pageIndex, pageSize, is_evaluate);
        }

        /// <summary>
        /// 查询昕数据
        /// </summary>
        /// <param name="shopUserId"></param>
        /// <param name="is_evaluate"></param>
        /// <returns></returns>
        public int GetEvaluateProducTotal(int shopUserId, bool is_evaluate)
        {
            return dal.GetEvaluateProducTotal(shopUserId, is_evaluate);
        }

        /// <summary>
        /// 商家删除
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public CheckResult MerchantDeletedByOrderId(MoveOrderListModel model)
        {
            return dal.MerchantDeletedByOrderId(model);
        }
    }
}
