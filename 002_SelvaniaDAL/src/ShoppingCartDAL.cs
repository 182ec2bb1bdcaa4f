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
    /// 购物车
    /// </summary>
    public class ShoppingCartDAL : IShoppingCartDAL
    {
        public int AddShopCart(ShoppingCartModel model)
        {
            CheckResult result = HttpUtils.Post("/api/ShoppingCart/AddShopCart?key=" + Global.Setting.Token, JsonConvert.SerializeObject(model));
            return result.succeed && result.values != null ? Convert.ToInt32(result.values) : 0;
        }

        public List<ShoppingCartModel> GetShoppingCartList(string userId, int shopUserId)
        {
            CheckResult result = HttpUtils.Get("/api/ShoppingCart/GetShoppingCartList?key=" + Global.Setting.Token + "&userId=" + userId + "&shopUserId=" + shopUserId);
            return result.succeed && result.values != null ? JsonConvert.DeserializeObject<List<ShoppingCartModel>>(result.values.ToString()) : new List<ShoppingCartModel>();
        }

        public int GetCartNumTotal(string userId, int shopUserId)
        {
            CheckResult result = HttpUtils.Get("/api/ShoppingCart/GetCartNumTotal?key=" + Global.Setting.Token + "&userId=" + userId + "&shopUserId=" + shopUserId);
            return result.succeed && result.values != null ? Convert.ToInt32(result.values) : 0;
        }

        public bool DeleteShoppingCart(string cartIds, string userId, int shopUserId, bool isDeleteAll)
        {
            return HttpUtils.Get("/api/ShoppingCart/DeleteShoppingCart?key=" + Global.Setting.Token + "&cartIds=" + cartIds + "&userId=" + userId + "&shopUserId=" + shopUserId + "&isDeleteAll=" + isDeleteAll).succeed;
        }

        public List<ShoppingCartModel> GetSubmitOrderList(string userId, int shopUserId, string cartIds)
        {
            CheckResult result = HttpUtils.Get("/api/ShoppingCart/GetSubmitOrderList?key=" + Global.Setting.Token + "&userId=" + userId + "&shopUserId=" + shopUserId + "&cartIds=" + cartIds);
            return result.succeed && result.values != null ? JsonConvert.DeserializeObject<List<ShoppingCartModel>>(result.values.ToString()) : new List<ShoppingCartModel>();
        }

        public SubmitOrderModel GetSubmitOrderInfo(string userId, int shopUserId, string cartIds)
        {
            CheckResult result = HttpUtils.Get("/api/ShoppingCart/GetSubmitOrderInfo?key=" + Global.Setting.Token + "&userId=" + userId + "&shopUserId=" + shopUserId + "&cartIds=" + cartIds);
            return result.succeed && result.values != null ? JsonConvert.DeserializeObject<SubmitOrderModel>(result.values.ToString()) : null;
        }

        public int OperateShopCartNum(int cartId, int productId, int shopUserId, int type, int operateNum)
        {
            CheckResult result = HttpUtils.Get("/api/ShoppingCart/OperateShopCartNum?key=" + Global.Setting.Token + "&cartId=" + cartId + "&productId=" + productId + "&shopUserId=" + shopUserId + "&type=" + type + "&operateNum=" + operateNum);
            return result.succeed && result.values != null ? Convert.ToInt32(result.values) : 0;
        }

        public CheckResult OperateCateringShopCartProductNum(order_product model)
        {
            return HttpUtils.Post("/api/ShoppingCart/OperateCateringShopCartProductNum?key=" + Global.Setting.Token, JsonConvert.SerializeObject(model));
        }

        public List<order_product> GetCateringShoppingCartListByShopUserId(int shopUserId)
        {
            CheckResult result = HttpUtils.Get("/api/ShoppingCart/GetCateringShoppingCartListByShopUserId?key=" + Global.Setting.Token + "&shopUserId=" + shopUserId);
            return result.succeed && result.values != null ? JsonConvert.DeserializeObject<List<order_product>>(result.values.ToString()) : new List<order_product>();
        }

        public order_product CountShoppingProductCartInfoByShopUserId(int shopUserId)
        {
            CheckResult result = HttpUtils.Get("/api/ShoppingCart/CountShoppingProductCartInfoByShopUserId?key=" + Global.Setting.Token + "&shopUserId=" + shopUserId);
            return result.succeed && result.values != null ? JsonConvert.DeserializeObject<order_product>(result.values.ToString()) : null;
        }
    }
}
