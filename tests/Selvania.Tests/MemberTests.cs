/*
 * Tests the client's member functions against the shared test server: adding, listing, counting,
 * reading, updating, replacing cards, deleting, topping up stored value, statistics and messages.
 * Most tests add their own member with a distinct card number through Add, which reads the stored
 * row back to learn the member_id the server assigned. The server keeps its data between tests in
 * the collection, so counts and statistics are compared with values read just before the change.
 * One test ends logged in as another user, so the constructor logs in again for every test.
 */
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using BLL.Member;
using Selvania.BLL;
using Selvania.Common;
using Selvania.DAL;
using Selvania.Model;
using Xunit;

namespace Selvania.Tests
{
    [Collection("server")]
    public class MemberTests
    {
        private readonly ServerFixture server;
        private readonly MemberRegisterBLL register = new MemberRegisterBLL();

        public MemberTests(ServerFixture server)
        {
            // The fixture is kept so a test can log in as a different user later.
            this.server = server;
            server.Login();
        }

        /// <summary>
        /// Adds a member through the BLL and finds it by its card number.
        /// </summary>
        private MemberRegisterModel Add(string name, string cardNo, string mobile)
        {
            Assert.True(register.Addmemberregister(new MemberRegisterModel { sv_mr_name = name, sv_mr_cardno = cardNo, sv_mr_mobile = mobile }).succeed);
            int total;
            // Searching by the new card number, page 1 with page size 1, must return exactly the
            // new member; Single fails if the card wasn't stored.
            return new MemberBLL().GetMemberList(null, null, null, null, null, null, 0, null, 0, 0, 1, 1, out total, cardNo).Single();
        }

        [Fact]
        public void AddedMemberIsListedCountedAndRead()
        {
            // The count is read before adding, so only the increase by one is checked.
            var count = new MemberBLL().GetUser_Coutnt("").usercount;
            var member = Add("孙悦", "T1001", "13600001001");

            int total;
            var found = new MemberBLL().GetMemberList(null, null, null, "孙悦", null, null, 0, null, 0, 0, 1, 20, out total, "");
            Assert.Equal("T1001", found.Single().sv_mr_cardno);
            Assert.Equal(count + 1, new MemberBLL().GetUser_Coutnt("").usercount);
            Assert.Equal("13600001001", register.GetUserModel(member.member_id, "").sv_mr_mobile);
        }

        [Fact]
        public void MemberServiceAddsAndLists()
        {
            // MemberService is a second client path to the same operations; it reports IsSucc, Msg
            // and Data rather than the BLL's result object.
            var added = MemberService.Addmemberregister(Global.Setting.Token, new MemberRegisterModel { sv_mr_name = "周青", sv_mr_cardno = "T2001" });
            Assert.True(added.IsSucc, added.Msg);

            var list = MemberService.GetMemberList(Global.Setting.Token, 1, 20, "周青");
            Assert.True(list.IsSucc, list.Msg);
            // Data.Item2 holds the listed rows.
            Assert.Equal("T2001", list.Data.Item2.Single().sv_mr_cardno);
        }

        [Fact]
        public void UpdatedAndLostCardAreStored()
        {
            var member = Add("吴昊", "T3001", "13600003001");
            member.sv_mr_name = "吴浩";
            Assert.True(register.Updatememberregister(member).succeed);
            // The overload that sets one field by name returns a bool; status 1 is the state the
            // test's name calls a lost card.
            Assert.True(register.Updatememberregister("sv_mr_status", 1, member.member_id));

            var read = register.GetUserModel(member.member_id, "");
            Assert.Equal("吴浩", read.sv_mr_name);
            Assert.Equal(1, read.sv_mr_status);
        }

        [Fact]
        public void ReplacedCardReplacesTheNumber()
        {
            var member = Add("郑宇", "T4001", "13600004001");
            // The card is first given status 1; replacing the number must store T4002 and bring
            // the status back to 0.
            register.Updatememberregister("sv_mr_status", 1, member.member_id);
            member.sv_mr_cardno = "T4002";
            int msg;
            Assert.True(register.Replacecardno(member, out msg).succeed);

            var read = register.GetUserModel(member.member_id, "");
            Assert.Equal("T4002", read.sv_mr_cardno);
            Assert.Equal(0, read.sv_mr_status);
        }

        [Fact]
        public void ReplacecardnoRefusals()
        {
            int msg;
            var member = Add("冯凯", "T5001", "13600005001");
            // Replacing a card with the number it already has is refused.
            var refused = register.Replacecardno(member, out msg);
            Assert.False(refused.succeed);
            Assert.Contains("当前会员已补过此卡号", (string)refused.values);

            // V0002 must already be in use in the server's data, so this replacement is refused as
            // a duplicate.
            member.sv_mr_cardno = "V0002";
            Assert.Contains("此卡号已存在", (string)register.Replacecardno(member, out msg).values);

            // member_id 3 belongs to another shop in the server's data, so the replacement is
            // refused as cross-shop.
            var otherShop = new MemberRegisterModel { sv_mr_cardno = "B0002" };
            otherShop.member_id = "3";
            Assert.Contains("不支持跨店", (string)register.Replacecardno(otherShop, out msg).values);

            // Logged in as lisi, who lacks the replacement permission; the next test's constructor
            // logs back in.
            server.Login("lisi", "888888");
            member.sv_mr_cardno = "T5002";
            Assert.Contains("没有该操作权限", (string)register.Replacecardno(member, out msg).values);
        }

        [Fact]
        public void DeletedMemberIsNoLongerListed()
        {
            var member = Add("蒋欣", "T6001", "13600006001");
            Assert.True(register.delete(member.member_id, Global.Setting.UserInfo.user_id));

            int total;
            Assert.Empty(new MemberBLL().GetMemberList(null, null, null, null, null, null, 0, null, 0, 0, 1, 20, out total, "T6001"));
            // A second delete of the same member must return false.
            Assert.False(register.delete(member.member_id, Global.Setting.UserInfo.user_id));
        }

        /// <summary>
        /// MemberPrepaid: a top-up with a bonus, listed on the 储值 tab; a top-up for nobody is refused.
        /// </summary>
        [Fact]
        public void TopUpRaisesStoredValueAndIsListed()
        {
            var member = Add("沈阳", "T7001", "13600007001");
            var recharge = new memberrechargerecord();
            // 100 paid plus a 20 bonus: the available amount goes from 0 to 120, and the record
            // shows 0 before and 120 after.
            Assert.True(recharge.User_Siblings(new sv_memberrechargerecord { member_id = member.member_id, sv_mrr_money = 100, sv_mrr_present = 20, sv_mrr_payment = "现金" }));
            Assert.Equal(120, register.GetUserModel(member.member_id, "").sv_mw_availableamount);

            var top = recharge.GetSavingsListview(member.member_id, 1).Single();
            Assert.Equal((0m, 120m, "T7001"), (top.sv_mrr_amountbefore, top.sv_mrr_amountafter, top.sv_mr_cardno));
            // No member 999 exists, so this top-up must be refused.
            Assert.False(recharge.User_Siblings(new sv_memberrechargerecord { member_id = "999", sv_mrr_money = 100, sv_mrr_payment = "现金" }));
        }

        /// <summary>
        /// MemberHome's statistics: the orders of members, what they paid, and who spent most; a walk-in guest's order is
        /// not counted.
        /// </summary>
        [Fact]
        public void MemberStatisticsComeFromTheMembersOrders()
        {
            var before = new MemberBLL().GetUser_Coutnt("");
            var member = Add("韩雪", "T8001", "13600008001");
            // The member buys 10 × 58 = 580; the sale with member id "0" is a walk-in guest's and
            // must not count. Orders therefore rise by one and receivable by 580, and this member
            // must now top the spenders.
            Shop.Sell("现金", member.member_id, Shop.Dish(102, "白切鸡", 58, 10));
            Shop.Sell("现金", "0", Shop.Dish(102, "白切鸡", 58));

            var after = new MemberBLL().GetUser_Coutnt("");
            Assert.Equal((before.ordercount + 1, before.receivable_count + 580), (after.ordercount, after.receivable_count));
            Assert.Equal(("韩雪", 580m), (after.topUser[0].sv_mr_name, after.topUser[0].sv_mw_sumamount));
        }

        [Fact]
        public void MessagesOfAMemberAreListed()
        {
            var messages = new SmsTemplateBLL().GetSmsSmsListByMemberId("", "1", 1, 1000, "", "");
            // Member 1's messages are read with page size 1000 and compared in order.
            Assert.Equal(new[] { "生日快乐！本月到店消费享九折。", "尊敬的会员，您的卡内余额为200元。" }, messages.Select(q => q.sms_smslist_text));
        }
    }
}
