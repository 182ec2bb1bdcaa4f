using System;
using System.Collections.Generic;

namespace Selvania.Model {
    /// <summary>
    /// 用户单据模块
    /// </summary>
    public class UserModuleConfigModel {
        /// <summary>
        /// 用户单据模块标识
        /// </summary>
        public int sv_user_module_id { get; set; }
        /// <summary>
        /// 配置名称
        /// </summary>
        public string sv_user_module_name { get; set; }
        /// <summary>
        /// 单据模块编码
        /// </summary>
        public string sv_user_module_code { get; set; }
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
        //配置凭据参数
        public List<UserModuleConfiginfoModel> ChildInfolist { get; set; }
        //会员等级类型
        public List<sv_memberlevel> GetUserLevel { get; set; }
    }
}
