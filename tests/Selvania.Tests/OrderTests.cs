/*
 * Covers bills held through ProductBLL.Post_guadan and their dish lines through OderBLL. The
 * operations tested are holding, adding dishes, returning part of a dish, changing counts,
 * deleting a bill and reopening a paid order by anti-settlement. Bills are created with the Shop
 * helpers and read back through Read or GetWithoutList. Most tests repeat an operation, or use an
 * unknown or invalid id, and expect that call to fail.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BLL.Restaurant;
using Newtonsoft.Json;
using Selvania.BLL;
using Selvania.Common;
using Selvania.Model;
using Xunit;

namespace Selvania.Tests
{
    [Collection("server")]
    public class OrderTests
    {
        /// <summary>
        /// xUnit builds a new class instance for each test, so these BLL objects are not shared
        /// between tests.
        /// </summary>
        private readonly ProductBLL products = new ProductBLL();
        private readonly OderBLL orders = new OderBLL();

        public OrderTests(ServerFixture server) => server.Login();

        /// <summary>
        /// Finds a bill by id among up to 1000 held bills of its table on page 1. Single throws
        /// when the bill is absent. The false argument selects held bills; true lists reopened
        /// ones, as the anti-settlement test shows.
        /// </summary>
        private without_list Read(without_list bill) =>
            orders.GetWithoutList(false, bill.sv_table_id, 1000, 1, out _).Single(q => q.sv_without_list_id == bill.sv_without_list_id);

        [Fact]
        public void HeldBillKeepsTheNumberTheClientSent()
        {
            // Takes the next number from the user's serial-number setting, which is stored as
            // JSON. The saved bill echoed back in values must carry that same number.
            var number = JsonConvert.DeserializeObject<PointtoCashSetModel>(products.GetUserPage().sv_uc_serialnumberset.ToString()).nomber;
            var result = products.Post_guadan(new without_list { wt_nober = number, prlist = new List<order_product> { Shop.Dish(101, "宫保鸡丁", 38) } });
            Assert.Equal(number, JsonConvert.DeserializeObject<without_list>(result.values.ToString()).wt_nober);
        }

        /// <summary>
        /// Combination: the tastes, extras and specs offered with a dish.
        /// </summary>
        [Fact]
        public void DishOffersItsCategorysTastesAndItsOwnSpecs()
        {
            var chicken = new CateringTasteBLL().GetCashierTasteInfoQueryByProductId(101, 1);
            // Product 101 in category 1 must offer two tastes in this order, one extra charged at
            // 2, and the single spec 大份. Product 102 has no spec.
            Assert.Equal(new[] { "微辣", "特辣" }, chicken.TasteList.Select(q => q.Name));
            Assert.Equal(2m, chicken.ChargingList.Single().Price);
            Assert.Equal("大份", chicken.SpecList.Single().Name);
            Assert.Empty(new CateringTasteBLL().GetCashierTasteInfoQueryByProductId(102, 1).SpecList);
        }

        [Fact]
        public void HeldOrderIsStoredOnItsTableAndTakesMoreDishes()
        {
            // Holding a 38 dish on table 11 must switch the table to 就餐中, set its total to 38, and
            // set its start time to the bill's time.
            var bill = Shop.Hold(11, Shop.Dish(101, "宫保鸡丁", 38));
            var table = ((CashierRegionTableInfoModel)new CateringBLL().GetCashierRegionTableInfo().values).CateringTablePageList.Single(q => q.sv_table_id == 11);
            Assert.Equal(EnumTableUsingState.就餐中, table.sv_table_using_state);
            Assert.Equal(38, table.total_money);
            // DinnerTable shows the dining time from sv_table_begindate.
            Assert.Equal(bill.wt_datetime, table.sv_table_begindate);

            // CounterMain.withoutList sends the whole cart: the dish already stored and the new ones.
            var beef = Shop.Dish(104, "卤牛肉", 98, 0.5);
            // With 计重 set, the 0.5 given to the dish comes back as sv_p_weight on the stored line.
            beef.sv_pricing_method = EnumPricingMethod.计重;
            // The request repeats the stored line alongside the new ones. The bill afterwards
            // holds the three dishes once each and in order, so the repeated line is not stored
            // twice.
            var more = new without_list { sv_without_list_id = bill.sv_without_list_id, ContinueToAddFood = true, wt_nober = bill.wt_nober, prlist = new List<order_product> { bill.prlist.Single(), Shop.Dish(105, "青岛啤酒", 10, 2), beef } };
            Assert.True(products.Post_guadan(more).succeed);
            Assert.Equal(new[] { "宫保鸡丁", "青岛啤酒", "卤牛肉" }, Read(bill).prlist.Select(q => q.product_name));
            // CounterMain.LoadWithOutList shows a weighed dish with its weight as the quantity.
            Assert.Equal(0.5, Read(bill).prlist.Last().sv_p_weight);

            // A bill with an empty dish list is refused with 没有点菜.
            Assert.Equal("没有点菜", products.Post_guadan(new without_list { sv_table_id = 11, prlist = new List<order_product>() }).errmsg);
        }

        [Fact]
        public void AntiSettlementReopensAPaidOrderOnce()
        {
            // A cash sale returns the order id in values and a number in Result. Anti-settling
            // that order returns the new bill's id in values.
            var order = Shop.Sell("现金", "0", Shop.Dish(102, "白切鸡", 58));
            var anti = products.AntiSettlement(new without_list { sv_order_list_id = (string)order.values });
            Assert.True(anti.succeed);
            long id = Convert.ToInt64(anti.values);

            var reopened = orders.GetWithoutList(true, 0, 1000, 1, out _).Single(q => q.sv_without_list_id == id);
            // The reopened bill is listed with true, has state 3, and carries the paid order's
            // number. A second anti-settlement of the same order is refused with a message
            // containing 已反结账.
            Assert.Equal(3, reopened.wt_state);
            Assert.Equal(order.Result.ToString(), reopened.wt_nober);
            Assert.Contains("已反结账", (string)products.AntiSettlement(new without_list { sv_order_list_id = (string)order.values }).errmsg);

            // Sending the reopened bill back with a new dish list replaces its lines: only 宫保鸡丁
            // remains, and the bill never appears among the held bills.
            reopened.prlist = new List<order_product> { Shop.Dish(101, "宫保鸡丁", 38) };
            Assert.True(products.AntiSettlement(reopened).succeed);
            Assert.Equal("宫保鸡丁", orders.GetWithoutList(true, 0, 1000, 1, out _).Single(q => q.sv_without_list_id == id).prlist.Single().product_name);
            Assert.DoesNotContain(orders.GetWithoutList(false, 0, 1000, 1, out _), q => q.sv_without_list_id == id);
        }

        [Fact]
        public void ReturnedPartOfADishIsSplitOffAndCanBeCancelled()
        {
            // Three of dish 101 at 38 are held. Returning one must split it into a kept line of 2
            // (76) and a new line of 1 with return status 2 (38), whose id comes back in Result.
            var dish = Shop.Hold(0, Shop.Dish(101, "宫保鸡丁", 38, 3)).prlist.Single();
            var returned = orders.SubtractWithOrderFoodNumberWithCatering(dish.sv_without_product_id, 1);
            Assert.True(returned.succeed);
            long part = Convert.ToInt64(returned.Result);

            var rows = orders.GetWithoutList(false, 0, 1000, 1, out _).Single(q => q.sv_without_list_id == dish.sv_without_list_id).prlist;
            Assert.Equal(new[] { (2.0, 0, 76m), (1.0, 2, 38m) }, rows.Select(q => (q.product_num, q.sv_return_status, q.product_total)));
            // Returning 5 from the 2 left fails, and a split-off returned line can't be returned
            // again.
            Assert.False(orders.SubtractWithOrderFoodNumberWithCatering(dish.sv_without_product_id, 5).succeed);
            Assert.False(orders.SubtractWithOrderFoodNumberWithCatering(part, 1).succeed);

            // Cancelling the return succeeds once. After SubtractWithOrderFoodNumber takes 2, the
            // bill ends with one line totalling 38.
            Assert.True(orders.CancelSubtractWithOrderFoodNumberWithCatering(part, 1).succeed);
            Assert.False(orders.CancelSubtractWithOrderFoodNumberWithCatering(part, 1).succeed);
            Assert.True(orders.SubtractWithOrderFoodNumber(dish.sv_without_product_id, 2).succeed);
            Assert.Equal(new[] { 38m }, orders.GetWithoutList(false, 0, 1000, 1, out _).Single(q => q.sv_without_list_id == dish.sv_without_list_id).prlist.Select(q => q.product_total));
        }

        /// <summary>
        /// CounterMain 整单退菜: catering returns every dish, retail drops the bill.
        /// </summary>
        [Fact]
        public void WholeOrderReturnReturnsEveryDish()
        {
            // IsCatering is global and read by the BLL. It is saved here and restored in finally,
            // so a failing assertion doesn't leave other tests in the wrong mode.
            var catering = Global.Setting.IsCatering;
            try
            {
                Global.Setting.IsCatering = true;
                var bill = Shop.Hold(0, Shop.Dish(101, "宫保鸡丁", 38), Shop.Dish(103, "拍黄瓜", 12));
                // In catering mode the whole-order return keeps the bill and sets return status 2
                // on every line; an unknown bill id fails.
                Assert.True(orders.CancelWithOrderWithTable(Global.Setting.UserInfo.user_id, bill.sv_without_list_id).succeed);
                Assert.All(Read(bill).prlist, q => Assert.Equal(2, q.sv_return_status));
                Assert.False(orders.CancelWithOrderWithTable(Global.Setting.UserInfo.user_id, 999999).succeed);

                Global.Setting.IsCatering = false;
                // In retail mode the same call removes the bill from the held list.
                Assert.True(orders.CancelWithOrderWithTable(Global.Setting.UserInfo.user_id, bill.sv_without_list_id).succeed);
                Assert.DoesNotContain(orders.GetWithoutList(false, 0, 1000, 1, out _), q => q.sv_without_list_id == bill.sv_without_list_id);
            }
            finally
            {
                Global.Setting.IsCatering = catering;
            }
        }

        [Fact]
        public void CountOfAStoredDishChangesButStaysPositive()
        {
            var dish = Shop.Hold(0, Shop.Dish(105, "青岛啤酒", 10, 2)).prlist.Single();
            // The call with 1 and 1 takes the two-beer line to 3, with a total of 30 at 10 each.
            // The call ending in 0 is refused, so a stored count stays positive.
            Assert.True(orders.OperateWithOrderFoodNumber(null, dish.sv_without_product_id, 1, 1).succeed);
            var read = Read(new without_list { sv_without_list_id = dish.sv_without_list_id }).prlist.Single();
            Assert.Equal((3.0, 30m), (read.product_num, read.product_total));
            Assert.False(orders.OperateWithOrderFoodNumber(null, dish.sv_without_product_id, 3, 0).succeed);
        }

        [Fact]
        public void DeletedBillIsGone()
        {
            var bill = Shop.Hold(0, Shop.Dish(103, "拍黄瓜", 12));
            // Deleting removes the bill from the held list, and deleting it again fails.
            Assert.True(orders.DeleteWithOrderListById(bill.sv_without_list_id).succeed);
            Assert.DoesNotContain(orders.GetWithoutList(false, 0, 1000, 1, out _), q => q.sv_without_list_id == bill.sv_without_list_id);
            Assert.False(orders.DeleteWithOrderListById(bill.sv_without_list_id).succeed);
        }
    }
}
