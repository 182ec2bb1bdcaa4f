using DAL;
using static Selvania.Common.Global;
using Selvania.IDAL;
using Selvania.Model;
using Selvania.Model.Map;
using Newtonsoft.Json;
using System;
using System.Data.SQLite;
using System.Linq.Expressions;
using System.Security.Cryptography;
using System.Windows;

namespace Selvania.DAL
{
    /// <summary>
    /// Saves a shop's module settings through the web API, authenticated by the session token in
    /// the query string.
    /// </summary>
    public partial class UserConfigDAL : IUserConfigDAL
    {
        public int SaveConfigdetailList(UserModuleConfigdetailModel configdetailModel)
        {
            CheckResult resonse = HttpUtils.PostRetrunString("/api/TakeOutFood/SaveConfigdetailList?key=" + Setting.Token, JsonConvert.SerializeObject(configdetailModel), "");
            try
            {
                // Any value that does not convert to an int, such as a missing or non-numeric
                // reply, falls to the catch and yields 3.
                return Convert.ToInt32(resonse.values);

            }
            catch (Exception)
            {
                return 3;
            }
        }
    }
}
