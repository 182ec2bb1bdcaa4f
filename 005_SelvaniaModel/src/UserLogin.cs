using System;

namespace Selvania.Model
{
    /// <summary>
    /// Login request carrying the credentials plus client and location details recorded with the
    /// attempt.
    /// </summary>
    public class UserLogin
    {

        /// <summary>
        /// Explicit parameterless constructor, so serializers can create the object and then set
        /// properties.
        /// </summary>
        public UserLogin()
        {

        }
        /// <summary>
        /// 店铺Id
        /// </summary>
        public string userId { get; set; }

        /// <summary>
        /// 操作员Id
        /// </summary>
        public int SalesclerkId { get; set; }

        /// <summary>
        /// 帐号
        /// </summary>
        public string accountno { get; set; }
        /// <summary>
        /// 登录密码
        /// </summary>
        public string pwd { get; set; }

        /// <summary>
        /// 是否记住密码
        /// </summary>
        public bool IsRememberPassword { get; set; }

        /// <summary>
        /// 登录时间
        /// </summary>
        public DateTime LoginTime { get; set; }

        /// <summary>
        /// 验证码
        /// </summary>
        public string VerificationCode { get; set; }
        /// <summary>
        /// 登录Ip
        /// </summary>
        public string LoginUserIp { get; set; }
        /// <summary>
        /// 登录区域码
        /// </summary>
        public string LoginUserCode { get; set; }
        /// <summary>
        /// 登录城市
        /// </summary>
        public string LoginUserCityName { get; set; }
        /// <summary>
        /// 浏览器名称
        /// </summary>
        public string BrowserName { get; set; }
        /// <summary>
        /// 操作平台
        /// </summary>
        public string OperatingPlatform { get; set; }
        /// <summary>
        /// 登录错误次数
        /// </summary>
        public int LoginErrorNumber { get; set; }
        /// <summary>
        /// 系统名称
        /// </summary>
        public string SystemName { get; set; }

        /// <summary>
        /// app版本号
        /// </summary>
        public string sv_app_version { get; set; }

        /// <summary>
        /// 当前登录系统的语言
        /// </summary>
        public string sv_language { get; set; }

        /// <summary>
        /// 是否校验验证码
        /// </summary>
        public bool IsValidateCode { get; set; }
    }
}
