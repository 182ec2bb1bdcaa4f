using System;

namespace Selvania.Model
{
    /// <summary>
    /// 快递设置实体
    /// </summary>
    public class ExpressModel
    {
        /// <summary>
        /// 主键
        /// </summary>
        public int sv_express_id { get; set; }
        /// <summary>
        /// 快递公司名称
        /// </summary>
        public string sv_express_name { get; set; }
        /// <summary>
        /// 快递代码
        /// </summary>
        public string sv_express_code { get; set; }
        /// <summary>
        /// api接口
        /// </summary>
        public string sv_express_apiurl { get; set; }
        /// <summary>
        /// 联系人
        /// </summary>
        public string sv_express_person { get; set; }
        /// <summary>
        /// 联系电话
        /// </summary>
        public string sv_express_phone { get; set; }
        /// <summary>
        /// 快递Logo
        /// </summary>
        public string sv_express_logo { get; set; }
        /// <summary>
        /// 快递官网
        /// </summary>
        public string sv_express_weburl { get; set; }
        /// <summary>
        /// 状态（true:启用，false-未启用）
        /// </summary>
        public bool sv_express_enabled { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string sv_express_remarks { get; set; }
        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime sv_add_time { get; set; }
        /// <summary>
        /// 系统user_id
        /// </summary>
        public string user_id { get; set; }
    }
}
