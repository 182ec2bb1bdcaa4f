using System;

namespace Selvania.Model
{
    /// <summary>
    /// 短信用的验证码的实体
    /// </summary>
    public class mc_codeModel
    {

        /// <summary>
        /// ID
        /// </summary>
        public int mc_id { get; set; }

        /// <summary>
        /// 验证码
        /// </summary>
        public string mc_code { get; set; }
        /// <summary>
        /// 要发送的手机号码
        /// </summary>
        public string mc_moble { get; set; }
        /// <summary>
        /// 发送时间
        /// </summary>
        public DateTime mc_datetime { get; set; }
        /// <summary>
        /// 当前这个验证码开始是否有效，跟发送时间有重复，保留
        /// </summary>
        public bool mc_isvtr { get; set; }


    }
}
