/*
 * Drives table operations through CateringTableBLL and reads the results back through
 * CateringBLL's table map and held-bill queries, covering opening, clearing, changing, merging,
 * sharing and direct row updates. All tests share one server and database through the "server"
 * collection fixture, and each test works on its own table ids. Shop.Hold stores bills, and
 * Shop.Table reads one table from the full table map.
 */
using System.Linq;
using BLL.Restaurant;
using Selvania.BLL;
using Selvania.Model;
using Xunit;

namespace Selvania.Tests
{
    [Collection("server")]
    public class TableTests
    {
        private readonly CateringBLL catering = new CateringBLL();
        private readonly CateringTableBLL tables = new CateringTableBLL();

        /// <summary>
        /// xUnit builds a new instance for each test, so every test logs in first and has a session
        /// in Global.Setting.
        /// </summary>
        public TableTests(ServerFixture server) => server.Login();

        /// <summary>
        /// Guests only matter for OpenTable and target only for ChangeCateringTable; both default
        /// to 0 otherwise.
        /// </summary>
        private CheckResult Operate(int id, EnumOperateCateringTable type, int guests = 0, int target = 0) =>
            tables.OperateCateringTableByOperateType(new OperateCateringTableModel { OperateTableId = id, OperateType = type, OpenTableNum = guests, ChangeOrFightCateringTableId = target });

        [Fact]
        public void RegionsListTheirTablesAndWaitingPhoneOrders()
        {
            var result = catering.GetCashierRegionTableInfo();
            Assert.True(result.succeed);
            var info = (CashierRegionTableInfoModel)result.values;
            Assert.Equal(new[] { "大厅", "包间" }, info.CateringRegionList.Select(q => q.sv_region_name));
            // 12 is the total number of tables across both regions.
            Assert.Equal(12, info.CateringTableCount.CateringTableAllCount);
            Assert.Equal(1, info.CateringTablePageList.Single(q => q.sv_table_name == "兰花厅").without_list_count);
            // Held-bill counts are reported per table and summed per region.
            Assert.Equal(1, info.CateringRegionList.Single(q => q.sv_region_name == "包间").without_list_count);
        }

        [Fact]
        public void OpenedTableHoldsItsGuestsAndCannotBeOpenedAgain()
        {
            Assert.True(Operate(1, EnumOperateCateringTable.OpenTable, 4).succeed);
            Assert.Equal(EnumTableUsingState.Occupy, Shop.Table(1).sv_table_using_state);
            Assert.Equal(4, Shop.Table(1).sv_table_use_number);
            // Opening an occupied table fails, and its errmsg is read as a string containing
            // "已经开台".
            Assert.Contains("已经开台", (string)Operate(1, EnumOperateCateringTable.OpenTable, 2).errmsg);
        }

        [Fact]
        public void ClearingFreesAnOpenedTableButNotOneWithDishes()
        {
            Operate(2, EnumOperateCateringTable.OpenTable, 2);
            Assert.True(Operate(2, EnumOperateCateringTable.ClearCateringTable).succeed);
            Assert.Equal(EnumTableUsingState.Free, Shop.Table(2).sv_table_using_state);

            Operate(2, EnumOperateCateringTable.OpenTable, 2);
            Shop.Hold(2, Shop.Dish(101, "宫保鸡丁", 38));
            // Once a dish is held on the table, ClearTable fails and the table state moves from
            // Occupy to Used.
            Assert.False(Operate(2, EnumOperateCateringTable.ClearTable).succeed);
            Assert.Equal(EnumTableUsingState.Used, Shop.Table(2).sv_table_using_state);
        }

        [Fact]
        public void ChangedTableTakesTheBillToAFreeTable()
        {
            Operate(4, EnumOperateCateringTable.OpenTable, 3);
            var bill = Shop.Hold(4, Shop.Dish(103, "拍黄瓜", 12));
            // Changing moves the held bill and the guest count (3) from table 4 to table 5 and
            // frees table 4.
            Assert.True(Operate(4, EnumOperateCateringTable.ChangeCateringTable, target: 5).succeed);

            Assert.Equal(bill.sv_without_list_id, catering.GetWithoutListByTableId(5).Single().sv_without_list_id);
            Assert.Empty(catering.GetWithoutListByTableId(4));
            Assert.Equal(EnumTableUsingState.Free, Shop.Table(4).sv_table_using_state);
            Assert.Equal(3, Shop.Table(5).sv_table_use_number);
            // Changing table 5 onto itself fails because table 5 is no longer free.
            Assert.Contains("不是空闲桌台", (string)Operate(5, EnumOperateCateringTable.ChangeCateringTable, target: 5).errmsg);
        }

        [Fact]
        public void MergedBillsJoinOnOneTable()
        {
            var from = Shop.Hold(6, Shop.Dish(101, "宫保鸡丁", 38));
            Shop.Hold(7, Shop.Dish(105, "青岛啤酒", 10, 2));
            // The bill held on table 6 is merged into table 7's bill, which is looked up by table
            // id.
            Assert.True(tables.AndCateringTable(from.sv_without_list_id, 0, 7).succeed);

            var merged = catering.GetGuandanmModelByTableId(7, 0);
            // The target table's dishes come first, followed by the merged bill's dishes.
            Assert.Equal(new[] { "青岛啤酒", "宫保鸡丁" }, merged.prlist.Select(q => q.product_name));
            Assert.Equal(EnumTableUsingState.Free, Shop.Table(6).sv_table_using_state);
            // Repeating the merge with the same source bill id is expected to fail.
            Assert.False(tables.AndCateringTable(from.sv_without_list_id, 0, 7).succeed);
        }

        [Fact]
        public void SharedTableListsEachBill()
        {
            var first = Shop.Hold(9, Shop.Dish(101, "宫保鸡丁", 38));
            var second = Shop.Hold(9, Shop.Dish(102, "白切鸡", 58));

            // Two holds on one table keep two separate bills, listed in hold order, and mark the
            // table as shared.
            Assert.Equal(new[] { first.wt_nober, second.wt_nober }, catering.GetWithoutListByTableId(9).Select(q => q.wt_nober));
            Assert.True(Shop.Table(9).sv_table_is_together);
            Assert.True(Operate(9, EnumOperateCateringTable.OpenTable, 2).succeed);
            // With a bill id and 1, only that bill is read, not the table's first bill.
            Assert.Equal("白切鸡", catering.GetGuandanmModelByTableId(9, second.sv_without_list_id, 1).prlist.Single().product_name);
            // Table 3 has no held bill, so the read returns a model whose wt_nober is null rather
            // than returning null.
            Assert.Null(catering.GetGuandanmModelByTableId(3, 0).wt_nober);
        }

        /// <summary>
        /// Guest count (CounterMain.Rev_Z_Ok) and a dish operation of ItemMenu (give) change the rows they name.
        /// </summary>
        [Fact]
        public void RowUpdatesChangeTheRowsTheyName()
        {
            var orders = new OderBLL();
            var bill = Shop.Hold(8, Shop.Dish(101, "宫保鸡丁", 38), Shop.Dish(103, "拍黄瓜", 12));
            // This is the row id of the first dish, which is given away below.
            long gift = bill.prlist[0].sv_without_product_id;

            // UpdateTableRowByRowName takes a table name, a SET fragment and a WHERE fragment as
            // raw text, with values quoted by the caller.
            Assert.True(orders.UpdateTableRowByRowName("sv_catering_table", "sv_table_use_number=6", "sv_table_id='8'").succeed);
            Assert.True(orders.UpdateTableRowByRowName("without_list", "sv_person_num=6", "sv_without_list_id='" + bill.sv_without_list_id + "'").succeed);
            Assert.True(orders.UpdateTableRowByRowName("without_product", "sv_product_is_give=True ,product_total=0", "sv_without_product_id='" + gift + "'").succeed);

            Assert.Equal(6, Shop.Table(8).sv_table_use_number);
            var read = catering.GetGuandanmModelByTableId(8, 0);
            Assert.Equal(6, read.sv_person_num);
            Assert.Equal(new[] { true, false }, read.prlist.Select(q => q.sv_product_is_give));
            Assert.Equal(new[] { 0m, 12m }, read.prlist.Select(q => q.product_total));
        }
    }
}
