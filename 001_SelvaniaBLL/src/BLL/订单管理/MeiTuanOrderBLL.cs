using Selvania.Model;
using Selvania.IBLL.订单相关;
using Selvania.IDAL.订单相关;
using DAL.订单相关;

namespace BLL.订单管理
{
    /// <summary>
    /// 美团相关订单业务逻辑
    /// </summary>
    public class MeiTuanOrderBLL: IMeiTuanOrderBLL
    {
        /// <summary>
        /// 商家同意退款
        /// </summary>
        /// <param name="orderId">订单Id</param>
        /// <param name="reason">退款理由</param>
        /// <returns>商家同意退款</returns>
        public Selvania.Model.CheckResult AgreeRefundByOrderId(EnumTakeOutFoodConfig dataType,string orderId, string reason)
        {
            // The platform is chosen by dataType, although the class is named after 美团.
            return iMeiTuanOrderDAL.AgreeRefundByOrderId(dataType, orderId, reason);
        }

        /// <summary>
        /// 商家拒绝退款
        /// </summary>
        /// <param name="orderId">订单Id</param>
        /// <param name="reason">商家拒绝退款理由</param>
        /// <returns>商家拒绝退款</returns>
        public CheckResult RejectRefundByOrderId(EnumTakeOutFoodConfig dataType, string orderId, string reason)
        {
            return iMeiTuanOrderDAL.RejectRefundByOrderId(dataType, orderId, reason);
        }


        /// <summary>
        /// 预呼叫
        /// </summary>
        /// <param name="orderId">订单Id</param>
        /// <param name="shippingFee">物流费用，如果值为-1表示没有使用美团配送，物流费用待定,运费按分计算</param>
        /// <param name="tipAmount">小费。小费**必须大于**5元</param>
        /// <returns>预呼叫</returns>
        public CheckResult PrepareZbDispatchByOrderId(long orderId, float shippingFee, float tipAmount)
        {
            // A shippingFee of -1 means 美团 delivery is not used and the fee is still to be set.
            // Fees are in fen, and tipAmount must be above 5 yuan.
            return iMeiTuanOrderDAL.PrepareZbDispatchByOrderId(orderId, shippingFee, tipAmount);
        }
        
        /// <summary>
        ///  确认订单为配送状态
        /// </summary>
        /// <param name="orderId">订单Id</param>
        /// <param name="courierName">配送员姓名</param>
        /// <param name="courierPhone">配送员电话</param>
        /// <returns>确认订单为配送状态</returns>
        public CheckResult DeliveringOrderByOrderId(string orderId, string courierName, string courierPhone, EnumTakeOutFoodConfig dataType = EnumTakeOutFoodConfig.EleMe)
        {
            // dataType defaults to 饿了么, not 美团, so 美团 callers must pass it explicitly.
            return iMeiTuanOrderDAL.DeliveringOrderByOrderId(orderId, courierName, courierPhone, dataType);
        }
        /// <summary>
        /// 商家取消订单
        /// </summary>
        /// <param name="orderId">订单Id</param>
        /// <param name="reasonCode">取消原因代码</param>
        /// <param name="remark">商家取消订单理由</param>
        /// <returns>商家取消订单</returns>
        public CheckResult CancelOrderByOrderId(EnumTakeOutFoodConfig dataType, string orderId, string reasonCode, string remark)
        {
            return iMeiTuanOrderDAL.CancelOrderByOrderId(dataType, orderId, reasonCode, remark);
        }

        /// <summary>
        ///  确认订单已下达
        /// </summary>
        /// <param name="orderId">订单Id</param>
        /// <returns>确认订单已下达CheckResult</returns>
        public CheckResult ConfirmOrderByOrderId(EnumTakeOutFoodConfig dataType, string orderId)
        {
            return iMeiTuanOrderDAL.ConfirmOrderByOrderId(dataType, orderId);
        }

        /// <summary>
        /// 确认订单配送完成并调起骑士取货（饿了么使用重新授权token，美团使用的是配置的ERPOKEN）
        /// </summary>
        /// <param name="orderId">订单Id</param>
        /// <returns>确认订单配送完成并调起骑士取货</returns>
        public CheckResult DispatchShipByOrderId(long orderId)
        {
            return iMeiTuanOrderDAL.DispatchShipByOrderId(orderId);
        }

        /// <summary>
        /// 取消配送
        /// </summary>
        /// <param name="orderId">订单Id</param>
        /// <returns>取消配送</returns>
        public CheckResult CancelDispatchByOrderId(string orderId, EnumTakeOutFoodConfig dataType = EnumTakeOutFoodConfig.EleMe)
        {
            // Also defaults to 饿了么.
            return iMeiTuanOrderDAL.CancelDispatchByOrderId(orderId, dataType);
        }
        /// <summary>
        /// 促成调度-小费更新（美团加小费后重新调用该接口通知配送运力）
        /// </summary>
        /// <param name="orderId">订单Id</param>
        /// <param name="tipAmount">小费金额</param>
        /// <returns>促成调度-小费更新（美团加小费后重新调用该接口通知配送运力）</returns>
        public CheckResult UpdateZbDispatchTipByOrderId(long orderId,float tipAmount)
        {
            // Call this again after raising the tip so that 美团 re-notifies couriers.
            return iMeiTuanOrderDAL.UpdateZbDispatchTipByOrderId(orderId,tipAmount);
        }


        /// <summary>
        /// 饿了么通知配送
        /// </summary>
        /// <param name="orderId">订单Id</param>
        /// <param name="fee">物流费用，如果值为-1表示没有使用饿了么配送，物流费用待定,运费按分计算</param>
        /// <returns>饿了么通知配送结果</returns>
        public CheckResult EleMeCallDelivery(string orderId, int fee)
        {
            // A fee of -1 means 饿了么 delivery is not used. The fee is in fen.
            return iMeiTuanOrderDAL.EleMeCallDelivery(orderId, fee);
        }
        #region 私有字段

        /// <summary>
        /// 美团相关订单DAL
        /// </summary>
        private IMeiTuanOrderDAL iMeiTuanOrderDAL = new MeiTuanOrderDAL();

        #endregion
    }
}
