using System;

namespace Selvania.Model
{
    /// <summary>
    /// 收货地址
    /// </summary>
    public class ReceiptAddressModel
    {
        /// <summary>
        /// 收货ID
        /// </summary>
        
        public int sv_receipt_id { get; set; }


        /// <summary>
        /// 收货姓名
        /// </summary>
        
        public string sv_receipt_name { get; set; }


        /// <summary>
        /// 收货电话
        /// </summary>
        
        public string sv_receipt_phone { get; set; }


        /// <summary>
        /// 收货地址所在的省份,和省份表 sv_provincecitycounty 表的sv_pcc_id 对应
        /// </summary>
        
        public int sv_receipt_province { get; set; }


        /// <summary>
        /// 收货地址所在市
        /// </summary>
        
        public int sv_receipt_city { get; set; }


        /// <summary>
        /// 收货地址所在区/县
        /// </summary>
       
        public int sv_receipt_district { get; set; }


        /// <summary>
        /// 收货详细地址
        /// </summary>
        
        public string sv_receipt_address { get; set; }


        /// <summary>
        /// 邮政编码
        /// </summary>
        
        public int sv_receipt_zipcode { get; set; }


        /// <summary>
        /// 新增的时间
        /// </summary>
        
        public DateTime sv_receipt_adddate { get; set; }

        /// <summary>
        /// 会员卡号
        /// </summary>
        public string member_id { get; set; }

        /// <summary>
        /// 是否已删除，删除时，将该字段设为false
        /// </summary>
        
        public bool sv_address_enabled { get; set; }


        /// <summary>
        /// 省份名称
        /// </summary>
        public string province_name { get; set; }

        /// <summary>
        /// 城市名称
        /// </summary>
        public string city_name { get; set; }

        /// <summary>
        /// 区县名称
        /// </summary>
        public string district_name { get; set; }

        /// <summary>
        /// 收货地址是否是默认
        /// </summary>
        public bool sv_isdefault_address { get; set; }

        /// <summary>
        /// 顾客ID
        /// </summary>
        public int sv_shop_user_id { get; set; }
        /// <summary>
        /// 收获地址
        /// </summary>
        public string pcdAddress
        {
            // Worked out again on each read and never stored, so changing any part shows at once.
            // There is no setter, so a serializer can write it but cannot fill it back in.
            get
            {
                // Joined with no separators, for example "A" + "B" + "C" + "12 Road" gives "ABC12
                // Road". A null part adds nothing, so a missing province or city just drops out
                // without an error.
                return province_name + city_name + district_name + sv_receipt_address;
            }
        }
    }
}
