using System;
using System.IO;
using Microsoft.AspNetCore.Builder;
using Newtonsoft.Json.Linq;
using Selvania.Common;
using Selvania.DAL;
using Selvania.Model;
using Selvania.Model.Map;
using Xunit;

namespace Selvania.Tests
{
    /// <summary>
    /// The shop's server stand-in on a free port of 127.0.0.1, and the local database in a temp folder.
    /// </summary>
    public sealed class ServerFixture : IDisposable
    {
        public const string Account = "18800000001", Password = "123456";
        private readonly WebApplication app;

        public ServerFixture()
        {
            (app, var address) = SelvaniaServer.Program.Start("http://127.0.0.1:0");
            Global.ServerUrl = address + "/";
            DataBase.FilePath = Path.Combine(Directory.CreateTempSubdirectory("selvania").FullName, "Selvania.db");
        }

        /// <summary>
        /// Logs in as the login form does and keeps the session in Global.Setting.
        /// </summary>
        public ResultInfo<Tuple<sv_userinfo, Check>> Login(string account = Account, string password = Password)
        {
            var result = LoginService.Userlogin(new L_LoginBasis { userName = account, md5PassWord = EncryptHelper.MD5Encrypt(password) });
            if (!result.IsSucc) return result;
            var check = result.Data.Item2;
            Global.Setting.Token = check.access_token;
            Global.Setting.UserInfo = result.Data.Item1;
            Global.Setting.Account = account;
            Global.Setting.Salesclerk = new SalesclerkInfo
            {
                SalesclerkId = check.salesclerk_id,
                SalesclerkName = check.sv_employee_name,
                Permission = check.sp_salesclerk_privilege == null ? null : JObject.Parse(check.sp_salesclerk_privilege)
            };
            return result;
        }

        public void Dispose() => app.StopAsync().GetAwaiter().GetResult();
    }

    [CollectionDefinition("server")]
    public class ServerCollection : ICollectionFixture<ServerFixture> { }
}
