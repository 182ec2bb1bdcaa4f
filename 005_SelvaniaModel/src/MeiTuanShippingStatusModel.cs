using System.Collections.Generic;

namespace Selvania.Model
{
    /// <summary>
    /// Shipping status push. time is in seconds, and shippingStatus uses the numeric codes listed
    /// on that field.
    /// </summary>
    public class MeiTuanShippingStatusModel
    {
        /// <summary>
        /// 配送员手机号
        /// </summary>
        public string dispatcherMobile { get; set; }
        /// <summary>
        /// 配送员姓名
        /// </summary>
        public string dispatcherName { get; set; }
        /// <summary>
        /// 美团平台订单ID
        /// </summary>
        public long orderId { get; set; }
        /// <summary>
        /// 物流状态 
        /// 40-配送员已发单,
        /// 49-骑手已接单，
        /// 50-骑手已到店，
        /// 60-骑手配送中，
        /// 70-骑手已送达，
        /// 80-物流取消
        /// 100-骑手点击我已取餐
        /// </summary>
        public int shippingStatus { get; set; }
        /// <summary>
        /// 状态变化时间(取变化时刻的时间戳秒数)
        /// </summary>
        public long time { get; set; }
    }
    /// <summary>
    /// 美团订单取消实体
    /// </summary>
    public class MeiTuanOrderCancelModel
    {
        /// <summary>
        /// 美团平台订单ID
        /// </summary>
        public long orderId { get; set; }
        /// <summary>
        /// 订单取消原因内容
        /// </summary>
        public string reason { get; set; }
        /// <summary>
        /// 退款原因
        /// </summary>
        public string reasonCode { get; set; }
    }
    /// <summary>
    /// 美团菜品映射实体
    /// </summary>
    public class MeiTuanFoodDishMappingModel
    {
        /// <summary>
        /// 授权token
        /// </summary>
        public string appAuthToken { get; set; }
        /// <summary>
        /// 编码，统一utf-8
        /// </summary>
        public string charset { get; set; }
        /// <summary>
        ///  时间戳 单位：s，二次校验使用
        /// </summary>
        public long timestamp { get; set; }
        /// <summary>
        /// 签名
        /// </summary>
        public string sign { get; set; }
        /// <summary>
        /// 美团服务商门店ID，目前服务商门店ID与三方门店ID相同，ERP为直连，则为三方门店ID）
        /// </summary>
        public string ePoiId { get; set; }
        /// <summary>
        /// 菜品信息
        /// </summary>
        public List<FoodDishMappingsModel> dishMappings { get; set; }
    }
    /// <summary>
    /// 美团同步菜品dish_mappings节点实体
    /// </summary>
    public class FoodDishMappingsModel
    {
        /// <summary>
        /// 美团平台菜品Id
        /// </summary>
        public long dishId { get; set; }
        /// <summary>
        /// 单菜菜ID
        /// </summary>
        public string eDishCode { get; set; }
        /// <summary>
        /// sku关系
        /// </summary>
        public MeiTuanWaiMaiDishSkuMappingsModel waiMaiDishSkuMappings { get; set; }
    }
    /// <summary>
    /// 美团同步菜品wai_mai_dish_sku_mappings节点实体
    /// </summary>
    public class MeiTuanWaiMaiDishSkuMappingsModel
    {
        /// <summary>
        /// 套菜ID
        /// </summary>
        public string eDishSkuCode { get; set; }
        /// <summary>
        /// sku ID
        /// </summary>
        public string dishSkuId { get; set; }
    }
}
