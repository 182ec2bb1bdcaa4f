/*
 * Holds a shop's profile, location and purchased-version data as plain properties. The only
 * computed member is address, which joins the province, city and district names with the street
 * address on each read.
 */
using System;

namespace Selvania.Model
{
    public class sv_usershop
    {
       public string user_id { get; set; }
       public string sv_us_shortname { get; set; }
       public string sv_us_name { get; set; }
       public string sv_us_phone { get; set; }
       public string sv_us_address { get; set; }
       /// <summary>
       /// Typed object and unrelated to userLat and userLng; nothing here converts between them.
       /// </summary>
       public object sv_us_coordinate { get; set; }
       public int sv_us_industrytype { get; set; }
       public string sv_us_reference { get; set; }
       public int distributor_id { get; set; }
       public string sv_us_logo { get; set; }
       public string sv_store_logo { get; set; }
       public int package_id { get; set; }
       /// <summary>
       /// Typed object, like sv_versionpowers, so callers must cast or convert it.
       /// </summary>
       public object sv_us_authority { get; set; }
       public string sv_d_name { get; set; }
       /// <summary>
       /// These int ids, provname/cityname/disname and province_name/city_name/district_name are
       /// all kept separately, and only the last set feeds address.
       /// </summary>
       public int sv_us_province { get; set; }
       public int sv_us_city { get; set; }
       public int sv_us_district { get; set; }
       public double userLat { get; set; }
       public double userLng { get; set; }
       public string sv_uit_name { get; set; }
       public string cityname { get; set; }
       public string provname { get; set; }
       public string disname { get; set; }
       public string sv_advertising_picture { get; set; } // 上传的广告图片
       public string sv_wechat_number { get; set; }  // 微信号
       public string sv_shop_introduce { get; set; } // 微商城店铺简介
       public string sv_shop_notice { get; set; } // 微商城公告
       public int sv_versionid { get; set; }//版本Id
       public string sv_versionname { get; set; }//版本名称
       /// <summary>
       /// Reads as DateTime.MinValue if never set.
       /// </summary>
       public DateTime sv_versionexpiration { get; set; }//版本有限的到期时间
       public object sv_versionpowers { get; set; }//版本权限(备用)
       public int sv_versionvaliddaye { get; set; }//单位（一年：365、两年：730）
       /// <summary>
       /// The defaults named in the comment are not applied here; an unset value reads 0.
       /// </summary>
       public int StoreNumber { get; set; }//门店（连锁版的标准版：默认为5，旗舰版：默认为10）
       /// <summary>
       /// Stored as given; nothing here adds up the counts the comment describes.
       /// </summary>
       public int buyshopnumber { get; set; } //所有门店的已购数量第三步所选门店数量＋第一步的门店数量
       public int order_count { get; set; }//购买年份
       /// <summary>
       /// These prices are decimal, so they avoid the rounding error of double.
       /// </summary>
       public decimal sv_do_price { get; set; }//促销金额
       public decimal sv_do_originalprice { get; set; } //版本原价加操作员加短信
       public string sv_versionunit { get; set; }//单位
       public int sv_branchrelation { get; set; }//总店关系
       /// <summary>
       /// versionUpgradeDate and versionValidDays are strings, so callers must parse them.
       /// </summary>
       public string versionUpgradeDate { get; set; } //升级日期
       public string versionValidDays { get; set; } //升级天数
       public int sv_buyoperatornumber { get; set; } //所有门店已购的操作员数量

       public string province_name { get; set; }
       public string city_name { get; set; }

       public string district_name { get; set; }

       /// <summary>
       /// Joins the four parts with no separator, and a null part counts as empty. For example,
       /// province "A", city null, district "C" and street "D" give "ACD". The property has no
       /// setter.
       /// </summary>
       public string address { get { return province_name + city_name + district_name + sv_us_address; } }
       /// <summary>
       /// False until set.
       /// </summary>
       public bool is_open_micromall { get; set; }

       public string sv_dc_websitelogo { get; set; }

       public string sv_uit_cache_name { get; set; }
    }
}
