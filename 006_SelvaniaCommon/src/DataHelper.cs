/*
 * Reads and edits the current user's module configuration held in Global.Setting.UserInfo, and
 * adjusts sell-out quantities on the cached product list. Every config lookup goes through
 * GetUserConfigInfo, which finds the first config with the given code inside any module with the
 * given code. The detail helpers then take the first non-null detail. Missing user info, modules
 * or details give the supplied default, null or an empty list instead of throwing. SetMinqing
 * changes the cached product in place and then reassigns Global.Setting.Products with a copied
 * list.
 */
using System.Collections.Generic;
using System.Linq;
using Selvania.Model;

namespace Selvania.Common
{
    /// <summary>
    /// 读取当前用户的功能配置 (Global.Setting.UserInfo.moduleConfigList)
    /// </summary>
    public static class DataHelper
    {
        #region 用户配置

        /// <summary>
        /// 配置是否启用, 找不到配置时返回 defaultValue
        /// </summary>
        public static bool GetUserConfigIsEnable(string module, string config, bool defaultValue = false)
        {
            // A missing config gives defaultValue, but a present detail always wins. A stored
            // false therefore overrides a default of true.
            var detail = GetUserConfigDetail(module, config);
            return detail == null ? defaultValue : detail.sv_detail_is_enable;
        }

        /// <summary>
        /// 配置的值, 找不到配置时返回 defaultValue
        /// </summary>
        public static string GetUserConfigValue(string module, string config, string defaultValue = null)
        {
            var detail = GetUserConfigDetail(module, config);
            return detail == null ? defaultValue : detail.sv_detail_value;
        }

        /// <summary>
        /// 配置的第一条明细, 找不到时返回 null
        /// </summary>
        public static UserModuleConfigdetailModel GetUserConfigDetail(string module, string config)
        {
            return GetUserConfigDetails(module, config).FirstOrDefault();
        }

        /// <summary>
        /// 配置的全部明细
        /// </summary>
        public static List<UserModuleConfigdetailModel> GetUserConfigDetails(string module, string config)
        {
            var info = GetUserConfigInfo(module, config);
            // Null details are filtered out, and a missing config or child list gives an empty
            // list rather than null.
            return info?.ChildDetailList?.Where(q => q != null).ToList() ?? new List<UserModuleConfigdetailModel>();
        }

        /// <summary>
        /// 配置的第一条明细; 没有明细时新建一条并加入配置, 配置本身不存在时返回 null
        /// </summary>
        public static UserModuleConfigdetailModel GetOrCreateUserConfigDetail(string module, string config)
        {
            var detail = GetUserConfigDetail(module, config);
            if (detail != null)
            {
                // An existing detail gets its module and config codes stamped on, so callers can
                // rely on them even when the stored detail lacked them.
                detail.strmodule_code = module;
                detail.config_code = config;
                return detail;
            }
            var info = GetUserConfigInfo(module, config);
            // No detail is created when the config itself is unknown, because the new detail takes
            // its config and module ids from it.
            if (info == null) return null;
            detail = new UserModuleConfigdetailModel
            {
                strmodule_code = module,
                config_code = config,
                sv_user_config_code = config,
                sv_user_config_id = info.sv_user_config_id,
                sv_user_module_id = info.sv_user_module_id,
                sv_user_id = Global.Setting.UserInfo?.user_id,
                sv_is_active = true
            };
            if (info.ChildDetailList == null) info.ChildDetailList = new List<UserModuleConfigdetailModel>();
            // The new detail goes into the live config list, so a later GetUserConfigDetail
            // returns this same object instead of creating another.
            info.ChildDetailList.Add(detail);
            return detail;
        }

        private static UserModuleConfiginfoModel GetUserConfigInfo(string module, string config)
        {
            var modules = Global.Setting.UserInfo?.moduleConfigList;
            if (modules == null) return null;
            // Modules with a null child list are skipped. When codes repeat, the first match in
            // list order wins.
            return modules.Where(q => q != null && q.sv_user_module_code == module && q.ChildInfolist != null)
                .SelectMany(q => q.ChildInfolist)
                .FirstOrDefault(q => q != null && q.sv_user_config_code == config);
        }

        #endregion

        #region 沽清

        /// <summary>
        /// 商品是否受沽清数量控制
        /// </summary>
        public static bool CanMinqing(int productId)
        {
            // Matches on OnlineId, so productId must be that id. A product not found in the cache
            // counts as not under sell-out control.
            var product = Global.Setting.Products.FirstOrDefault(q => q.OnlineId == productId);
            return product != null && product.IsMinqing;
        }

        /// <summary>
        /// 按订单行的数量调整商品的沽清剩余数量, 并通知商品列表已变更
        /// </summary>
        /// <param name="product">订单行</param>
        /// <param name="add">true: 退回 (剩余数量增加); false: 售出 (剩余数量减少)</param>
        /// <param name="settled">已结算: 沽清总数量同样调整</param>
        /// <param name="num">调整的数量, 默认为订单行的数量</param>
        public static void SetMinqing(order_product product, bool add = false, bool settled = false, double? num = null)
        {
            // The CanMinqing check means a product with this OnlineId existed when it ran, which
            // First on the next line relies on.
            if (product == null || !CanMinqing(product.product_id)) return;
            var item = Global.Setting.Products.First(q => q.OnlineId == product.product_id);
            // The sign follows add. For example, selling 2 of an item with 5 remaining gives 5 +
            // (-2) = 3. num, when given, replaces the order line's quantity.
            var quantity = (decimal)(num ?? product.product_num) * (add ? 1 : -1);
            // Clamped at 0. Selling 3 with 2 left leaves 0, and a later return of 3 raises it to
            // 3, not 2.
            item.QuantityOfMinqing = System.Math.Max(0M, item.QuantityOfMinqing + quantity);
            if (settled) item.TotalQuantityOfMinqing = System.Math.Max(0M, item.TotalQuantityOfMinqing + quantity);
            // Assigning a copied list gives the property a new list instance, which is how the
            // change is signalled. Changing the item alone would leave the same list in place.
            Global.Setting.Products = Global.Setting.Products.ToList();
        }

        #endregion
    }
}
