using System;

namespace Selvania.Model
{
    /// <summary>
    /// 验证后返回结果
    /// </summary>
    public class CheckResult
    {
        /// <summary>
        /// 错误码
        /// </summary>
        public object errmsg { get; set; }
        /// <summary>
        /// 错误码 -若果成功 返回空
        /// </summary>
        public string ErrorCode { get; set; }
        /// <summary>
        /// 是否成功 true|false
        /// </summary>
        public bool succeed { get; set; }

        /// <summary>
        /// 是否成功 true|false
        /// </summary>
        public bool SucceeMsg { get; set; }

        /// <summary>
        /// 返回信息的时间
        /// </summary>
        public DateTime MsgTime
        {
            // Evaluated on every read, so two reads can differ. The value is local time, not the
            // time the result was built.
            get { return DateTime.Now; }
        }
        /// <summary>
        /// 返回值对象
        /// </summary>
        public object values { get; set; }
        /// <summary>
        /// 返回的结果集
        /// </summary>
        public object Result { get; set; }
        /// <summary>
        /// 是否是员工登录 true 是门店，则userInfo是门店 否则为员工，则users是员工基础信息
        /// </summary>
        public bool Is_SalesclerkLogin { get; set; }
        /// <summary>
        /// 员工ID
        /// </summary>
        public int sp_salesclerkid { get; set; }
        /// <summary>
        /// 登录的用户信息
        /// </summary>
        public sv_userinfo userInfo { get; set; }
    }
}
