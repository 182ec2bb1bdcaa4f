/*
 * Groups result-code enumerations by area (distributors, login, products, user functions, members)
 * as enums nested inside an otherwise empty class, so codes are referenced as PublicEnum.Login and
 * similar. Member names carry the message texts and the numeric values are the codes.
 */
namespace Selvania.Model
{
    public class PublicEnum
    {
        public PublicEnum()
        {
        }
        /// <summary>
        /// Distributor codes run from 10010 to 10049, which overlaps Login's 10010 and 10040. A
        /// bare number therefore does not identify which enum produced it, so the enum type has to
        /// travel with the code.
        /// </summary>
        public enum Distributor
        {
            获取经销商详情成功 = 10010,
            获取经销商详情异常 = 10011,
            操作经销商成功 = 10012,
            操作经销商失败 = 10013,
            操作经销商异常 = 10014,
            获取经销商列表成功 = 10015,
            获取经销商列表异常 = 10016,
            删除经销商成功 = 10017,
            删除经销商失败 = 10018,
            删除经销商异常 = 10019,
            恢复经销商成功 = 10023,
            恢复经销商失败 = 10024,
            恢复经销商异常 = 10025,
            获取经销商级别列表成功 = 10026,
            获取经销商级别列表异常 = 10027,
            获取经销商级别详情成功 = 10028,
            获取经销商级别详情异常 = 10029,
            操作经销商级别成功 = 10030,
            操作经销商级别失败 = 10031,
            操作经销商级别异常 = 10032,
            获取经销商订单列表成功 = 10033,
            获取经销商订单列表异常 = 10034,
            获取经销商订单详情成功 = 10035,
            获取经销商订单详情异常 = 10036,
            获取充值记录列表成功 = 10037,
            获取充值记录列表异常 = 10038,
            获取充值记录详情成功 = 10039,
            获取充值记录详情异常 = 10040,
            手机号码重复 = 10040,
            手机号码不重复 = 10041,
            判断手机号码是否重复异常 = 10042,
            获取配置信息列表成功 = 10043,
            获取配置信息列表异常 = 10044,
            操作配置信息成功 = 10045,
            操作配置信息失败 = 10046,
            操作配置信息异常 = 10047,
            获取配置信息详情成功 = 10048,
            获取配置信息详情异常 = 10049,
        }
        public enum Login
        {
            /// <summary>
            /// Login codes start at 10000, the same values UserFunction uses for its first ten
            /// members.
            /// </summary>
            登录失败 = 10000,
            密码错误 = 10001,
            登录帐号错误 = 10002,
            令牌失效 = 10003,
            会员登录成功 = 10004,
            数据完整性检查不通过 = 10005,
            签名时间戳失效 = 10006,
            该用户长时间没有登录让用户重新登录 = 10007,
            游客登录成功 = 10008,
            游客无操作权限 = 10009,
            获取新Token成功 = 10010,
            检查用户的Token有效性时异常 = 10040,
        }
        public enum Product
        {
            #region 产品信息
            /// <summary>
            /// Product codes continue from 10057, just after UserFunction's highest value of 10056.
            /// </summary>
            操作产品类别成功 = 10057,
            操作产品类别失败 = 10058,
            操作产品类别异常 = 10059,
            操作产品二级类别成功 = 10060,
            操作产品二级类别失败 = 10061,
            操作产品二级类别异常 = 10062,
            操作产品成功 = 10063,
            操作产品失败 = 10064,
            操作产品异常 = 10065,
            #endregion

        }
        public enum UserFunction
        {
            操作会员功能成功 = 10000,
            操作会员功能失败 = 10001,
            操作会员功能异常 = 10002,
            获取功能列表成功 = 10003,
            获取功能列表异常 = 10004,
            获取功能详情成功 = 10005,
            获取功能详情异常 = 10006,
            删除功能成功 = 10007,
            删除功能失败 = 10008,
            删除功能异常 = 10009,
            恢复功能成功 = 10020,
            恢复功能失败 = 10021,
            恢复功能异常 = 10022,
            获取功能套餐列表成功 = 10050,
            获取功能套餐列表异常 = 10051,
            获取功能套餐详情成功 = 10052,
            获取功能套餐详情异常 = 10053,
            操作会员功能套餐成功 = 10054,
            操作会员功能套餐失败 = 10055,
            操作会员功能套餐异常 = 10056,
        }
        public enum UserMenber
        {
            /// <summary>
            /// Member-registration codes use their own range, 11001 to 11005.
            /// </summary>
            该卡号已经注册过会员 = 11001,
            请输入正确会员卡号 = 11002,
            手机号码已被注册 = 11003,
            没有输入手机号码 = 11004,
            没有输入会员名字 = 11005,
        }
    }
}
