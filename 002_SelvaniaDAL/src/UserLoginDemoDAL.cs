using System;
using System.Collections.Generic;
using DAL;
using Newtonsoft.Json;
using Selvania.Common;
using Selvania.IDAL;
using Selvania.Model;

namespace Selvania.DAL
{
    /// <summary>
    /// 用户登录日志
    /// </summary>
    public class UserLoginDemoDAL : IUserLoginDemoDAL
    {
        public bool AddUserLoginLog(UserLoginLogModel p0)
        {
            return HttpUtils.Post("/api/UserLoginDemo/AddUserLoginLog?key=" + Global.Setting.Token, JsonConvert.SerializeObject(p0)).succeed;
        }
    }
}
