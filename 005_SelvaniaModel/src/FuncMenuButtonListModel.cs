using System;
using System.Collections.Generic;

namespace Selvania.Model
{
    ///<summary>
    ///获取功能菜单，按钮的结果集模型
    ///</summary> 
    public class FuncMenuButtonListModel
    {
        /// <summary>
        /// 菜单模块列表
        /// </summary>
        public List<SimplifyFuncMenuButtonModel> FuncMenuList { get; set; }
        /// <summary>
        /// 功能列表
        /// </summary>
        public List<SimplifyFuncMenuButtonModel> FuncButtonList { get; set; }

        /// <summary>
        /// 快捷二级菜单按钮列表
        /// </summary>
        public List<SimplifyFuncMenuButtonModel> CashierMenuButtonList { get; set; }
        /// <summary>
        /// 系统二级菜单列表
        /// </summary>
        public List<SimplifyFuncMenuButtonModel> SysSecondLevelMenuList { get; set; }
        /// <summary>
        /// 窗口快捷菜单数据
        /// </summary>
        public List<SimplifyFuncMenuButtonModel> WinDowsFieldList { get; set; }
        /// <summary>
        /// 缓存时间
        /// </summary>
        public DateTime UpdateCacheTime { get; set; }
    }

    ///<summary>
    ///简化的的功能菜单，按钮数据模型
    ///</summary> 
    public class SimplifyFuncMenuButtonModel
    {
        /// <summary>
        /// 排序
        /// </summary>
        public int sv_func_sort { get; set; }

        /// <summary>
        /// 功能Id
        /// </summary>
        public int sv_func_id { get; set; }

        /// <summary>
        /// 功能名称
        /// </summary>
        public string sv_func_name { get; set; }

        /// <summary>
        /// 请求地址
        /// </summary>
        public string sv_func_url { get; set; }

        /// <summary>
        /// 功能图标
        /// </summary>
        public string sv_func_icon { get; set; }
        /// <summary>
        /// 父功能Id
        /// </summary>
        public int sv_func_parentid { get; set; }
        
        /// <summary>
        /// 是否页面
        /// </summary>
        public bool sv_func_ispage { get; set; }

        /// <summary>
        /// 功能等级
        /// </summary>
        public int sv_func_level { get; set; }

        /// <summary>
        /// 模块Id
        /// </summary>
        public int sv_module_id { get; set; }

        /// <summary>
        /// 页面Id
        /// </summary>
        public string sv_func_class_name { get; set; }

        /// <summary>
        /// 编码
        /// </summary>
        public string sv_func_code { get; set; }

        /// <summary>
        /// 按钮事件由上壳接管
        /// </summary>
        public bool sv_button_is_popup { get; set; }

        /// <summary>
        /// 功能编码
        /// </summary>
        public string menucode { get; set; }

        /// <summary>
        /// 功能类型，1 是菜单 2是按钮 3 目录
        /// </summary>
        public EnumFuncType sv_func_type { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string sv_remark { get; set; }

        /// <summary>
        /// 父级编码
        /// </summary>
        public string parentCode { get; set; }

        /// <summary>
        /// 是否启用
        /// </summary>
        public bool sv_enabled { get; set; }

        /// <summary>
        /// 功能标识
        /// </summary>
        public string sv_func_id_name { get; set; }

        /// <summary>
        /// 功能自定义名称
        /// </summary>
        public string sv_func_custom_name { get; set; }
    }

    ///<summary>
    ///根据功能Id,菜单Id,缓存标识查询缓存数据的查询条件模型
    ///</summary> 
    public class ViewFuncButtonInfoModel
    {
        /// <summary>
        /// 行业Id
        /// </summary>
        public int IndustryId { get; set; }

        /// <summary>
        /// 菜单Id
        /// </summary>
        public int MenuId { get; set; }

        /// <summary>
        /// 缓存标识
        /// </summary>
        public string CacheName { get; set; }
    }

    ///<summary>
    ///单条功能菜单数据模型
    ///</summary> 
    public class FuncMenuButtonModel
    {
        /// <summary>
        /// 功能Id
        /// </summary>
        public int sv_func_id { get; set; }

        /// <summary>
        /// 菜单名称
        /// </summary>
        public string sv_func_name { get; set; }

        /// <summary>
        /// 请求地址
        /// </summary>
        public string sv_func_url { get; set; }

        /// <summary>
        /// 菜单图标
        /// </summary>
        public string sv_func_icon { get; set; }

        /// <summary>
        /// 排序
        /// </summary>
        public int sv_func_sort { get; set; }

        /// <summary>
        /// 父菜单Id
        /// </summary>
        public int sv_func_parentid { get; set; }

        /// <summary>
        /// 是否页面
        /// </summary>
        public bool sv_func_ispage { get; set; }

        /// <summary>
        /// 所属等级
        /// </summary>
        public int sv_func_level { get; set; }

        /// <summary>
        /// 行业Id
        /// </summary>
        public int sv_industry_id { get; set; }

        /// <summary>
        /// 启用
        /// </summary>
        public bool sv_enabled { get; set; }

        /// <summary>
        /// 是否激活
        /// </summary>
        public bool sv_is_active { get; set; }

        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime sv_creation_date { get; set; }

        /// <summary>
        /// 创建人
        /// </summary>
        public string sv_created_by { get; set; }

        /// <summary>
        /// 最后修改时间
        /// </summary>
        public DateTime sv_modification_date { get; set; }

        /// <summary>
        /// 最后人
        /// </summary>
        public string sv_modified_by { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string sv_remark { get; set; }

        /// <summary>
        /// 模块Id
        /// </summary>
        public int sv_module_id { get; set; }

        /// <summary>
        /// 页面Id
        /// </summary>
        public string sv_func_class_name { get; set; }

        /// <summary>
        /// 编码
        /// </summary>
        public string sv_func_code { get; set; }

        /// <summary>
        /// 按钮事件由上壳接管
        /// </summary>
        public bool sv_button_is_popup { get; set; }
        /// <summary>
        /// 功能类型
        /// </summary>
        public int sv_func_type { get; set; }

        /// <summary>
        /// 行业名称
        /// </summary>
        public string sv_uit_name { get; set; }

        /// <summary>
        /// 模块名称
        /// </summary>
        public string sv_module_name { get; set; }

        /// <summary>
        /// 父菜单名称
        /// </summary>
        public string parentName { get; set; }
    }

    ///<summary>
    ///单条菜单模块数据模型
    ///</summary> 
    public class FuncModuleModel
    {
        /// <summary>
        /// 模块Id
        /// </summary>
        public int sv_module_id { get; set; }

        /// <summary>
        /// 模块名称
        /// </summary>
        public string sv_module_name { get; set; }

        /// <summary>
        /// 启用
        /// </summary>
        public bool sv_enabled { get; set; }

        /// <summary>
        /// 是否激活
        /// </summary>
        public bool sv_is_active { get; set; }

        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime sv_creation_date { get; set; }

        /// <summary>
        /// 创建人
        /// </summary>
        public string sv_created_by { get; set; }

        /// <summary>
        /// 最后修改时间
        /// </summary>
        public DateTime sv_modification_date { get; set; }

        /// <summary>
        /// 最后人
        /// </summary>
        public string sv_modified_by { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string sv_remark { get; set; }

        /// <summary>
        /// 模块编码
        /// </summary>
        public string sv_module_code { get; set; }
    }

    /// <summary>
    /// 修改功能菜单缓存的条件模型
    /// </summary>
    public class UpdateMenuCacheModel
    {
        /// <summary>
        /// 开发人员账号
        /// </summary>
        public string UserName { get; set; }

        /// <summary>
        /// 开发人员密码
        /// </summary>
        public string Password { get; set; }

        /// <summary>
        /// 行业Id
        /// </summary>
        public int IndustryId { get; set; }

        /// <summary>
        /// 菜单/功能 -修改标识
        /// </summary>
        public string UpdateIdentifier { get; set; }

        /// <summary>
        /// 变化说明 -修改内容
        /// </summary>
        public string UpdateExplain { get; set; }
    }

    ///<summary>
    ///会员扣除预存数据模型
    ///</summary> 
    public class CreditModel
    {
        /// <summary>
        /// Every field is nullable, so null means the value was not supplied, which is different
        /// from zero.
        /// </summary>
        public long? sv_mw_order_id { get; set; }

        public int? sv_credit_id { get; set; }

        public string sv_member_id { get; set; }

        public decimal? sv_credit_money { get; set; }
    }
}
