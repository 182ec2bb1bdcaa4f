/*
 * Tests login and the shop's user settings against the shared server fixture. Each test first
 * calls server.Login, which stores the token and UserInfo in Global.Setting, and later service
 * calls read that shared state. Global.ServerUrl is also shared static state, so the test that
 * points it elsewhere restores it in a finally block. The lock-screen test writes straight to the
 * local DataBase between two UpdateLoginHistory calls to check that the second call keeps the
 * stored value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Selvania.Common;
using Selvania.Model;
using Selvania.DAL;
using Selvania.Model.Map;
using Xunit;

namespace Selvania.Tests
{
    /// <summary>
    /// xUnit runs classes in the same collection one after another and gives them one fixture,
    /// which these tests need because they rewrite the static Global settings.
    /// </summary>
    [Collection("server")]
    public class LoginTests
    {
        private readonly ServerFixture server;

        public LoginTests(ServerFixture server) => this.server = server;

        [Fact]
        public void LoginGivesAKeyThatReadsTheShopsSettings()
        {
            var login = server.Login();
            Assert.True(login.IsSucc, login.Msg);
            // Item1 of the login data tuple carries the account's user record.
            Assert.Equal("10001", login.Data.Item1.user_id);
            // The UserInfo cached at login has no call-name list yet, unlike the full config
            // fetched below.
            Assert.Null(Global.Setting.UserInfo.userconfig.sv_uc_callnameList);

            var config = LoginService.GetUserConfig(Global.Setting.Token);
            Assert.True(config.IsSucc, config.Msg);
            Assert.Equal("Selvania 示范店", config.Data.sv_us_name);
            Assert.NotEmpty(config.Data.moduleConfigList);
        }

        [Fact]
        public void WrongPasswordIsRefusedWithItsCode()
        {
            var login = server.Login(password: "000000");
            Assert.False(login.IsSucc);
            // A refused login is recognised by the enum member's name appearing in the message.
            Assert.Contains(nameof(PublicEnum.Login.密码错误), login.Msg);
        }

        [Fact]
        public void UnknownKeyIsRefused()
        {
            Assert.False(LoginService.GetUserConfig("not-a-key").IsSucc);
            Assert.False(MemberService.GetMemberList("not-a-key", 1, 20, null).IsSucc);
        }

        [Fact]
        public void UnreachableServerIsReportedInTheResult()
        {
            var serverUrl = Global.ServerUrl;
            // Port 1 on the loopback address is expected to refuse the connection, so both calls
            // below must report the failure in their result objects instead of throwing.
            Global.ServerUrl = "http://127.0.0.1:1/";
            try
            {
                var login = server.Login();
                Assert.False(login.IsSucc);
                Assert.False(string.IsNullOrEmpty(login.Msg));
                var reply = global::DAL.HttpUtils.Get("/api/Login/Islogin");
                Assert.False(reply.succeed);
                Assert.False(string.IsNullOrEmpty(reply.errmsg as string));
            }
            finally
            {
                // Without this restore, every later test in the collection would talk to the dead
                // address.
                Global.ServerUrl = serverUrl;
            }
        }

        [Fact]
        public void SavedSettingsAreReadBack()
        {
            server.Login();
            // The single-value setters are checked first, then the batch setter with four (group,
            // key, value) tuples.
            Assert.True(LoginService.UpdateUserConfigValue(Global.Setting.Token, "WpfShortcuts", "WpfShortcuts", "F5").IsSucc);
            Assert.True(LoginService.UpdateUserConfigIsEnable(Global.Setting.Token, "WpfShortcuts", "WpfShortcuts", true).IsSucc);
            var saved = LoginService.UpdateUserConfigsValue(Global.Setting.Token, new List<Tuple<string, string, string>>
            {
                Tuple.Create("ReceptionCashierSet", "IsAlertClearTable", "3"),
                Tuple.Create("PrintMasterSwitchInTheKitchen", "PrintMasterSwitchInTheKitchen", "2"),
                Tuple.Create("SetTardware", "SetTardware_port", "COM3"), Tuple.Create("SetTardware", "SetTardware_pwd", "FFFFFF")
            });
            Assert.True(saved.IsSucc, saved.Msg);

            // DataHelper reads from Global.Setting.UserInfo, so the cache is replaced with a fresh
            // server copy before the saved values are read back.
            Global.Setting.UserInfo = LoginService.GetUserConfig(Global.Setting.Token).Data;
            Assert.Equal("F5", DataHelper.GetUserConfigValue("WpfShortcuts", "WpfShortcuts"));
            Assert.True(DataHelper.GetUserConfigIsEnable("WpfShortcuts", "WpfShortcuts"));
            Assert.Equal("3", DataHelper.GetUserConfigValue("ReceptionCashierSet", "IsAlertClearTable"));
            Assert.Equal("2", DataHelper.GetUserConfigValue("PrintMasterSwitchInTheKitchen", "PrintMasterSwitchInTheKitchen"));
            Assert.Equal("COM3", DataHelper.GetUserConfigValue("SetTardware", "SetTardware_port"));
        }

        /// <summary>
        /// The lock-screen password (LockApply) outlasts the account's next login, which LoginForm records anew
        /// when another account logged in between.
        /// </summary>
        [Fact]
        public void LockScreenPasswordOutlastsTheNextLogin()
        {
            // The first call records the account, and the row is then edited directly in the local
            // database.
            Assert.True(LoginService.UpdateLoginHistory(new LoginHistory { Account = "lisi", UserId = "10001" }).IsSucc);
            using (var db = new DataBase())
            {
                var stored = db.Set<LoginHistory>().Single(q => q.Account == "lisi");
                stored.PasswordOfLockScreen = "2468";
                Assert.Equal(1, db.Update(stored));
            }
            // The second call for the same account must update the row, not add one: Single would
            // throw on a duplicate, and the lock-screen password must survive.
            Assert.True(LoginService.UpdateLoginHistory(new LoginHistory { Account = "lisi", UserId = "10001" }).IsSucc);
            using (var db = new DataBase())
                Assert.Equal("2468", db.Set<LoginHistory>().Single(q => q.Account == "lisi").PasswordOfLockScreen);
        }
    }
}
