/*
 * Declares actions on takeout platform orders: agree or reject refunds, confirm, cancel, dispatch
 * and delivery status, and courier fees and tips. Each returns a CheckResult. Most take the
 * platform as an EnumTakeOutFoodConfig and a string order id.
 */
using System;
using System.Collections.Generic;
using Selvania.Model;

namespace Selvania.IDAL.订单相关
{
    public interface IMeiTuanOrderDAL
    {
        CheckResult AgreeRefundByOrderId(EnumTakeOutFoodConfig dataType, string orderId, string reason);
        /// <summary>
        /// dataType defaults to EnumTakeOutFoodConfig.MeiTuan, here and in
        /// DeliveringOrderByOrderId.
        /// </summary>
        CheckResult CancelDispatchByOrderId(string orderId, EnumTakeOutFoodConfig dataType = EnumTakeOutFoodConfig.MeiTuan);
        CheckResult CancelOrderByOrderId(EnumTakeOutFoodConfig dataType, string orderId, string reasonCode, string remark);
        CheckResult ConfirmOrderByOrderId(EnumTakeOutFoodConfig dataType, string orderId);
        CheckResult DeliveringOrderByOrderId(string orderId, string courierName, string courierPhone, EnumTakeOutFoodConfig dataType = EnumTakeOutFoodConfig.MeiTuan);
        /// <summary>
        /// These dispatch calls take a long orderId instead of a string. Fees and tips are floats,
        /// except EleMeCallDelivery, which takes an int fee.
        /// </summary>
        CheckResult DispatchShipByOrderId(long orderId);
        CheckResult EleMeCallDelivery(string orderId, int fee);
        CheckResult PrepareZbDispatchByOrderId(long orderId, float shippingFee, float tipAmount);
        CheckResult RejectRefundByOrderId(EnumTakeOutFoodConfig dataType, string orderId, string reason);
        CheckResult UpdateZbDispatchTipByOrderId(long orderId, float tipAmount);
    }
}
