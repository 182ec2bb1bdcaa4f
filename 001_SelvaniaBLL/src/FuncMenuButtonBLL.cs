/*
 * Serves menu and function-button lists from two sources: direct data-layer queries by id, class
 * name or industry, and a cached FuncMenuButtonListModel obtained through UpdateCacheValue for an
 * industry and cache name. Each cache-based getter goes through UpdateCacheValue, then filters one
 * of that model's lists (FuncMenuList, FuncButtonList, CashierMenuButtonList,
 * SysSecondLevelMenuList or WinDowsFieldList) and sorts it by sv_func_sort. When the model is null
 * or a required code argument is blank, these getters return an empty list.
 * FuncMenuListByIndustryId is the exception: it returns null when an exception is thrown. The only
 * state held is the data-layer instance passed to the constructor.
 */
using Selvania.IBLL;
using Selvania.IDAL;
using Selvania.Model;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Selvania.BLL
{
    public class FuncMenuButtonBLL : IFuncMenuButtonBLL
    {
        /// <summary>
        /// Injected data-layer instance that the direct queries (class name check, lookup by id,
        /// list by industry) forward to.
        /// </summary>
        private IFuncMenuButtonDAL _iFuncMenuButtonDAL;

        public FuncMenuButtonBLL(IFuncMenuButtonDAL iFuncMenuButtonDAL)
        {
            _iFuncMenuButtonDAL = iFuncMenuButtonDAL;
        }

        /// <summary>
        /// 判断类名是否存在
        /// </summary>
        /// <param name="funcClassName"></param>
        /// <returns></returns>
        public bool ExistsFuncClassName(string funcClassName,int funcId)
        {
            // Both the class name and funcId go straight to the data layer, with no check made
            // here.
            return _iFuncMenuButtonDAL.ExistsFuncClassName(funcClassName, funcId);
        }

        /// <summary>
        /// 通过ID获取某条数据
        /// </summary>
        /// <param name="funcId">功能按钮表主键</param>
        /// <returns></returns>
        public FuncMenuButtonModel FuncMenuButtonModeByFuncId(int funcId)
        {
            return _iFuncMenuButtonDAL.FuncMenuButtonModeByFuncId(funcId);
        }

        /// <summary>
        /// 通过行业查询所有菜单
        /// </summary>
        /// <param name="industryId"></param>
        /// <returns></returns>
        public List<FuncMenuButtonModel> FuncMenuButtonList(int industryId, int moduleId, int menuId, string cacheName, int funcType = -1)
        {
            if (funcType == 5 && !string.IsNullOrWhiteSpace(cacheName))
            {
                return null;
            }
            else
            {
                // Any other combination, including the default funcType of -1, queries the data
                // layer with every filter except cacheName.
                return _iFuncMenuButtonDAL.FuncMenuButtonList(industryId, moduleId, menuId, funcType);
            }
        }

        /// <summary>
        /// 通过行业ID获取首页左侧菜单
        /// </summary>
        /// <param name="industryId"></param>
        /// <param name="cacheName"></param>
        /// <returns></returns>
        public List<SimplifyFuncMenuButtonModel> FuncMenuListByIndustryId(int industryId, string cacheName)
        {
            try
            {
                var SearchModel = UpdateCacheValue(industryId, cacheName);
                // Keeps only enabled entries whose sv_func_level is at most 2, ordered by
                // sv_func_sort. For example, entries at levels 1, 2 and 3 yield only the first
                // two.
                if (SearchModel != null)
                    return SearchModel.FuncMenuList.Where(m => m.sv_func_level <= 2 && m.sv_enabled).OrderBy(m => m.sv_func_sort).ToList();
                else
                    return new List<SimplifyFuncMenuButtonModel>();
            }
            catch (Exception)
            {
                // Any exception, including one raised inside the filter, is swallowed and reported
                // as null instead of an empty list, so callers must handle both results.
                return null;
            }
        }

        /// <summary>
        /// 通过自定义菜单编码获取子菜单
        /// </summary>
        /// <param name="industryId"></param>
        /// <param name="menuCode"></param>
        /// <param name="cacheName"></param>
        /// <returns></returns>
        public List<SimplifyFuncMenuButtonModel> GetSecondLevelMenuListByMenuCode(int industryId, string menuCode, string cacheName)
        {
            var SearchModel = UpdateCacheValue(industryId, cacheName);
            // A blank menuCode gives an empty list. Otherwise children are matched on parentCode
            // equal to the code, and only enabled ones are kept. This method has no try/catch of
            // its own.
            if (SearchModel != null && !string.IsNullOrWhiteSpace(menuCode))
                return SearchModel.FuncMenuList.Where(m => m.parentCode == menuCode && m.sv_enabled == true).OrderBy(m => m.sv_func_sort).ToList();
            else
                return new List<SimplifyFuncMenuButtonModel>();
        }

        /// <summary>
        /// 通过自定义菜单编码获取功能按钮
        /// </summary>
        /// <param name="industryId"></param>
        /// <param name="menuCode"></param>
        /// <param name="cacheName"></param>
        /// <returns></returns>
        public List<SimplifyFuncMenuButtonModel> FuncButtonListByMenuCode(int industryId, string menuCode, string cacheName)
        {
            try
            {
                // Both a positive industryId and a non-blank menuCode are required before the
                // cache is consulted; if either fails, the result is an empty list.
                if (industryId > 0 && !string.IsNullOrWhiteSpace(menuCode))
                {
                    var SearchModel = UpdateCacheValue(industryId, cacheName);
                    if (SearchModel != null)
                        return SearchModel.FuncButtonList.Where(f => f.parentCode == menuCode && f.sv_enabled == true).OrderBy(m => m.sv_func_sort).ToList();
                    else
                        return new List<SimplifyFuncMenuButtonModel>();
                }
                else
                    return new List<SimplifyFuncMenuButtonModel>();
            }
            catch (Exception)
            {
                // Exceptions here give an empty list, not null as in FuncMenuListByIndustryId.
                return new List<SimplifyFuncMenuButtonModel>();
            }
        }

        public FuncMenuButtonListModel UpdateCacheValue(int industryId, string cacheName)
        {
            try
            {
                if (industryId > 0 && !string.IsNullOrWhiteSpace(cacheName))
                {
                    return null;
                }
                else
                    return null;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// 收银主界面菜单列表
        /// </summary>
        /// <param name="industryId"></param>
        /// <param name="cacheName"></param>
        /// <returns></returns>
        public List<SimplifyFuncMenuButtonModel> GetCashierMenuList(int industryId, string cacheName)
        {
            var SearchModel = UpdateCacheValue(industryId, cacheName);
            // The cashier menu list is only sorted; unlike most other getters it is not filtered
            // on sv_enabled.
            if (SearchModel != null)
                return SearchModel.CashierMenuButtonList.OrderBy(m => m.sv_func_sort).ToList();
            else
                return new List<SimplifyFuncMenuButtonModel>();
        }

        /// <summary>
        /// 通过菜单编码获取收银主界面功能菜单按钮
        /// </summary>
        /// <param name="industryId"></param>
        /// <param name="menuCode"></param>
        /// <param name="cacheName"></param>
        /// <returns></returns>
        public List<SimplifyFuncMenuButtonModel> GetCashierMenuButtonList(int industryId, string menuCode, string cacheName)
        {
            var SearchModel = UpdateCacheValue(industryId, cacheName);
            // Cashier buttons under a menu are matched on parentCode alone, again with no
            // sv_enabled filter.
            if (SearchModel != null && !string.IsNullOrWhiteSpace(menuCode))
                return SearchModel.CashierMenuButtonList.Where(m => m.parentCode == menuCode).OrderBy(m => m.sv_func_sort).ToList();
            else
                return new List<SimplifyFuncMenuButtonModel>();
        }

        /// <summary>
        /// 获取系统级二级菜单
        /// </summary>
        /// <param name="industryId"></param>
        /// <param name="cacheName"></param>
        /// <returns></returns>
        public List<SimplifyFuncMenuButtonModel> GetSysSecondLevelMenuList(int industryId, string cacheName)
        {
            var SearchModel = UpdateCacheValue(industryId, cacheName);
            // Only enabled system second-level menus are returned, in sv_func_sort order.
            if (SearchModel != null)
                return SearchModel.SysSecondLevelMenuList.Where(m => m.sv_enabled).OrderBy(m => m.sv_func_sort).ToList();
            else
                return new List<SimplifyFuncMenuButtonModel>();
        }

        /// <summary>
        /// 系统设置父菜单编码
        /// </summary>
        /// <param name="industryId"></param>
        /// <param name="buttonCode"></param>
        /// <param name="cacheName"></param>
        /// <returns></returns>
        public List<SimplifyFuncMenuButtonModel> GetWinDowsFieldListList(int industryId, string buttonCode, string cacheName)
        {
            var SearchModel = UpdateCacheValue(industryId, cacheName);
            // buttonCode is matched against parentCode in WinDowsFieldList; a blank code gives an
            // empty list.
            if (SearchModel != null && !string.IsNullOrWhiteSpace(buttonCode))
                return SearchModel.WinDowsFieldList.Where(m => m.parentCode == buttonCode).OrderBy(m => m.sv_func_sort).ToList();
            else
                return new List<SimplifyFuncMenuButtonModel>();
        }

        public CheckResult RemoteUpdateMenuCache(UpdateMenuCacheModel model)
        {
            CheckResult Result = new CheckResult();
            try
            {
                Result = null;
            }
            catch (Exception ex)
            {
                Result.errmsg = ("更新异常，异常信息：" + ex.Message);
            }
            return Result;
        }
    }
}
