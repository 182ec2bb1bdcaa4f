/*
 * Declares a single login log insert taking a UserLoginLogModel and returning a bool.
 */
using System;
using System.Collections.Generic;
using Selvania.Model;

namespace Selvania.IDAL
{
    /// <summary>
    /// 用户登录日志
    /// </summary>
    public interface IUserLoginDemoDAL
    {
        bool AddUserLoginLog(UserLoginLogModel p0);
    }
}
