/*
 * Extends sv_usershop with account, login, version, payment and permission fields for one merchant
 * user, and adds sv_userinfo_total, which wraps a list of such users with a count. Nothing here
 * fills or checks the fields, and several of them hold raw JSON or configuration text that callers
 * must parse.
 */
using System;
using System.Collections.Generic;

namespace Selvania.Model
{
    public class sv_userinfo : sv_usershop
    {
        /// <summary>
        /// Raw text; nothing here keeps it in step with the typed properties.
        /// </summary>
        public string sv_userinfo_json { get; set; }



        /// <summary>
        /// Null until assigned.
        /// </summary>
        public sv_userconfig userconfig { get; set; }

        /// <summary>
        /// The user_id declared below hides sv_usershop.user_id, so a reference typed as
        /// sv_usershop reads the base value instead.
        /// </summary>
        public string sv_app_config { get; set; }

        /// <summary>
        /// 登录id
        /// </summary>
        public string user_id { get; set; }

        /// <summary>
        /// 企业名称
        /// </summary>
        public string sv_ul_name { get; set; }
        /// <summary>
        /// 企业手机号
        /// </summary>
        public string sv_ul_mobile { get; set; }
        /// <summary>
        /// 企业账户（登录账户）
        /// </summary>
        public string sv_ul_acountno { get; set; }
        /// <summary>
        /// 企业Email
        /// </summary>
        public string sv_ul_email { get; set; }
        /// <summary>
        /// 登录密码
        /// </summary>
        public string sv_ul_loginpwd { get; set; }
        /// <summary>
        /// 注册时间
        /// </summary>
        public DateTime sv_ul_regdate { get; set; }
        /// <summary>
        /// 注册来源
        /// </summary>
        public string sv_ul_regtype { get; set; }
        /// <summary>
        /// 是否启用
        /// </summary>
        public int sv_ul_status { get; set; }
        /// <summary>
        /// Two independent strings; either can be null while the other is set.
        /// </summary>
        public string weixin_openid { get; set; }
        public string taobao_openid { get; set; }
        //企业最后登录时间
        public DateTime sv_ul_lastlogintime { get; set; }
        // 分组
        public string sp_grouping_name { get; set; }
        //版本名称
        public string ambanben_name { get; set; }
        // 版本到期时间
        public DateTime endtime { get; set; }
        //登陆客户端
        public string app { get; set; }
        //最后登录时间
        public DateTime statetime { get; set; }
        //接口名称
        public string actionname { get; set; }
        /// <summary>
        /// False until set; it has no link to headQuartersid.
        /// </summary>
        public bool IsStore { get; set; }

        /// <summary>
        /// headQuartersid and headShopOverdueDate are strings, so any date parsing or comparison is
        /// left to callers.
        /// </summary>
        public string headQuartersid { get; set; }
        //总部到期时间
        public string headShopOverdueDate { get; set; }
        //登录ip
        public string sv_user_ip { get; set; } //登录
        /// <summary>
        /// sv_user_ip, sv_user_code and sv_user_cityname are stored as given; none is derived from
        /// another.
        /// </summary>
        public string sv_user_code { get; set; } //区域码
        public string sv_user_cityname { get; set; } //城市名称
        /// <summary>
        /// 消息数量
        /// </summary>
        public int msgcount { get; set; }
        /// <summary>
        /// 是否启用分销商
        /// </summary>
        public bool sv_isopen_commission { get; set; }

        /// <summary>
        /// The two payment flags are independent, so both, either or neither can be on.
        /// </summary>
        public bool sv_enable_wechatpay { get; set; } // 微信支付是否开启
        public bool sv_enable_alipay { get; set; } // 支付宝支付是否开启

        public bool sv_is_start_operator_permissions { get; set; }
        public string distributor_code { get; set; }
        /// <summary>
        /// 绑定的公众号名称
        /// </summary>
        public string sv_code_Name { get; set; }
        /// <summary>
        /// Null until assigned, not empty.
        /// </summary>
        public List<UserModuleConfigModel> moduleConfigList { get; set; }

        /// <summary>
        /// A string rather than a bool, so callers must compare it as text.
        /// </summary>
        public string is_open_print { get; set; }
        public bool is_Recommended_Permissions { get; set; }
        public bool Is_SalesclerkLogin { get; set; }
        public string order_operator { get; set; } //接单员
        /// <summary>
        /// The typed payment list and the dec_payment_config string are separate, and nothing here
        /// keeps them in step.
        /// </summary>
        public DecPaymentMethod dec_payment_method { get; set; } //支付方式列表信息
        public string dec_payment_config { get; set; } // 支付方式配置
        /// <summary>
        /// 员工信息
        /// </summary>
        public EmployeeModel samodel { get; set; }



    }

    /// <summary>
    /// Bundles a user list with a separate total, for example 20 listed users with a total of 350.
    /// </summary>
    public class sv_userinfo_total
    {
        public List<sv_userinfo> list { get; set; }

        /// <summary>
        /// Set independently of list, so it need not equal list.Count.
        /// </summary>
        public int total { get; set; }
    }
}
