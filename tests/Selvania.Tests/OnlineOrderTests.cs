/*
 * Drives the takeaway and phone-order operations of OrderService and OderBLL against the shared
 * server fixture. Every test logs in first and reuses the token that login leaves in
 * Global.Setting. Most state changes are tried twice, and the second attempt must fail, so each
 * confirm, dispatch, delivery, refund answer or ticket hand-out is checked to happen only once.
 * Takeaway listings go through Takeouts, which filters by status and search text over a wide date
 * window.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Selvania.BLL;
using Selvania.Common;
using Selvania.DAL;
using Selvania.Model;
using Xunit;

namespace Selvania.Tests
{
    /// <summary>
    /// Takeaway orders of the delivery platforms (9001-9005 in the seed) and the phone orders M0001 (on 兰花厅) and M0002.
    /// </summary>
    [Collection("server")]
    public class OnlineOrderTests
    {
        /// <summary>
        /// Login token, read once from Global.Setting after the fixture's login; every OrderService
        /// call in this class passes it.
        /// </summary>
        private readonly string token;

        public OnlineOrderTests(ServerFixture server)
        {
            // Login must run first, because it fills Global.Setting.Token, which the next line
            // copies.
            server.Login();
            token = Global.Setting.Token;
        }

        /// <summary>
        /// Returns only page 1 (up to size rows) of takeaway orders with the given status, and
        /// fails the test with the service's message when the call is not successful. Item1 of the
        /// data is the row list; the paging test shows Item2 is the total count, not the page's row
        /// count.
        /// </summary>
        private List<OrderListExtendModel> Takeouts(EnumMeiTuanStatus status, string search = null, int size = 20)
        {
            var result = OrderService.GetTakeOutFoodOrderPageListByUserId(token, new QueryTakeOutFoodInfoModel
            {
                pageIndex = 1, pageSize = size, seachStr = search, MeiTuanStatus = status, beginDate = new DateTime(2026, 1, 1), endDate = new DateTime(2099, 1, 1)
            });
            Assert.True(result.IsSucc, result.Msg);
            return result.Data.Item1;
        }

        [Fact]
        public void TakeoutOrdersArePagedAndSearched()
        {
            // Page 2 with a page size of 1 must yield exactly one row, order 9003, while Item2
            // still reports all 5 takeaways. No beginDate is set, so its default value is sent.
            var page = OrderService.GetTakeOutFoodOrderPageListByUserId(token, new QueryTakeOutFoodInfoModel { pageIndex = 2, pageSize = 1, MeiTuanStatus = EnumMeiTuanStatus.NoQuery, endDate = new DateTime(2099, 1, 1) });
            Assert.Equal((9003L, 5), (page.Data.Item1.Single().order_id, page.Data.Item2));
            // With UnQueryDate the today-only begin and end dates must be ignored, because the
            // count is still 5.
            var undated = OrderService.GetTakeOutFoodOrderPageListByUserId(token, new QueryTakeOutFoodInfoModel { pageIndex = 1, pageSize = 20, MeiTuanStatus = EnumMeiTuanStatus.NoQuery, queryDayType = EnumQueryDayTypeModel.UnQueryDate, beginDate = DateTime.Now.Date, endDate = DateTime.Now });
            Assert.Equal(5, undated.Data.Item2);
            // The search text matches a customer name held by only order 9001.
            Assert.Equal(9001, Takeouts(EnumMeiTuanStatus.NoQuery, "黄磊").Single().order_id);
            Assert.NotNull(new OderBLL().GetTakeOutFoodAPIInfoByOrderId(9001, null));
            // An unknown id such as 9999 gives null rather than an error.
            Assert.Null(new OderBLL().GetTakeOutFoodAPIInfoByOrderId(9999, null));
        }

        [Fact]
        public void TakeoutOrderIsConfirmedAndPrintedOnce()
        {
            Assert.True(OrderService.ConfirmOrderByOrderId(token, EnumTakeOutFoodConfig.MeiTuan, "9001").IsSucc);

            var orders = new OderBLL();
            // Confirming 9001 queues it for printing. The first read hands it out, and the second
            // read is empty, so a read marks the rows it returns as handed out.
            Assert.Equal(9001, orders.GetTakeOutFoodAPIPrintDataByUserId(null).Single().order_id);
            Assert.Empty(orders.GetTakeOutFoodAPIPrintDataByUserId(null));
        }

        /// <summary>
        /// PartialMeiTuanDistribution: MeiTuanOrderDAL posts the request, OrderService gets it.
        /// </summary>
        [Fact]
        public void ConfirmedMeituanOrderIsSentOutForDeliveryOnce()
        {
            // Prepares dispatch for 9005 through MeiTuanOrderBLL. The listing then shows the 5
            // passed here as shipping_fee, and the same request through OrderService must fail, so
            // dispatch is prepared once per order.
            Assert.True(new global::BLL.订单管理.MeiTuanOrderBLL().PrepareZbDispatchByOrderId(9005, 5, 2).succeed);
            Assert.Equal(5, Takeouts(EnumMeiTuanStatus.NoQuery, "邓超").Single().shipping_fee);
            Assert.False(OrderService.PrepareZbDispatchByOrderId(token, 9005, 5, 2).IsSucc);
        }

        [Fact]
        public void ConfirmedTakeoutOrderIsDispatchedAndDelivered()
        {
            Assert.True(OrderService.DispatchShipByOrderId(token, 9002).IsSucc);
            Assert.True(OrderService.DeliveringOrderByOrderId(token, "9002", "王师傅", "13900000009", EnumTakeOutFoodConfig.EleMe).IsSucc);
            // After dispatch and delivery, 9002 is the only order in the AlreadyDelivered listing.
            // Delivering it again fails, and dispatching 9004 fails.
            Assert.Equal(9002, Takeouts(EnumMeiTuanStatus.AlreadyDelivered).Single().order_id);
            Assert.False(OrderService.DeliveringOrderByOrderId(token, "9002", "王师傅", "13900000009", EnumTakeOutFoodConfig.EleMe).IsSucc);
            Assert.False(OrderService.DispatchShipByOrderId(token, 9004).IsSucc);
        }

        [Fact]
        public void CancelledTakeoutOrderCannotBeConfirmed()
        {
            // Cancels 9003 with a reason code and text. The order then shows in the Canceled
            // listing and must refuse a later confirmation.
            Assert.True(OrderService.CancelOrderByOrderId(token, EnumTakeOutFoodConfig.MeiTuan, "9003", "1", "缺货").IsSucc);
            Assert.Equal(9003, Takeouts(EnumMeiTuanStatus.Canceled).Single().order_id);
            Assert.False(OrderService.ConfirmOrderByOrderId(token, EnumTakeOutFoodConfig.MeiTuan, "9003").IsSucc);
        }

        [Fact]
        public void RefundRequestIsAnsweredOnce()
        {
            // Once the refund of 9004 is agreed, a reject on the same order fails. For 9002 the
            // order is reversed: the reject succeeds first, and the later agree fails.
            Assert.True(OrderService.AgreeRefundByOrderId(token, EnumTakeOutFoodConfig.MeiTuan, "9004", "同意").IsSucc);
            Assert.Equal(9004, Takeouts(EnumMeiTuanStatus.Refund).Single().order_id);
            Assert.False(OrderService.RejectRefundByOrderId(token, EnumTakeOutFoodConfig.MeiTuan, "9004", "不同意").IsSucc);
            Assert.True(OrderService.RejectRefundByOrderId(token, EnumTakeOutFoodConfig.EleMe, "9002", "已送达").IsSucc);
            Assert.False(OrderService.AgreeRefundByOrderId(token, EnumTakeOutFoodConfig.EleMe, "9002", "同意").IsSucc);
        }

        [Fact]
        public void PhoneOrdersAreListedAndServedOnce()
        {
            // Search text plus the Paid filter must narrow the phone orders to one, M0001, with a
            // total count of 1.
            var list = OrderService.GetCateringOnlineOrderPageListByUserId(token, new CateringOnlineQueryModel
            {
                pageIndex = 1, pageSize = 10, seachStr = "刘洋", DistributionStatus = EnumDistributionStatus.NoQuery, OnlinePaymentStatus = EnumOnlinePaymentStatus.Paid
            });
            Assert.True(list.IsSucc, list.Msg);
            Assert.Equal(("M0001", 1), (list.Data.Item1.Single().wt_nober, list.Data.Item2));

            // Marking phone order 1 as delivered succeeds once; the repeat is refused.
            Assert.True(OrderService.HandleCateringOrderDeliverGoodsByOrderId(token, 1).IsSucc);
            Assert.False(OrderService.HandleCateringOrderDeliverGoodsByOrderId(token, 1).IsSucc);
        }

        /// <summary>
        /// cashier.Single 接单 on the phone order M0002.
        /// </summary>
        [Fact]
        public void PhoneOrderIsTakenOnce()
        {
            var orders = new OderBLL();
            // Accepting phone order 2 settles its answer, so a later rejection of the same order
            // is refused.
            Assert.True(orders.OperateCateringMobileOrderByWithOutOrderId(2, (int)EnumMobileOrderIsAccept.Accepted).succeed);
            Assert.False(orders.OperateCateringMobileOrderByWithOutOrderId(2, (int)EnumMobileOrderIsAccept.Rejected).succeed);
        }

        /// <summary>
        /// The tickets MainWindow polls for: the new phone order, dishes added to it, its returned dish, its payment.
        /// </summary>
        [Fact]
        public void PhoneOrderTicketsAreHandedOutOnce()
        {
            var orders = new OderBLL();
            var userId = Global.Setting.UserInfo.user_id;
            // A read with false returns the new order's dishes without using them up. The default
            // read then still returns M0001 once, and a third read is empty.
            Assert.Equal("拍黄瓜", orders.GetMobileOrderListPrintByUserId(userId, false).Single().prlist.Single().product_name);
            Assert.Equal("M0001", orders.GetMobileOrderListPrintByUserId(userId).Single().order_running_id);
            Assert.Empty(orders.GetMobileOrderListPrintByUserId(userId));

            // Holding more dishes on without-list 1 produces one add-dish ticket. That ticket, the
            // returned-dish ticket and the paid ticket are each handed out once; a second read
            // returns nothing.
            new ProductBLL().Post_guadan(new without_list { sv_without_list_id = 1, prlist = new List<order_product> { Shop.Dish(101, "宫保鸡丁", 38) } });
            Assert.Equal("宫保鸡丁", orders.GetTakeOutFoodOrderAddListPrintByUserId(true).Single().prlist.Single().product_name);
            Assert.Empty(orders.GetTakeOutFoodOrderAddListPrintByUserId(true));
            Assert.Equal("青岛啤酒", orders.GetWithOrderReturnListPrint(true).Single().prlist.Single().product_name);
            Assert.Empty(orders.GetWithOrderReturnListPrint(true));
            Assert.Equal("M0001", orders.GetWithOrderPaidWaitingListPrint().Single().order_running_id);
            Assert.Empty(orders.GetWithOrderPaidWaitingListPrint());
        }
    }
}
