/*
 * Keeps the local SQLite schema in line with a JSON table list, logs the user in against the
 * server and stores the session in Global.Setting, records login history, and saves per-user
 * feature settings to the server. Userlogin returns a tuple that SaveSession takes as is, so a
 * caller logs in first and then saves the session. Most methods report through a ResultInfo,
 * setting IsSucc only on success and putting a message in Msg on a failure path. The config
 * updaters build models through DataHelper.GetOrCreateUserConfigDetail before posting them; the
 * batch versions post them all through SaveUserConfigs.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Resources;
using Selvania.Common;
using Selvania.Model;
using Selvania.Model.Map;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Selvania.DAL
{
    /// <summary>
    /// 登录服务
    /// </summary>
    public static class LoginService
    {
        /// <summary>
        /// 更新数据库
        /// </summary>
        /// <returns></returns>
        public static ResultInfo<bool> UpdateDatabase()
        {
            var result = new ResultInfo<bool>();
            try
            {
                // Reads the table list bundled as a resource in the MelveLor assembly. A missing
                // resource or a read error ends in the catch below, which only sets the message.
                var json = Application.GetResourceStream(new Uri(@"/MelveLor;component/Res/sql.json", UriKind.Relative));
                string str = null;
                using (var sr = new StreamReader(json.Stream))
                {
                    str = sr.ReadToEnd();
                }
                // The string overload's result is returned as is, so success and its messages come
                // from there.
                return UpdateDatabase(str);
            }
            catch (Exception ex)
            {
                AppLogger.Error(ex.Message, ex);
                result.Msg = "更新数据库期间发成错误";
            }

            return result;
        }

        /// <summary>
        /// 按表结构 (JSON 数组, 每项 name 和 sql) 更新数据库
        /// </summary>
        /// <param name="str">表结构</param>
        /// <returns></returns>
        public static ResultInfo<bool> UpdateDatabase(string str)
        {
            var result = new ResultInfo<bool>();
            try
            {
                // Expects an array whose items each carry "name" and "sql". Text that is not a
                // JSON array throws and falls into the catch.
                var lstJson = JArray.Parse(str);
                int errorcount = 0;

                // Existing tables are read once, before any change. Both loops compare against
                // this snapshot, so tables dropped or created in the first loop do not change what
                // the second loop sees.
                var dt = SQLiteHelper.ExecuteDataTable("select name,sql from sqlite_master where type='table'", CommandType.Text);
                var sqldrop = @"DROP TABLE IF EXISTS 'main'.'{0}';";
                foreach (var json1 in lstJson)
                {
                    var name = json1.GetString("name");
                    var sql = json1.GetString("sql");
                    //数据库存中表 sqlite_sequence 为系统表, 不执行更新
                    if (name.Equals("sqlite_sequence", StringComparison.OrdinalIgnoreCase)) continue;
                    //查询数据库更新后的表
                    bool isFind = false;
                    foreach (DataRow dr in dt.Rows)
                    {
                        // Table names match without regard to case. The stored CREATE text must
                        // then equal the JSON text ignoring case only, so a difference in spacing
                        // alone counts as a changed table.
                        if (name.Equals(dr["name"].ToObject<string>(), StringComparison.OrdinalIgnoreCase))
                        {
                            isFind = sql.Equals(dr["sql"].ToObject<string>(), StringComparison.OrdinalIgnoreCase);
                            break;
                        }
                    }
                    //如果数据库中已经存在该表, 但其结构与数据版的结构一致, 不需要更新
                    if (isFind) continue;
                    //删除已存在的表结构, 并重新创建
                    var sqlDrop1 = string.Format(sqldrop, name) + sql;
                    int i = SQLiteHelper.ExecuteNonQuery(sqlDrop1, CommandType.Text);
                    // Only a negative count is taken as a failure. The loop goes on with the
                    // remaining tables, so one failed rebuild does not stop the others.
                    if (i < 0) errorcount++;
                }
                //删除数据库存在的表, 但数据中版数据库中不存在该表
                foreach (DataRow dr in dt.Rows)
                {
                    var name = dr["name"].ToObject<string>();
                    // Every JSON item is scanned for each existing table, matching names without
                    // regard to case.
                    if (lstJson.Any(q => q.GetString("name").Equals(name, StringComparison.OrdinalIgnoreCase))) continue;
                    var sqlDrop2 = string.Format(sqldrop, name);
                    // The return value is ignored here, so these drops never make the method
                    // report failure.
                    SQLiteHelper.ExecuteNonQuery(sqlDrop2, CommandType.Text);
                }
                // IsSucc is set only when every rebuild command returned a non-negative count.
                if (errorcount > 0)
                {
                    result.Msg = "更新数据库失败";
                    return result;
                }
                result.IsSucc = true;
            }
            catch (Exception ex)
            {
                AppLogger.Error(ex.Message, ex);
                result.Msg = "更新数据库期间发成错误";
            }

            return result;
        }

        #region 登录页面

        #region 获取用户登录历史记录

        /// <summary>
        /// 获取为过期的记住密码的用户
        /// </summary>
        /// <returns></returns>
        public static ResultInfo<LoginHistory> GetLastUser()
        {
            var result = new ResultInfo<LoginHistory>();
            try
            {
                using (var db = new DataBase())
                {
                    // All history rows are loaded and sorted newest first by LastLoginTime. The
                    // first row is returned whatever its other fields hold.
                    var lst = db.Set<LoginHistory>().OrderByDescending(q=>q.LastLoginTime).ToList();
                    // With no history, IsSucc stays unset and Msg stays empty, which is how a
                    // caller tells "no record" apart from an error.
                    if (lst.Count > 0)
                    {
                        result.Data = lst[0];
                        result.IsSucc = true;
                    }
                }
            }
            catch (Exception ex)
            {
                AppLogger.Error(ex.Message, ex);
                result.Msg = "获取用户登录历史记录时发出错误";
            }
            return result;
        }

        #endregion

        #region 用户登录
        /// <summary>
        /// 用户登录, 该方法只调用了小灵通登录验证
        /// </summary>
        /// <param name="user"></param>
        /// <returns></returns>
        public static ResultInfo<Tuple<sv_userinfo, Check>> Userlogin(L_LoginBasis  user)
        {
            var result = new ResultInfo<Tuple<sv_userinfo,Check>>();
            //小灵通服务器验证
            var info =
             new HttpHelper().HttpPost<CheckResult>("/api/Login/UserLogin", JsonConvert.SerializeObject(user));
            // Userlogin has no try block, so exceptions from serialization, the request or the
            // cast below reach the caller.
            if (!info.IsSucc)
            {
                result.Msg = info.Msg;
                return result;
            }
            var model = info.Data;
            // A success flag without values is also treated as a failed login.
            if (!model.succeed || model.values == null)
            {
                // Each server error code is mapped to a PublicEnum.Login name where it parses. Codes that
                // do not parse add an empty string.
                result.Msg = "登陆错误" + model.ToErrorMsg(msg =>
                {
                    PublicEnum.Login login;
                    return Enum.TryParse(msg, out login) ? login.ToString() : string.Empty;
                });
                return result;
            }
            // values must be a JSON object; any other token type makes this cast throw.
            var jobj = (JObject)model.values;
            // Item1 is the user record from the response, and Item2 is the Check built from
            // values.
            result.Data = new Tuple<sv_userinfo, Check>(model.userInfo, jobj.ToObject<Check>());
            result.IsSucc = true;
            return result;
        }

        /// <summary>
        /// 登录成功后保存会话: 令牌, 用户信息, 账号和收银员 (含权限)
        /// </summary>
        /// <param name="data">Userlogin 的结果</param>
        /// <param name="account">登录账号</param>
        public static void SaveSession(Tuple<sv_userinfo, Check> data, string account)
        {
            var check = data.Item2;
            // Each call overwrites the previous session fields in Global.Setting.
            Global.Setting.Token = check.access_token;
            Global.Setting.UserInfo = data.Item1;
            Global.Setting.Account = account;
            Global.Setting.Salesclerk = new SalesclerkInfo
            {
                SalesclerkId = check.salesclerk_id,
                SalesclerkName = check.sv_employee_name,
                Permission = check.sp_salesclerk_privilege == null ? null : JObject.Parse(check.sp_salesclerk_privilege)
            };
        }

        #endregion

        #region 更新用户登录历史记录

        /// <summary>
        /// 更新用户登录历史记录
        /// </summary>
        /// <param name="user"></param>
        /// <returns></returns>
        public static ResultInfo<bool> UpdateLoginHistory(LoginHistory user)
        {
            var result = new ResultInfo<bool>();
            try
            {
                // The time is stamped first, so the saved row sorts first in GetLastUser.
                user.LastLoginTime = DateTime.Now;
                //不保存密码
                if(!user.IsSave) user.Password = null;
                int effectCount = 0;
                using (var db = new DataBase())
                {
                     // Rows are matched on both Account and UserId. If several match, the newest
                     // one is the row that gets updated.
                     var lst = db.Set<LoginHistory>().Where(q => q.Account == user.Account && q.UserId == user.UserId)
                          .OrderByDescending(q => q.LastLoginTime).ToList();
                     if (lst.Count == 0)
                     {
                         // With no earlier row, the record is inserted and IsSucc follows the
                         // affected count.
                         effectCount = db.Add(user);
                     }
                     else
                     {
                         // The existing row's OfflineId is copied onto the incoming record, so
                         // Update writes to that row.
                         user.OfflineId = lst[0].OfflineId;
                         //新记录没有锁屏密码时保留原有的
                         if (string.IsNullOrEmpty(user.PasswordOfLockScreen)) user.PasswordOfLockScreen = lst[0].PasswordOfLockScreen;
                         effectCount = db.Update(user);
                     }
                }
                // Zero affected rows gives IsSucc false with no Msg.
                result.IsSucc = effectCount > 0;
            }
            catch (Exception ex)
            {
                AppLogger.Error(ex.Message, ex);
                result.Msg = "更新用户登录记录期间，程序发生错误";
            }
            return result;
        }

        #endregion

        #region 获取用户在服务器的所有配

        /// <summary>
        /// 获取用户在服务器的所有配
        /// </summary>
        /// <param name="token"></param>
        /// <returns></returns>
        public static ResultInfo<sv_userinfo> GetUserConfig(string token)
        {
            // The token goes into the query string as given, with an empty body.
            var url = string.Format("/api/Login/Islogin?key={0}&isFind=true", token);
            // The HTTP result is passed through with no check of a server succeed flag, unlike the
            // save methods.
            return new HttpHelper().HttpPost<sv_userinfo>(url, string.Empty);
        }

        #endregion

        #region 保存用户在服务器的所有配置

        /// <summary>
        /// 保存用户在服务器的所有配置
        /// </summary>
        /// <param name="token"></param>
        /// <param name="model"></param>
        /// <returns></returns>
        public static ResultInfo<bool> SaveUserConfigs(string token, List<UserModuleConfigdetailModel> model)
        {
            var result = new ResultInfo<bool>();
            // An empty or null list is rejected before any request is made.
            if (model == null || model.Count == 0)
            {
                result.Msg = "配置不能为空";
                return result;
            }

            // The batch endpoint SaveConfigdetailByList receives the whole list. The single-item
            // methods below post one model to SaveConfigdetailList instead.
            var url = "/api/TakeOutFood/SaveConfigdetailByList?key=" + token;
            var info =
                new HttpHelper().HttpPost<CheckResult>(url, JsonConvert.SerializeObject(model));
            if (!info.IsSucc)
            {
                result.Msg = info.Msg;
                return result;
            }
            var data = info.Data;
            // A transport success can still carry a server refusal, and its error text is appended
            // to the message.
            if (!data.succeed)
            {
                result.Msg = "保存配置失败" + data.ToErrorMsg();
                return result;
            }
            result.IsSucc = true;
            return result;
        }
        #endregion

        #region 更新某用户功能配置的值(UpdateUserConfigValue)

        /// <summary>
        /// 更新某用户功能配置的值(UpdateUserConfigValue)
        /// </summary>
        /// <param name="token"></param>
        /// <param name="module_code"></param>
        /// <param name="config_code"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static ResultInfo<bool> UpdateUserConfigValue(string token, string module_code, string config_code, string value)
        {
            var result = new ResultInfo<bool>();
            // The model may come back null, and that ends the update with no request. Only
            // sv_detail_value is changed; the other fields stay as returned.
            var model = DataHelper.GetOrCreateUserConfigDetail(module_code, config_code);
            if (model == null)
            {
                result.Msg = "读取用户功能配置失败";
                return result;
            }
            model.sv_detail_value = value;
            var url = "/api/TakeOutFood/SaveConfigdetailList?key=" + token;
            // There is no try block here, so a serialization or request exception reaches the
            // caller.
            var info =
                new HttpHelper().HttpPost<CheckResult>(url, Newtonsoft.Json.JsonConvert.SerializeObject(model));
            if (!info.IsSucc)
            {
                result.Msg = info.Msg;
                return result;
            }
            // Failure text carries a space after the prefix before the server's error.
            if(!info.Data.succeed) result.Msg ="保存配置失败 "+ info.Data.ToErrorMsg();
            else result.IsSucc = true;
            return result;
        }

        #endregion

        #region UpdateUserConfigsValue (同时更改多个配置的value值)

        /// <summary>
        /// UpdateUserConfigsValue (同时更改多个配置的value值)
        /// </summary>
        /// <param name="token"></param>
        /// <param name="tuples"></param>
        /// <returns></returns>
        public static ResultInfo<bool> UpdateUserConfigsValue(string token, List<Tuple<string, string, string>> tuples)
        {
            var result = new ResultInfo<bool>();
            if (tuples == null || tuples.Count == 0)
            {
                result.Msg = "配置不能为空";
                return result;
            }
            try
            {
                List<UserModuleConfigdetailModel> models = new List<UserModuleConfigdetailModel>();
                // Every tuple is turned into a model before anything is sent. For example, with
                // three tuples where the second yields null, the method returns at once and the
                // server receives nothing.
                foreach (var tuple in tuples)
                {
                    var model = DataHelper.GetOrCreateUserConfigDetail(tuple.Item1, tuple.Item2);
                    if (model == null)
                    {
                        result.Msg = "读取用户功能配置失败";
                        return result;
                    }
                    model.sv_detail_value = tuple.Item3;
                    models.Add(model);
                }
                // The result is replaced by SaveUserConfigs' own, so its empty-list and server
                // messages reach the caller.
                result = SaveUserConfigs(token, models);
                return result;
            }
            catch (Exception ex)
            {
                AppLogger.Error(ex.Message, ex);
                // Only the local exception is caught here; the batch is not retried.
                result.Msg = "更新用户配置期间，应用程序发出错误";
                return result;
            }
        }
        #endregion

        #region UpdateUserConfigIsEnable (更改某个配置的IsEnable值)

        /// <summary>
        /// UpdateUserConfigIsEnable (更改某个配置的IsEnable值)
        /// </summary>
        /// <param name="token"></param>
        /// <param name="module_code"></param>
        /// <param name="config_code"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static ResultInfo<bool> UpdateUserConfigIsEnable(string token, string module_code, string config_code, bool value)
        {
            var result = new ResultInfo<bool>();
            // Same flow as UpdateUserConfigValue, except that only sv_detail_is_enable is changed.
            var model = DataHelper.GetOrCreateUserConfigDetail(module_code, config_code);
            if (model == null)
            {
                result.Msg = "读取用户功能配置失败";
                return result;
            }
            model.sv_detail_is_enable = value;
            var url = "/api/TakeOutFood/SaveConfigdetailList?key=" + token;
            var info =
                new HttpHelper().HttpPost<CheckResult>(url, Newtonsoft.Json.JsonConvert.SerializeObject(model));
            if (!info.IsSucc)
            {
                result.Msg = info.Msg;
                return result;
            }
            if (!info.Data.succeed) result.Msg = "保存配置失败 " + info.Data.ToErrorMsg();
            else result.IsSucc = true;
            return result;
        }

        #endregion

        #region 更改配置IsEnable

        /// <summary>
        /// 更改配置IsEnable
        /// </summary>
        /// <param name="token"></param>
        /// <param name="tuples"></param>
        /// <returns></returns>
        public static ResultInfo<bool> UpdateUserConfigsIsEnable(string token, List<Tuple<string, string, bool>> tuples)
        {
            var result = new ResultInfo<bool>();
            if (tuples == null || tuples.Count == 0)
            {
                result.Msg = "配置不能为空";
                return result;
            }
            try
            {
                List<UserModuleConfigdetailModel> models = new List<UserModuleConfigdetailModel>();
                // All models are built first, so one unreadable config aborts the whole batch
                // before any post.
                foreach (var tuple in tuples)
                {
                    var model = DataHelper.GetOrCreateUserConfigDetail(tuple.Item1, tuple.Item2);
                    if (model == null)
                    {
                        result.Msg = "读取用户功能配置失败";
                        return result;
                    }
                    model.sv_detail_is_enable = tuple.Item3;
                    models.Add(model);
                }
                // Saving is delegated to SaveUserConfigs, which posts the list in one request.
                result = SaveUserConfigs(token, models);
                return result;
            }
            catch (Exception ex)
            {
                AppLogger.Error(ex.Message, ex);
                // The message replaces whatever the partly built result held.
                result.Msg = "更新用户配置期间，应用程序发出错误";
                return result;
            }
        }

        #endregion


        #endregion

    }
}
