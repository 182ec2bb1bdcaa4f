using System;

namespace Selvania.Model {
    /// <summary>
    /// 分店年费信息模型
    /// </summary>
    public class BranchStoreYearsNumberModel {
        /// <summary>
        /// 分店年费信息标识
        /// </summary>
        public int sv_id { get; set; }
        /// <summary>
        /// 登录名
        /// </summary>
        public string user_id { get; set; }
        /// <summary>
        /// 充值年数
        /// </summary>
        public int sv_year_number { get; set; }
        /// <summary>
        /// 计量单位
        /// <para>天为D，月为M，年为Y</para>
        /// </summary>
        public string sv_unit { get; set; }
        /// <summary>
        /// 是否已使用的状态
        /// <para>true为是，false为否</para>
        /// </summary>
        public bool sv_isused { get; set; }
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
        /// 是否有效的状态
        /// <para>true为是，false为否</para>
        /// </summary>
        public bool sv_is_active { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string sv_remark { get; set; }
        /// <summary>
        /// 门店版本表的编号
        /// </summary>
        public int sv_versionid { get; set; }
    }
}
