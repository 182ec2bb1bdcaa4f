using System;
using System.Collections.Generic;
using DAL;
using Newtonsoft.Json;
using Selvania.Common;
using Selvania.IDAL;
using Selvania.Model;

namespace Selvania.DAL
{
    /// <summary>
    /// 移动端订单
    /// </summary>
    public class MoveOrderListDAL : IMoveOrderListDAL
    {
        public bool AddMoveOrder(MoveOrderListModel model)
        {
            return HttpUtils.Post("/api/MoveOrderList/AddMoveOrder?key=" + Global.Setting.Token, JsonConvert.SerializeObject(model)).succeed;
        }

        public List<MoveOrderListModel> GetMoveOrderList(string user_id, int shopUserId, int pageIndex, int pageSize, int orderType, string seach)
        {
            CheckResult result = HttpUtils.Get("/api/MoveOrderList/GetMoveOrderList?key=" + Global.Setting.Token + "&user_id=" + user_id + "&shopUserId=" + shopUserId + "&pageIndex=" + pageIndex + "&pageSize=" + pageSize + "&orderType=" + orderType + "&seach=" + seach);
            return result.succeed && result.values != null ? JsonConvert.DeserializeObject<List<MoveOrderListModel>>(result.values.ToString()) : new List<MoveOrderListModel>();
        }

        public MoveOrderListModel GetMoveOrderInfo(string user_id, int orderId)
        {
            CheckResult result = HttpUtils.Get("/api/MoveOrderList/GetMoveOrderInfo?key=" + Global.Setting.Token + "&user_id=" + user_id + "&orderId=" + orderId);
            return result.succeed && result.values != null ? JsonConvert.DeserializeObject<MoveOrderListModel>(result.values.ToString()) : null;
        }

        public MoveOrderListModel GetMoveOrderInfo(int orderId)
        {
            CheckResult result = HttpUtils.Get("/api/MoveOrderList/GetMoveOrderInfo?key=" + Global.Setting.Token + "&orderId=" + orderId);
            return result.succeed && result.values != null ? JsonConvert.DeserializeObject<MoveOrderListModel>(result.values.ToString()) : null;
        }

        public bool UpdateMoveOrderStateByOrderId(int orderId, int order_state)
        {
            return HttpUtils.Get("/api/MoveOrderList/UpdateMoveOrderStateByOrderId?key=" + Global.Setting.Token + "&orderId=" + orderId + "&order_state=" + order_state).succeed;
        }

        public bool WeiXinOderList(string orderNumber)
        {
            return HttpUtils.Get("/api/MoveOrderList/WeiXinOderList?key=" + Global.Setting.Token + "&orderNumber=" + orderNumber).succeed;
        }

        public List<MoveOrderProductModel> GetMoveOrderProductListByUserId(string userId, int pageIndex, int pageSize, string seach, int orderType)
        {
            CheckResult result = HttpUtils.Get("/api/MoveOrderList/GetMoveOrderProductListByUserId?key=" + Global.Setting.Token + "&userId=" + userId + "&pageIndex=" + pageIndex + "&pageSize=" + pageSize + "&seach=" + seach + "&orderType=" + orderType);
            return result.succeed && result.values != null ? JsonConvert.DeserializeObject<List<MoveOrderProductModel>>(result.values.ToString()) : new List<MoveOrderProductModel>();
        }

        public bool UpdateOrderStatus(int move_order_id, int orderType)
        {
            return HttpUtils.Get("/api/MoveOrderList/UpdateOrderStatus?key=" + Global.Setting.Token + "&move_order_id=" + move_order_id + "&orderType=" + orderType).succeed;
        }

        public MoveOrderListModel GetMoveOrderProductInfoByOrderNum(string orderNum)
        {
            CheckResult result = HttpUtils.Get("/api/MoveOrderList/GetMoveOrderProductInfoByOrderNum?key=" + Global.Setting.Token + "&orderNum=" + orderNum);
            return result.succeed && result.values != null ? JsonConvert.DeserializeObject<MoveOrderListModel>(result.values.ToString()) : null;
        }

        public List<MoveOrderListModel> GetMoveOrderList(string user_id, int pageIndex, int pageSize, string seach, string where)
        {
            CheckResult result = HttpUtils.Get("/api/MoveOrderList/GetMoveOrderList?key=" + Global.Setting.Token + "&user_id=" + user_id + "&pageIndex=" + pageIndex + "&pageSize=" + pageSize + "&seach=" + seach + "&where=" + where);
            return result.succeed && result.values != null ? JsonConvert.DeserializeObject<List<MoveOrderListModel>>(result.values.ToString()) : new List<MoveOrderListModel>();
        }

        public int GetMoveOrderTotal(string user_id, string seach, string where)
        {
            CheckResult result = HttpUtils.Get("/api/MoveOrderList/GetMoveOrderTotal?key=" + Global.Setting.Token + "&user_id=" + user_id + "&seach=" + seach + "&where=" + where);
            return result.succeed && result.values != null ? Convert.ToInt32(result.values) : 0;
        }

        public MoveOrderListModel GetMoveOrdeInfoByOrderId(int orderId, string user_id)
        {
            CheckResult result = HttpUtils.Get("/api/MoveOrderList/GetMoveOrdeInfoByOrderId?key=" + Global.Setting.Token + "&orderId=" + orderId + "&user_id=" + user_id);
            return result.succeed && result.values != null ? JsonConvert.DeserializeObject<MoveOrderListModel>(result.values.ToString()) : null;
        }

        public bool ProcessOrder(int orderId, string user_id, int type)
        {
            return HttpUtils.Get("/api/MoveOrderList/ProcessOrder?key=" + Global.Setting.Token + "&orderId=" + orderId + "&user_id=" + user_id + "&type=" + type).succeed;
        }

        public List<MoveOrderListModel> GetMoveOrderStayShopList(int shopUserId, string userId, int pageIndex, int pageSize, string seach, int orderType)
        {
            CheckResult result = HttpUtils.Get("/api/MoveOrderList/GetMoveOrderStayShopList?key=" + Global.Setting.Token + "&shopUserId=" + shopUserId + "&userId=" + userId + "&pageIndex=" + pageIndex + "&pageSize=" + pageSize + "&seach=" + seach + "&orderType=" + orderType);
            return result.succeed && result.values != null ? JsonConvert.DeserializeObject<List<MoveOrderListModel>>(result.values.ToString()) : new List<MoveOrderListModel>();
        }

        public bool ProcessOrder(int orderId, int shopUserId)
        {
            return HttpUtils.Get("/api/MoveOrderList/ProcessOrder?key=" + Global.Setting.Token + "&orderId=" + orderId + "&shopUserId=" + shopUserId).succeed;
        }

        public List<MoveOrderProductModel> GetEvaluateProductList(int shopUserId, int pageIndex, int pageSize, bool is_evaluate)
        {
            CheckResult result = HttpUtils.Get("/api/MoveOrderList/GetEvaluateProductList?key=" + Global.Setting.Token + "&shopUserId=" + shopUserId + "&pageIndex=" + pageIndex + "&pageSize=" + pageSize + "&is_evaluate=" + is_evaluate);
            return result.succeed && result.values != null ? JsonConvert.DeserializeObject<List<MoveOrderProductModel>>(result.values.ToString()) : new List<MoveOrderProductModel>();
        }

        public int GetEvaluateProducTotal(int shopUserId, bool is_evaluate)
        {
            CheckResult result = HttpUtils.Get("/api/MoveOrderList/GetEvaluateProducTotal?key=" + Global.Setting.Token + "&shopUserId=" + shopUserId + "&is_evaluate=" + is_evaluate);
            return result.succeed && result.values != null ? Convert.ToInt32(result.values) : 0;
        }

        public CheckResult MerchantDeletedByOrderId(MoveOrderListModel model)
        {
            return HttpUtils.Post("/api/MoveOrderList/MerchantDeletedByOrderId?key=" + Global.Setting.Token, JsonConvert.SerializeObject(model));
        }
    }
}
