using Selvania.Common;
using Selvania.IDAL.订单相关;
using Selvania.Model;
using Newtonsoft.Json;
using System;

namespace DAL.订单相关
{
    /// <summary>
    /// Thin wrapper over the back-office TakeOutFood API. Every call posts to a relative path with
    /// the session token as the key parameter and returns the service's CheckResult unchanged,
    /// without checking succeed.
    /// </summary>
    public class MeiTuanOrderDAL : IMeiTuanOrderDAL
    {
        /// <summary>
        /// 同意退款
        /// </summary>
        /// <param name="dataType"></param>
        /// <param name="orderId"></param>
        /// <param name="reason"></param>
        /// <returns></returns>
        public CheckResult AgreeRefundByOrderId(EnumTakeOutFoodConfig dataType, string orderId, string reason)
        {
            // The reason text is URL encoded; the order id is concatenated as is. Only the query
            // string carries data; the body and the last argument are always empty.
            CheckResult result = HttpUtils.Post("/api/TakeOutFood/AgreeRefundByOrderId?dataType=" + dataType + "&orderId=" + orderId + "&reason=" + Uri.EscapeDataString(reason ?? "") + "&key=" + Global.Setting.Token, "", "");
            return result;
        }

        /// <summary>
        /// 驳回退款
        /// </summary>
        /// <param name="dataType"></param>
        /// <param name="orderId"></param>
        /// <param name="reason"></param>
        /// <returns></returns>
        public CheckResult RejectRefundByOrderId(EnumTakeOutFoodConfig dataType, string orderId, string reason)
        {
            CheckResult result = HttpUtils.Post("/api/TakeOutFood/RejectRefundByOrderId?dataType=" + dataType + "&orderId=" + orderId + "&reason=" + Uri.EscapeDataString(reason ?? "") + "&key=" + Global.Setting.Token, "", "");
            return result;
        }


        /// <summary>
        /// 预配送单
        /// </summary>
        /// <param name="orderId"></param>
        /// <param name="shippingFee">运费-美团默认0 非美团是系统配送费</param>
        /// <param name="tipAmount">小费-美团默认0</param>
        /// <returns></returns>
        public CheckResult PrepareZbDispatchByOrderId(long orderId, float shippingFee, float tipAmount)
        {
            // Floats are appended with the current culture's ToString, so a culture using a comma
            // decimal separator sends 2,5 instead of 2.5. The query order here (tipAmount before
            // shippingFee) does not matter to a name-based binder.
            CheckResult result = HttpUtils.Post("/api/TakeOutFood/PrepareZbDispatchByOrderId?orderId=" + orderId + "&tipAmount=" + tipAmount + "&shippingFee=" + shippingFee + "&key=" + Global.Setting.Token, "", "");
            return result;
        }

        /// <summary>
        /// 配送中
        /// </summary>
        /// <param name="orderId"></param>
        /// <param name="courierName">配送员姓名</param>
        /// <param name="courierPhone">配送员电话</param>
        /// <param name="dataType">枢纽标识</param>
        /// <returns></returns>
        public CheckResult DeliveringOrderByOrderId(string orderId, string courierName, string courierPhone, EnumTakeOutFoodConfig dataType = EnumTakeOutFoodConfig.MeiTuan)
        {
            // The enum is sent by its member name, not its number, so renaming an
            // EnumTakeOutFoodConfig member changes the value the service receives.
            CheckResult result = HttpUtils.Post("/api/TakeOutFood/DeliveringOrderByOrderId?orderId=" + orderId + "&courierName=" + courierName + "&dataType=" + dataType + "&courierPhone=" + courierPhone + "&key=" + Global.Setting.Token, "", "");
            return result;
        }

        /// <summary>
        /// 取消订单
        /// </summary>
        /// <param name="orderId"></param>
        /// <param name="reasonCode">原因编码 101-商品缺货 102-配送超时 103-被风控 104-订单超时未确认 105-客户取消 106-实际配送距离过远</param>
        /// <param name="remark">备注</param>
        /// <param name="dataType">枢纽标识</param>
        /// <returns></returns>
        public CheckResult CancelOrderByOrderId(EnumTakeOutFoodConfig dataType, string orderId, string reasonCode, string remark)
        {
            // reasonCode is passed through as text; no check here limits it to the codes listed in
            // the summary.
            CheckResult result = HttpUtils.Post("/api/TakeOutFood/CancelOrderByOrderId?orderId=" + orderId + "&reasonCode=" + reasonCode + "&dataType=" + dataType + "&remark=" + Uri.EscapeDataString(remark ?? "") + "&key=" + Global.Setting.Token, "", "");
            return result;
        }

        /// <summary>
        /// 确认订单
        /// </summary>
        /// <param name="orderId"></param>
        /// <param name="dataType"></param>
        /// <returns></returns>
        public CheckResult ConfirmOrderByOrderId(EnumTakeOutFoodConfig dataType, string orderId)
        {
            CheckResult result = HttpUtils.Post("/api/TakeOutFood/ConfirmOrderByOrderId?orderId=" + orderId + "&dataType=" + dataType + "&key=" + Global.Setting.Token, "", "");
            return result;
        }

        /// <summary>
        /// 发送点呗配预订单
        /// </summary>
        /// <param name="orderId">平台订单号，如12345678</param>
        /// <returns></returns>
        public CheckResult DispatchShipByOrderId(long orderId)
        {
            // This and the tip update take a numeric order id while the other calls take a string,
            // so callers must parse platform ids before calling.
            CheckResult result = HttpUtils.Post("/api/TakeOutFood/DispatchShipByOrderId?orderId=" + orderId + "&key=" + Global.Setting.Token, "", "");
            return result;
        }

        /// <summary>
        /// 取消配送
        /// </summary>
        /// <param name="orderId"></param>
        /// <param name="dataType"></param>
        /// <returns></returns>
        public CheckResult CancelDispatchByOrderId(string orderId, EnumTakeOutFoodConfig dataType = EnumTakeOutFoodConfig.MeiTuan)
        {
            CheckResult result = HttpUtils.Post("/api/TakeOutFood/CancelDispatchByOrderId?orderId=" + orderId + "&dataType=" + dataType + "&key=" + Global.Setting.Token, "", "");
            return result;
        }

        /// <summary>
        /// 增加小费（自建点呗订单配送）
        /// </summary>
        /// <param name="orderId"></param>
        /// <param name="tipAmount">小费</param>
        /// <returns></returns>
        public CheckResult UpdateZbDispatchTipByOrderId(long orderId, float tipAmount)
        {
            CheckResult result = HttpUtils.Post("/api/TakeOutFood/UpdateZbDispatchTipByOrderId?orderId=" + orderId + "&tipAmount=" + tipAmount + "&key=" + Global.Setting.Token, "", "");
            return result;
        }

        /// <summary>
        /// 用于筋斗云更新配送费
        /// </summary>
        /// <param name="orderId"></param>
        /// <param name="fee"></param>
        /// <returns></returns>
        public CheckResult EleMeCallDelivery(string orderId, int fee)
        {
            // fee is an int, unlike the float amounts used for tips and shipping elsewhere in this
            // class.
            CheckResult result = HttpUtils.Post("/api/TakeOutFood/EleMeCallDelivery?orderId=" + orderId + "&fee=" + fee + "&key=" + Global.Setting.Token, "", "");
            return result;
        }
    }
}
