namespace Selvania.Model
{
    /// <summary>
    /// 登录实体
    /// </summary>
    public class L_LoginBasis
    {

        /// <summary>
        /// "签名 见签名规则"
        /// </summary>
        public string signature { get; set; }



        /// <summary>
        ///  接口请求时刻的时间戳
        /// </summary>
        public string timestamp { get; set; }



        /// <summary>
        ///  随机字符串
        /// </summary>
        public string nonce { get; set; }



        /// <summary>
        ///  用户名
        /// </summary>
        public string userName { get; set; }


        /// <summary>
        /// 密码md5
        /// </summary>
        public string md5PassWord { get; set; }

        /// <summary>
        /// 是否是主动端ios或者Android
        /// </summary>
        public string operatingPlatform { get; set; }
        /// <summary>
        /// AppName
        /// </summary>
        public string systemName { get; set; }
        /// <summary>
        /// Kept as a string and not otherwise checked here.
        /// </summary>
        public string sv_app_version { get; set; }

    }
}
