using System;

namespace Selvania.Model {
    /// <summary>
    /// 增值服务操作权限模型
    /// </summary>
    public class ValueAdded_Service_PermissionsModel {
        /// <summary>
        /// 增值服务权限标识
        /// </summary>
        public int sv_service_permissionsid { get; set; }
        /// <summary>
        /// 权限名称
        /// </summary>
        public string sv_permissions_name { get; set; }
        /// <summary>
        /// 权限编号
        /// </summary>
        public string sv_permissions_code { get; set; }
        /// <summary>
        /// 权限值
        /// </summary>
        public string sv_permissions_value { get; set; }
        /// <summary>
        /// 操作权限USERID
        /// </summary>
        public string sv_user_id { get; set; }
        /// <summary>
        /// 权限有效期
        /// </summary>
        public DateTime sv_permissions_valid_date { get; set; }
        /// <summary>
        /// 创建日期
        /// </summary>
        public DateTime sv_creation_date { get; set; }
        /// <summary>
        /// 创建人
        /// </summary>
        public string sv_created_by { get; set; }
        /// <summary>
        /// 修改人
        /// </summary>
        public string sv_modified_by { get; set; }
        /// <summary>
        /// 修改日期
        /// </summary>
        public DateTime sv_modification_date { get; set; }
        /// <summary>
        /// 是否有效0有效1无效
        /// </summary>
        public bool sv_is_active { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string sv_remark { get; set; }
    }
}
