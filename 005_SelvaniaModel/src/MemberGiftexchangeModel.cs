using System;

namespace Selvania.Model
{
    /// <summary>
    /// Read-side view of an exchange, combining member, gift and staff names.
    /// </summary>
    public class MemberGiftexchangeModel
    {

        /// <summary>
        /// 兑换编码
        /// </summary>
        public string sv_mr_cardno { get; set; }

        /// <summary>
        /// 兑换名称
        /// </summary>
        public string sv_mr_name { get; set; }



        /// <summary>
        /// 赠品图片
        /// </summary>
        public string sv_giftpicture { get; set; }

        /// <summary>
        /// 赠品编码
        /// </summary>
        public string sv_giftnumber { get; set; }

        /// <summary>
        /// 赠品名称
        /// </summary>
        public string sv_giftname { get; set; }


        /// <summary>
        /// 赠品单位
        /// </summary>
        public string sv_gift_unit { get; set; }


        /// <summary>
        /// 兑换数量
        /// </summary>
        public int sv_giftchangenumber { get; set; }

        /// <summary>
        /// 兑换所需积分
        /// </summary>
        public int sv_creditsexchange { get; set; }

        /// <summary>
        /// 会员剩余积分
        /// </summary>
        public int sv_mw_availablepoint { get; set; }

        /// <summary>
        /// 员工名称
        /// </summary>
        public string sv_employee_name { get; set; }

        /// <summary>
        /// 兑换时间
        /// </summary>
        public DateTime sv_creationdate { get; set; }

        /// <summary>
        /// 兑换主键ID
        /// </summary>
        public string member_id { get; set; }

        /// <summary>
        /// 出库员
        /// </summary>
        public string user_id { get; set; }

        /// <summary>
        /// 存储商户下的id
        /// </summary>
        public string memberuserName { get; set; }

        /// <summary>
        /// 销售人id
        /// </summary>
        public string consumeusername { get; set; }

        /// <summary>
        /// Id counterpart of consumeusername.
        /// </summary>
        public string consumeuserid { get; set; }


        /// <summary>
        /// 操作员ID
        /// </summary>
        public string sv_operator { set; get; }

        /// <summary>
        /// 操作员姓名
        /// </summary>
        public string sv_operatorname { set; get; }
    }
}
