/*
 * Exercises checkout end to end through the client's business classes against the test server
 * shared by the "server" collection. Each test logs in through the fixture, builds bills and
 * orders with the Shop helpers, settles them with ProductBLL.Post_settle and reads the stored
 * results back through the client. The server's data changes in place and is shared by every test
 * in the collection. Tests therefore compare against values read before a change, such as a
 * member's balance, rather than fixed totals, and they use separate tables and coupon codes.
 */
using System.Collections.Generic;
using System.Linq;
using BLL.Restaurant;
using Newtonsoft.Json;
using Selvania.BLL;
using Selvania.Common;
using Selvania.DAL;
using Selvania.Model;
using Xunit;

namespace Selvania.Tests
{
    [Collection("server")]
    public class CheckoutTests
    {
        private readonly ProductBLL products = new ProductBLL();
        private readonly CateringBLL catering = new CateringBLL();

        /// <summary>
        /// xUnit builds a new instance for each fact, so every test logs in afresh before it runs.
        /// </summary>
        public CheckoutTests(ServerFixture server) => server.Login();

        /// <summary>
        /// Reads the member's available stored value through the client; the stored-value test
        /// compares this number before and after a sale.
        /// </summary>
        private static decimal Balance(string memberId) => new MemberRegisterBLL().GetUserModel(memberId, "").sv_mw_availableamount;

        /// <summary>
        /// CashierHome.SettleAccounts: the order is stored and its table freed.
        /// </summary>
        [Fact]
        public void SettledOrderIsStoredAndFreesItsTable()
        {
            // Table 3 is opened for 6 guests first, so the held bill sits on an occupied table
            // that settling must return to Free.
            new CateringTableBLL().OperateCateringTableByOperateType(new OperateCateringTableModel { OperateTableId = 3, OpenTableNum = 6 });
            var bill = Shop.Hold(3, Shop.Dish(101, "宫保鸡丁", 38), Shop.Dish(104, "卤牛肉", 98, 0.5));
            var order = Shop.Order(bill);

            var result = products.Post_settle(order);
            Assert.True(result.succeed, result.errmsg as string);
            // The settle gives back the bill's wt_nober as Result and the new order id in values,
            // which is used to read the order and count its two dishes.
            Assert.Equal(bill.wt_nober, result.Result);
            Assert.Equal(EnumTableUsingState.Free, Shop.Table(3).sv_table_using_state);
            Assert.Empty(catering.GetWithoutListByTableId(3));
            Assert.Equal(2, OrderService.GetOrderListByOrderId(Global.Setting.Token, (string)result.values).Data.prlist.Count);
            // An order with no dishes must be refused.
            Assert.False(products.Post_settle(new order_list { prlist = new List<order_product>() }).succeed);
        }

        [Fact]
        public void TableLeftToClearIsClearedAfterwards()
        {
            var order = Shop.Order(Shop.Hold(12, Shop.Dish(103, "拍黄瓜", 12)));
            // NotClearTable leaves the table in ClearTheTable after settling, so a separate
            // ClearTable operation is needed to make it Free again.
            order.NotClearTable = true;
            Assert.True(products.Post_settle(order).succeed);
            Assert.Equal(EnumTableUsingState.ClearTheTable, Shop.Table(12).sv_table_using_state);

            Assert.True(new CateringTableBLL().OperateCateringTableByOperateType(new OperateCateringTableModel { OperateTableId = 12, OperateType = EnumOperateCateringTable.ClearTable }).succeed);
            Assert.Equal(EnumTableUsingState.Free, Shop.Table(12).sv_table_using_state);
        }

        [Fact]
        public void StoredValuePaysAndIsRefusedWhenShort()
        {
            // The balance is read here instead of assuming a fixed amount, so earlier sales to
            // member 1 in the shared data don't break the check.
            var before = Balance("1");
            Shop.Sell("储值卡", "1", Shop.Dish(101, "宫保鸡丁", 38));
            Assert.Equal(before - 38, Balance("1"));

            // 98 × 5 = 490 is more than what is left after paying 38, so the settle is refused and
            // the balance must stay at before − 38.
            var refused = products.Post_settle(Shop.Order(new without_list { prlist = new List<order_product> { Shop.Dish(104, "卤牛肉", 98, 5) } }, "储值卡", "1"));
            Assert.Equal("储值卡余额不足", refused.errmsg);
            Assert.Equal(before - 38, Balance("1"));
        }

        [Fact]
        public void ScanPaymentNeedsThePaymentCode()
        {
            // Scan payment is refused without a payment code; the same order succeeds once
            // authcode is set.
            var order = Shop.Order(new without_list { prlist = new List<order_product> { Shop.Dish(105, "青岛啤酒", 10) } }, "扫码支付");
            Assert.Equal("付款码不能为空", products.Post_settle(order).errmsg);
            order.authcode = "134567890123456789";
            Assert.True(products.Post_settle(order).succeed);
        }

        /// <summary>
        /// SelectCoupon looks the code up; the settle redeems it through sv_record_id.
        /// </summary>
        [Fact]
        public void CouponIsRedeemedOnce()
        {
            // Queries the server directly with queryType=1, which looks a coupon up by its code; a
            // code with no usable coupon gives an empty list.
            List<CouponModel> Find(string code) => JsonConvert.DeserializeObject<List<CouponModel>>(
                global::DAL.HttpUtils.Get("/Order/GetCouponListByMemberIdOrCouponCode?key=" + Global.Setting.Token + "&couponCode=" + code + "&queryType=1").values.ToString());
            var coupon = Find("Q1001").Single();
            Assert.Equal(("满50减10", 10.0), (coupon.sv_coupon_name, coupon.sv_coupon_money));
            Assert.Empty(Find("Q1002"));

            var order = Shop.Order(new without_list { prlist = new List<order_product> { Shop.Dish(102, "白切鸡", 58) } });
            // The coupon is tied to the order through sv_record_id; once it is redeemed the code
            // no longer lists, and settling the same order again must fail.
            order.sv_record_id = coupon.sv_record_id;
            Assert.True(products.Post_settle(order).succeed);
            Assert.Empty(Find("Q1001"));
            Assert.False(products.Post_settle(order).succeed);
        }
    }
}
