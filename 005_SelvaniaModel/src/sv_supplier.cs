using System;

namespace Selvania.Model
{
    /// <summary>
    /// Supplier record and its arrears figures; sv_procurement builds on it.
    /// </summary>
    public class sv_supplier
    {
        /// <summary>
        /// 供应商ID
        /// </summary>
        public int sv_suid { get; set; }
        /// <summary>
        /// 供应商姓名
        /// </summary>
        public string sv_suname { get; set; }
        /// <summary>
        /// 联系电话
        /// </summary>
        public string sv_sumoble { get; set; }
        /// <summary>
        /// 联系人
        /// </summary>
        public string sv_sulinkmnm { get; set; }
        /// <summary>
        /// 联系人QQ
        /// </summary>
        public string sv_suqq { get; set; }
        /// <summary>
        /// 供应商添加时间
        /// </summary>
        public DateTime sv_suaddtime { get; set; }
        /// <summary>
        /// 手机地址
        /// </summary>
        public string sv_suadress { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string sv_subeizhu { get; set; }
        /// <summary>
        /// 欠款
        /// </summary>
        public decimal sv_suarrears { get; set; }
        /// <summary>
        /// 累计欠款
        /// </summary>
        public decimal sv_sucumulative { get; set; }
        /// <summary>
        /// 供应商所属用户
        /// </summary>
        public string user_id { get; set; }

        /// <summary>
        /// 供应商操作员
        /// </summary>
        public string sv_suoperation { get; set; }

        /// <summary>
        /// 欠款
        /// </summary>
        public decimal arrears { get; set; }
    }
}
