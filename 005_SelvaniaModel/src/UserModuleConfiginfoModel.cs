using System;
using System.Collections.Generic;

namespace Selvania.Model {
    /// <summary>
    /// 用户单据配置详情
    /// </summary>
    public class UserModuleConfiginfoModel {
        /// <summary>
        /// 用户单据配置表编号
        /// </summary>
        public int sv_user_config_id { get; set; }
        /// <summary>
        /// 配置名称
        /// </summary>
        public string sv_user_config_name { get; set; }
        /// <summary>
        /// 用户单据模块标识
        /// </summary>
        public int sv_user_module_id { get; set; }
        /// <summary>
        /// userId
        /// </summary>
        public string sv_user_id { get; set; }
        /// <summary>
        /// 配置是否启用0为启用1为不启用
        /// </summary>
        public bool sv_config_is_enable { get; set; }
        /// <summary>
        /// 创建日期
        /// </summary>
        public DateTime sv_creation_date { get; set; }
        /// <summary>
        /// 创建人
        /// </summary>
        public string sv_created_by { get; set; }
        /// <summary>
        /// 修改日期
        /// </summary>
        public DateTime sv_modification_date { get; set; }
        /// <summary>
        /// 修改人
        /// </summary>
        public string sv_modified_by { get; set; }
        /// <summary>
        /// 是否有效0为有效1为无效
        /// </summary>
        public bool sv_is_active { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string sv_remark { get; set; }
        //配置凭据
        public List<UserModuleConfigdetailModel> ChildDetailList { get; set; }
        //送充类型
        public int sv_user_givingtype { get; set; }
        /// <summary>
        /// Code that identifies this configuration, matched by
        /// UserModuleConfigdetailModel.sv_user_config_code.
        /// </summary>
        public string sv_user_config_code { get; set; }
        /// <summary>
        /// Numeric value of the configuration.
        /// </summary>
        public double sv_config_value { get; set; }
        //用户积分范围显示
        public int sv_config_number { get; set; }
    }
}
