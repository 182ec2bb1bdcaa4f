/*
 * Declares data access for function menu buttons: a class-name existence check, a fetch by id, and
 * a list filtered by industry, module, menu and function type.
 */
using System;
using System.Collections.Generic;
using Selvania.Model;

namespace Selvania.IDAL
{
    /// <summary>
    /// 功能菜单按钮
    /// </summary>
    public interface IFuncMenuButtonDAL
    {
        /// <summary>
        /// funcId is passed with the class name to the existence check.
        /// </summary>
        bool ExistsFuncClassName(string funcClassName, int funcId);
        FuncMenuButtonModel FuncMenuButtonModeByFuncId(int funcId);
        List<FuncMenuButtonModel> FuncMenuButtonList(int industryId, int moduleId, int menuId, int funcType);
    }
}
