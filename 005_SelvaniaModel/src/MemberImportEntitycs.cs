using System;

namespace Selvania.Model
{
    /// <summary>
    /// 导入会员时 所需要的会员实体类 会员模型没有 用户名和宽度s
    /// </summary>
    public class MemberImportEntitycs
    {

        /// <summary>
        /// 主键id
        /// </summary>
        public string member_id { get; set; }


        /// <summary>
        /// 会员卡号
        /// </summary>
        public string sv_mr_cardno { get; set; }


        /// <summary>
        /// 手机号
        /// </summary>
        public string sv_mr_mobile { get; set; }

        /// <summary>
        /// 会员姓名
        /// </summary>
        public string sv_mr_name { get; set; }



        /// <summary>
        /// 邮箱
        /// </summary>
        public string sv_mr_email { get; set; }


        /// <summary>
        /// 微信
        /// </summary>
        public string sv_mr_wechat { get; set; }


        /// <summary>
        /// QQ
        /// </summary>
        public string sv_mr_qq { get; set; }


        /// <summary>
        /// 喜好
        /// </summary>
        public string sv_mr_favorite { get; set; }


        /// <summary>
        /// 昵称
        /// </summary>
        public string sv_mr_nick { get; set; }


        /// <summary>
        /// 地址
        /// </summary>
        public string sv_mr_address { get; set; }



        /// <summary>
        /// 会员等级
        /// </summary>
        public int memberlevel_id { get; set; }


        /// <summary>
        /// 备注
        /// </summary>
        public string sv_mr_remark { get; set; }



        /// <summary>
        /// 会员分组
        /// </summary>
        public int membergroup_id { get; set; }


        /// <summary>
        /// 生日
        /// </summary>
        public DateTime sv_mr_birthday { get; set; }

        /// <summary>
        /// 结婚周年纪念日
        /// </summary>
        public object sv_mr_anniversary { get; set; }

        /// <summary>
        /// 扩展类型，预留字段
        /// </summary>
        public object sv_mr_extension { get; set; }


        /// <summary>
        /// 添加时间
        /// </summary>
        public DateTime sv_mr_adddate { get; set; }



        /// <summary>
        /// USERID
        /// </summary>
        public string user_id { get; set; }

        /// <summary>
        /// 会员期限
        /// </summary>
        public DateTime sv_mr_deadline { get; set; }

        /// <summary>
        /// 头像
        /// </summary>
        public string sv_mr_headimg { get; set; }

        /// <summary>
        /// 会员等级是否锁定
        /// </summary>
        public bool sv_mr_islocklevel { get; set; }

        /// <summary>
        /// 折扣
        /// </summary>
        public string sv_ml_commondiscount { get; set; }

        /// <summary>
        /// 会员打标
        /// </summary>
        public object membertag { get; set; }

        /// <summary>
        /// 会员状态  
        /// </summary>
        public int sv_mr_status { get; set; }

        /// <summary>
        /// 积分累计
        /// </summary>
        public int sv_mw_sumpoint { get; set; }

        /// <summary>
        /// 可用积分
        /// </summary>
        public int sv_mw_availablepoint { get; set; }

        /// <summary>
        /// 余额累计
        /// </summary>
        public decimal sv_mw_sumamount { get; set; }

        /// <summary>
        /// 可用余额
        /// </summary>
        public decimal sv_mw_availableamount { get; set; }

        /// <summary>
        /// 最后消费时间
        /// </summary>
        public DateTime sv_mw_lastcostdate { get; set; }

        /// <summary>
        /// 级别
        /// </summary>
        public string sv_ml_name { get; set; }



        /// <summary>
        /// 分组名称
        /// </summary>
        public string sv_mg_name { get; set; }
    }
}
