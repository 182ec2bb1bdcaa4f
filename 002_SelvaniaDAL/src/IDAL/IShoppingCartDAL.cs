/*
 * Declares two cart families. Retail carts are keyed by userId plus shopUserId, with cart ids
 * passed as one string. Catering carts use order_product rows keyed by shopUserId alone.
 */
using System;
using System.Collections.Generic;
using Selvania.Model;

namespace Selvania.IDAL
{
    /// <summary>
    /// 购物车
    /// </summary>
    public interface IShoppingCartDAL
    {
        int AddShopCart(ShoppingCartModel model);
        List<ShoppingCartModel> GetShoppingCartList(string userId, int shopUserId);
        int GetCartNumTotal(string userId, int shopUserId);
        bool DeleteShoppingCart(string cartIds, string userId, int shopUserId, bool isDeleteAll);
        List<ShoppingCartModel> GetSubmitOrderList(string userId, int shopUserId, string cartIds);
        SubmitOrderModel GetSubmitOrderInfo(string userId, int shopUserId, string cartIds);
        /// <summary>
        /// type and operateNum are sent together with the cart, product and shop user ids, and the
        /// implementation defines the meaning of the int result.
        /// </summary>
        int OperateShopCartNum(int cartId, int productId, int shopUserId, int type, int operateNum);
        CheckResult OperateCateringShopCartProductNum(order_product model);
        List<order_product> GetCateringShoppingCartListByShopUserId(int shopUserId);
        order_product CountShoppingProductCartInfoByShopUserId(int shopUserId);
    }
}
