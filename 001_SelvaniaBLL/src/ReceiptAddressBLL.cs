/*
 * Handles delivery addresses and the province, city and district lookup tables behind them, using
 * an IReceiptAddressDAL injected through the constructor. The region lookups pass through
 * unchanged. The address methods guard their input first: an id of 0 or less, or a blank order
 * number, returns null or false without querying. An address is saved only when both the name and
 * the phone contain a non-whitespace character. Because of this, a null or false result can mean
 * either rejected input or the DAL's own result.
 */
using System.Collections.Generic;
using Selvania.IBLL;
using Selvania.IDAL;
using Selvania.Model;

namespace Selvania.BLL
{
    /// <summary>
    /// 收货地址表BLL
    /// </summary>
    public class ReceiptAddressBLL : IReceiptAddressBLL
    {
        /// <summary>
        /// Assigned only by the constructor and used by every method.
        /// </summary>
        private IReceiptAddressDAL dal;
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="idal">IDAL.IReceiptAddressDAL</param>
        public ReceiptAddressBLL(IReceiptAddressDAL idal)
        {
            // Not null-checked, so a null DAL fails on the first call that reaches it.
            this.dal = idal;
        }

        /// <summary>
        /// 根据所选城市级联查询县/区
        /// </summary>
        /// <param name="city">当前所选城市Id</param>
        public List<tb_prov_city_area_street> GetDistrictInterlock(int city)
        {
            // Returns the districts under the given city id, straight from the DAL.
            return dal.GetDistrictInterlock(city);
        }

        /// <summary>
        /// 传递选择的省份,级联查询省市
        /// </summary>
        /// <param name="province">当前所选省份Id</param>
        public List<tb_prov_city_area_street> GetCityInterlock(int province)
        {
            // Returns the cities under the given province id, with no guard on the id.
            return dal.GetCityInterlock(province);
        }

        /// <summary>
        /// 根据所级别  查询省市地区
        /// </summary>
        /// <param name="level">省市地区标识</param>
        public List<tb_prov_city_area_street> GetPCD(int level)
        {
            // level selects which tier of the region table to list, passed as given.
            return dal.GetPCD(level);
        }

        /// <summary>
        /// 添加或修改地址
        /// </summary>
        /// <param name="model">收货地址</param>
        /// <param name="isDefault">是否设为默认地址</param>
        /// <return>bool</return>
        public bool OperateReceiptAddress(ReceiptAddressModel model, bool isDefault = false)
        {
            // Both the name and the phone must contain a non-whitespace character. For example, a
            // phone of "   " fails IsNullOrWhiteSpace and the method returns false without
            // touching the DAL. A null name or phone also fails, but a null model throws a
            // NullReferenceException here.
            if (model.sv_receipt_name != "" && !string.IsNullOrWhiteSpace(model.sv_receipt_name) && model.sv_receipt_phone != "" && !string.IsNullOrWhiteSpace(model.sv_receipt_phone))
            {
                // isDefault defaults to false and is passed on for the DAL to apply.
                return dal.OperateReceiptAddress(model, isDefault);
            }
            else
            {
                // False here means the input was rejected, not that a database write failed.
                return false;
            }
        }

        /// <summary>
        /// 根据收货地址Id获取地址信息
        /// </summary>
        /// <param name="receiptId">用户收货地址Id</param>
        /// <returns></returns>
        public ReceiptAddressModel GetReceiptAddressInfoByReceiptId(int receiptId)
        {
            // An id of 0 or below returns null without a query, so callers already need a null
            // check for missing rows.
            return receiptId > 0 ? dal.GetReceiptAddressInfoByReceiptId(receiptId) : null;
        }

        /// <summary>
        /// 根据用户Id获取地址列表
        /// </summary>
        /// <param name="shopUserId">当前登录用户Id</param>
        /// <returns></returns>
        public List<ReceiptAddressModel> GetReceiptAddressListByMemberId(int shopUserId)
        {
            // Returns null, not an empty list, when shopUserId is not positive.
            return shopUserId > 0 ? dal.GetReceiptAddressListByMemberId(shopUserId) : null;
        }

        /// <summary>
        ///  根据订单编号查询该笔订单的收货地址
        /// </summary>
        /// <param name="orderNum">订单编号</param>
        /// <returns></returns>
        public ReceiptAddressModel GetReceiptAddressInfoByOrderNum(string orderNum)
        {
            // A null, empty or whitespace order number returns null without a query.
            return !string.IsNullOrWhiteSpace(orderNum) ? dal.GetReceiptAddressInfoByOrderNum(orderNum) : null;
        }

        /// <summary>
        /// 根据用户Id设为默认地址
        /// </summary>
        /// <param name="receiptId">用户收货地址Id</param>
        /// <param name="shopUserId">当前登录用户Id</param>
        /// <returns></returns>
        public bool SetDefaultReceiptAddressByReceiptId(int receiptId, int shopUserId)
        {
            // The && short-circuits, so the DAL runs only when both ids are positive. For example,
            // (5, 0) returns false at once.
            return (receiptId > 0 && shopUserId > 0) && dal.SetDefaultReceiptAddressByReceiptId(receiptId, shopUserId);
        }

        /// <summary>
        /// 根据用户Id删除收货地址
        /// </summary>
        /// <param name="receiptId">用户收货地址Id</param>
        /// <param name="shopUserId">当前登录用户Id</param>
        /// <returns></returns>
        public bool DeleteReceiptAddressByReceiptId(int receiptId, int shopUserId)
        {
            // The guard matches the one on the default-address method, and the shopUserId scopes
            // the delete to that user.
            return (receiptId > 0 && shopUserId > 0) && dal.DeleteReceiptAddressByReceiptId(receiptId, shopUserId);
        }

        /// <summary>
        /// 获取默认地址
        /// </summary>
        /// <param name="shopUserId">当前登录用户Id</param>
        /// <returns></returns>
        public ReceiptAddressModel GetDefaultAddressInfoByMemberId(int shopUserId)
        {
            // For a non-positive id this returns null, the same as when no default address exists.
            return shopUserId > 0 ? dal.GetDefaultAddressInfoByMemberId(shopUserId) : null;
        }

        /// <summary>
        /// 根据Id获取收货地址
        /// </summary>
        /// <param name="receiptId">用户收货地址Id</param>
        /// <returns></returns>
        public ReceiptAddressModel GetReceiptAddressByReceiptId(int receiptId)
        {
            // Guarded the same way as GetReceiptAddressInfoByReceiptId, but this calls a different
            // DAL method.
            return receiptId > 0 ? dal.GetReceiptAddressByReceiptId(receiptId) : null;
        }
    }
}
