using System.Collections.Generic;
using Selvania.IBLL;
using Selvania.IDAL;
using Selvania.Model;

namespace Selvania.BLL
{
    /// <summary>
    /// 购物车BLL
    /// </summary>
    public class ShoppingCartBLL : IShoppingCartBLL
    {
        IShoppingCartDAL dal;
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="idal"></param>
        public ShoppingCartBLL(IShoppingCartDAL idal)
        {
            this.dal = idal;
        }

        /// <summary>
        /// 向购物车添加商品
        /// </summary>
        /// <param name="model">购物车实体</param>
        /// <returns>-100该店铺不存在，-102该商品不存在，-101该商品缺货，-106非门店下单需要选择备货类型，-107外卖购物车不能购买自提商品, -108自提购物车不能购买外卖商品，-1该商品最多能购买50件，-2超出该录购买总数，-3购物车加商品失败，0购物车添加失败，1购物车加商品成功，2,该商品已在购物车中（非门店模式判断）, 3该商品已在购物车中 ,（门店模式判断）5该门店没有库存记录</returns>
        public int AddShopCart(ShoppingCartModel model)
        {
            // The returned int is a status code, not a quantity. Negative values are failures; see
            // the codes listed above.
            return dal.AddShopCart(model);
        }

        /// <summary>
        /// 获取购物车商品列表（区分备货类型，返回总价和约重量）
        /// </summary>
        /// <param name="userId">前台登录用户标识</param>
        /// <param name="shopUserId">当前店铺标识</param>
        /// <returns></returns>
        public List<ShoppingCartModel> GetShoppingCartList(string userId, int shopUserId)
        {
            if (!string.IsNullOrWhiteSpace(userId) && shopUserId > 0)
            {
                // Only this method and the next two guard their inputs. The rest pass arguments
                // straight to the data layer unchecked.
                return dal.GetShoppingCartList(userId, shopUserId);
            }
            // Invalid input gives null, not an empty list, so callers must null-check before
            // counting or looping.
            return null;
        }

        /// <summary>
        /// 获取商品总数
        /// </summary>
        /// <param name="userId">userId</param>
        /// <param name="shopUserId">shopUserId</param>
        /// <returns></returns>
        public int GetCartNumTotal(string userId, int shopUserId)
        {
            if (!string.IsNullOrWhiteSpace(userId) && shopUserId > 0)
            {
                return dal.GetCartNumTotal(userId, shopUserId);
            }

            // Invalid input reports a count of zero, which looks the same as an empty cart.
            return 0;
        }

        /// <summary>
        /// 删除购物车商品
        /// </summary>
        /// <param name="cartIds">购物车条目标识</param>
        /// <param name="userId">userId</param>
        /// <param name="shopUserId">shopUserId</param>
        /// <param name="isDeleteAll">是否全部删除</param>
        /// <returns></returns>
        public bool DeleteShoppingCart(string cartIds, string userId, int shopUserId, bool isDeleteAll = false)
        {
            if (!string.IsNullOrWhiteSpace(userId) && shopUserId > 0)
            {
                // cartIds is not validated here. Its meaning when isDeleteAll is true is left to
                // the data layer.
                return dal.DeleteShoppingCart(cartIds, userId, shopUserId, isDeleteAll);
            }

            // A blank user or a non-positive shop gives false without touching the cart.
            return false;
        }

        /// <summary>
        /// 获取提交订单商品列表（区分备货类型）
        /// </summary>
        /// <param name="userId">前台登录用户标识</param>
        /// <param name="shopUserId">当前店铺标识</param>
        /// <param name="cartIds">购物车条目标识（字符串），；隔开</param>
        /// <returns></returns>
        public List<ShoppingCartModel> GetSubmitOrderList(string userId, int shopUserId, string cartIds)
        {
            // Unlike the list and count methods, there is no argument guard here, so blank or zero
            // values reach the data layer.
            return dal.GetSubmitOrderList(userId, shopUserId, cartIds);
        }

        /// <summary>
        /// 获取提交订单商品列表（只需要总价和总重量）
        /// </summary>
        /// <param name="userId">前台登录用户标识</param>
        /// <param name="shopUserId">当前店铺标识</param>
        /// <param name="cartIds">购物车条目标识（字符串），；隔开</param>
        /// <returns></returns>
        public SubmitOrderModel GetSubmitOrderInfo(string userId, int shopUserId, string cartIds)
        {
            return dal.GetSubmitOrderInfo(userId, shopUserId, cartIds);
        }

        /// <summary>
        /// 操作购物车商品数量
        /// </summary>
        /// <param name="cartId">当记录Id</param>
        /// <param name="productId">当前商品Id</param>
        /// <param name="shopUserId">当前门店Id</param>
        /// <param name="type">1加，2,减</param>
        /// <param name="operateNum">操作次数，默认1次</param>
        /// <returns>操作结果</returns>
        public int OperateShopCartNum(int cartId, int productId, int shopUserId, int type, int operateNum)
        {
            // Returns 0 when any id is non-positive. type and operateNum are not checked, so
            // values other than 1 or 2 for type are passed on as given.
            return (cartId > 0 && productId > 0 && shopUserId>0) ? dal.OperateShopCartNum(cartId, productId, shopUserId, type, operateNum) : 0;
        }

        /// <summary>
        /// 餐饮操作购物车商品
        /// </summary>
        /// <param name="model">购物车商品实体</param>
        /// <returns>
        /// -100该店铺不存在，-102该商品不存在，-101该商品缺货，-106非门店下单需要选择备货类型，-107外卖购物车不能购买自提商品, -108自提购物车不能购买外卖商品，                             
        /// -201规格不存在，-210指定的商品规格选项不属于该商品，-211系统已更新该商品规格，请重新刷新页面。,-220请选择已发布的商品规格,
        /// -230备注长度不得超过30个字符,-240该商品已下架,
        /// -250该商品最多能购买50件，-251商品购买数量或者选择的商品属性发生变化，刷新后再购买。，-252购买失败请重试！-253购物车编辑失败-254请选择需要购买的数量   1操作成功
        /// </returns>
        public CheckResult OperateCateringShopCartProductNum(order_product model)
        {
            // The result wraps the codes listed above. Only 1 means success, and the -25x codes
            // ask the client to refresh or retry.
            return dal.OperateCateringShopCartProductNum(model);
        }

        /// <summary>
        /// 根据shopUserId获取餐饮购物车商品列表
        /// </summary>
        /// <param name="shopUserId">shopUserId</param>
        /// <returns></returns>
        public List<order_product> GetCateringShoppingCartListByShopUserId(int shopUserId)
        {
            return dal.GetCateringShoppingCartListByShopUserId(shopUserId);
        }

        /// <summary>
        ///  根据餐饮门店Id统计购物车商品总价和总数（只有未下单的）
        /// </summary>
        /// <param name="shopUserId">shopUserId</param>
        /// <returns></returns>
        public order_product CountShoppingProductCartInfoByShopUserId(int shopUserId)
        {
            return dal.CountShoppingProductCartInfoByShopUserId(shopUserId);
        }
    }
}
