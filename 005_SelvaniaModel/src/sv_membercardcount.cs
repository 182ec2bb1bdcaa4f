using System;

namespace Selvania.Model
{
    /// <summary>
    /// Count-card balance for a member.
    /// </summary>
    public class sv_membercardcount
    {
        /// <summary>
        /// 消费次数id
        /// </summary>
        public int userecord_id { get; set; }
        /// <summary>
        /// 会员id
        /// </summary>
        public string member_id { get; set; }
        /// <summary>
        /// 会员卡产品id
        /// </summary>
        public int product_id { get; set; }
        /// <summary>
        /// 剩余次数
        /// </summary>
        public int sv_mcc_leftcount { get; set; }
        /// <summary>
        /// 总次数
        /// </summary>
        public int sv_mcc_sumcount { get; set; }
        /// <summary>
        /// 预留字段
        /// </summary>
        public int package_id { get; set; }
        /// <summary>
        /// 次数卡名称
        /// </summary>
        public string sv_p_name { get; set; }
        /// <summary>
        /// 有效期
        /// </summary>
        public DateTime validity_date { get; set; }

        /// <summary>
        /// Returns true when the card has expired. Only the local date part is compared, so the
        /// card stays valid for the whole of its validity day.
        /// </summary>
        public bool Getvalidity
        {
            get
            {
                // The time of day is dropped on both sides. For example, validity 5 May versus
                // today 6 May gives -1 day, which counts as expired.
                TimeSpan ts = this.validity_date.Date - System.DateTime.Now.Date;
                if (ts.TotalDays < 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }

            }
        }

        /// <summary>
        /// 名称（商户名称或个人名称）
        /// </summary>
        public string sv_mr_name { set; get; }


        /// <summary>
        ///  卡号
        /// </summary>
        public string sv_mr_cardno { set; get; }



        /// <summary>
        /// 手机号
        /// </summary>
        public string sv_mr_mobile { set; get; }


        /// <summary>
        /// 商户id
        /// </summary>
        public string user_id { get; set; }

        /// <summary>
        /// 会员卡条码 绑定商品才有
        /// </summary>
        public string sv_p_barcode { get; set; }


    }
}
