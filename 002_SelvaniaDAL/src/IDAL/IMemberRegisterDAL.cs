/*
 * Declares data access for member registration: add, fetch, card-number replacement, update,
 * single-field update, and delete.
 */
using System;
using System.Collections.Generic;
using Selvania.Model;

namespace Selvania.IDAL
{
    public interface IMemberRegisterDAL
    {
        CheckResult Addmemberregister(MemberRegisterModel model);
        MemberRegisterModel GetUserModel(string member_id, string key);
        /// <summary>
        /// Besides the CheckResult, it returns an int through out msg.
        /// </summary>
        CheckResult Replacecardno(MemberRegisterModel model, out int msg);
        CheckResult Updatememberregister(MemberRegisterModel model);
        /// <summary>
        /// Updates one named field with an object value for a member id.
        /// </summary>
        bool Updatememberregister(string name, object value, string Menber_id);
        /// <summary>
        /// sv_mr_modifier defaults to "".
        /// </summary>
        bool delete(string meber_id, string user_id, string sv_mr_modifier = "");
    }
}
