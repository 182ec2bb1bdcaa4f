/*
 * Declares parallel sets for function packages and user functions: retrieve, delete, operate,
 * detail, and a list by name, status, page and count returning a total model.
 */
using System;
using System.Collections.Generic;
using Selvania.Model;

namespace Selvania.IDAL
{
    public interface IUserFunctionDAL
    {
        int RetrieveUFP(int package_id);
        int DeleteUFP(int package_id);
        int OperateUFP(sv_userfunctionpackage ufp);
        object GetAllUserFunction();
        sv_userfunctionpackage GetUFPDetail(int package_id);
        sv_userfunctionpackage_total GetUFPList(string name, int status, int page, int count);
        int RetrieveUserFunction(int userfunction_id);
        int DeleteUserFunction(int userfunction_id);
        sv_userfunction GetUserFunctionDetail(int userfunction_id);
        sv_userfunction_total GetUserFunctionList(string name, int status, int page, int count);
        /// <summary>
        /// Unlike OperateUFP, this operate call returns a string rather than an int.
        /// </summary>
        string OperateUserFunction(sv_userfunction uf);
    }
}
