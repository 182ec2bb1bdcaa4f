/*
 * Changes the logged-in account's password through UserInfoBLL.ChangePwd: afterwards the old
 * password no longer logs in and the new one does. A wrong old password is refused with 原密码错误 in
 * values, and the default login keeps working.
 */
using Selvania.BLL;
using Xunit;

namespace Selvania.Tests
{
    [Collection("server")]
    public class PasswordTests
    {
        private readonly ServerFixture server;

        public PasswordTests(ServerFixture server) => this.server = server;

        [Fact]
        public void ChangedPasswordLogsIn()
        {
            server.Login("zhangsan", "666666");
            var result = new UserInfoBLL().ChangePwd("666666", "777777");
            Assert.True(result.succeed);

            Assert.False(server.Login("zhangsan", "666666").IsSucc);
            Assert.True(server.Login("zhangsan", "777777").IsSucc);
        }

        [Fact]
        public void WrongOldPasswordIsRefused()
        {
            server.Login();
            var result = new UserInfoBLL().ChangePwd("000000", "654321");
            Assert.False(result.succeed);
            Assert.Equal("原密码错误", (string)result.values);
            Assert.True(server.Login().IsSucc);
        }
    }
}
