/*
 * Declares amfunactiontime inserts and reads by a string argument, a lookup by version name
 * returning a string, and a phone check returning an int.
 */
using System;
using System.Collections.Generic;
using Selvania.Model;

namespace Selvania.IDAL
{
    /// <summary>
    /// 功能试用记录
    /// </summary>
    public interface IamfunactiontimeDAL
    {
        int AddPermissions(amfunactiontime u);
        List<amfunactiontime> GetPermissions(string obj);
        string GetPermissionsByVersionName(string versionname);
        int IsSavePhone(string phone);
        List<amfunactiontime> ActionAll(string s);
    }
}
