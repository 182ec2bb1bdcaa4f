using System;

namespace Selvania.Model {
    /// <summary>
    /// 用户单据配置详情
    /// </summary>
    public class UserModuleConfigdetailModel {
        /// <summary>
        /// Offline-side id passed in by the caller, not a stored key of this table.
        /// </summary>
        public int sv_offlineId { get; set; }//传过来的id
        /// <summary>
        /// Module code passed in by the caller to locate the module.
        /// </summary>
        public string strmodule_code { get; set; }//传过来的模块code
        /// <summary>
        /// Code that selects the configuration within the module.
        /// </summary>
        public string config_code { get; set; }//配置code
        /// <summary>
        /// 用户单据配置详情编号
        /// </summary>
        public int sv_user_configdetail_id { get; set; }
        /// <summary>
        /// 配置详情名称
        /// </summary>
        public string sv_user_configdetail_name { get; set; }
        /// <summary>
        /// 用户单据配置等级根据等级赠送充值额时详情关系id
        /// </summary>
        public int sv_user_leveltype_id { get; set; }
        /// <summary>
        /// Upload flag, matching the other models' sv_upload.
        /// </summary>
        public int sv_upload { get; set; }
        /// <summary>
        /// 详情值
        /// </summary>
        public string sv_detail_value { get; set; }
        /// <summary>
        /// 用户单据配置表
        /// </summary>
        public int sv_user_config_id { get; set; }
        /// <summary>
        ///UserId
        /// </summary>
        public string sv_user_id { get; set; }
        /// <summary>
        /// 用户单据模块标识
        /// </summary>
        public int sv_user_module_id { get; set; }
        /// <summary>
        /// 是否启用0为正常1为锁定
        /// </summary>
        public bool sv_detail_is_enable { get; set; }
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
        //送充类型按比例设置值
        public int sv_detali_proportionalue { get; set; }
        //送充类型
        public int sv_user_givingtype { get; set; }
        //会员等级名称
        public string levelName { get; set; }
        /// <summary>
        /// Parent configuration code, repeated here so a detail row can be matched without loading
        /// its parent.
        /// </summary>
        public string sv_user_config_code { get; set; }
        /// <summary>
        /// Commission type for this detail row.
        /// </summary>
        public int sv_p_commissiontype { get; set; }
    }
}
