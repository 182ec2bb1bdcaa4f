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
    /// 功能菜单按钮
    /// </summary>
    public class FuncMenuButtonDAL : IFuncMenuButtonDAL
    {
        public bool ExistsFuncClassName(string funcClassName, int funcId)
        {
            return HttpUtils.Get("/api/FuncMenuButton/ExistsFuncClassName?key=" + Global.Setting.Token + "&funcClassName=" + funcClassName + "&funcId=" + funcId).succeed;
        }

        public FuncMenuButtonModel FuncMenuButtonModeByFuncId(int funcId)
        {
            CheckResult result = HttpUtils.Get("/api/FuncMenuButton/FuncMenuButtonModeByFuncId?key=" + Global.Setting.Token + "&funcId=" + funcId);
            return result.succeed && result.values != null ? JsonConvert.DeserializeObject<FuncMenuButtonModel>(result.values.ToString()) : null;
        }

        public List<FuncMenuButtonModel> FuncMenuButtonList(int industryId, int moduleId, int menuId, int funcType)
        {
            CheckResult result = HttpUtils.Get("/api/FuncMenuButton/FuncMenuButtonList?key=" + Global.Setting.Token + "&industryId=" + industryId + "&moduleId=" + moduleId + "&menuId=" + menuId + "&funcType=" + funcType);
            return result.succeed && result.values != null ? JsonConvert.DeserializeObject<List<FuncMenuButtonModel>>(result.values.ToString()) : new List<FuncMenuButtonModel>();
        }
    }
}
