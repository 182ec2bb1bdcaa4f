/*
 * Flattens one extension-field value record and the related member's own columns into a single
 * object, so one row can carry both a field value, such as a date to remind about, and the member
 * it belongs to. Every property is a plain auto-property with no logic. Each unset DateTime reads
 * as DateTime.MinValue, never null, and each unset string reads as null.
 */
using System;

namespace Selvania.Model
{
    /// <summary>
    /// 日期提醒模型
    /// </summary>
    public class DateRemindModel
    {
        /// <summary>
        /// sv_relation_id identifies the value record; sv_field_id identifies the field whose
        /// sv_field_name, sv_field_type and sv_field_code are carried on the same object.
        /// </summary>
        public int sv_relation_id { get; set; }
        public int sv_field_id { get; set; }
        /// <summary>
        /// The related record's key can be held as either an int or a string; nothing in this type
        /// says which of the two is filled for a given row.
        /// </summary>
        public int sv_relation_int_id { get; set; }
        public string sv_relation_string_id { get; set; }
        /// <summary>
        /// Stored as text for every field type, including the date types listed on sv_field_type,
        /// so a reader must parse it before comparing or filtering by date.
        /// </summary>
        public string sv_field_value { get; set; }

        public DateTime sv_creation_date { get; set; }

        public string sv_created_by { get; set; }

        public DateTime sv_modification_date { get; set; }
        public string sv_modified_by { get; set; }
        public bool sv_is_active { get; set; }
        public string sv_remark { get; set; }

        public string sv_field_name { get; set; }

        /// <summary>
        /// 字段类型 会员扩展字段 会员扩展日期 会员卡扩展 会员卡扩展日期
        /// </summary>
        public string sv_field_type { get; set; }
        /// <summary>
        /// 扩展字段编码
        /// </summary>
        public string sv_field_code { get; set; }

        public string user_id { get; set; }

        public bool sv_enabled { get; set; }

        /// <summary>
        /// 排序
        /// </summary>
        public int sv_sort { get; set; }

        /// <summary>
        /// 是否需要提前提醒，如果是 则对日期加上对应的提前天数进行筛选
        /// </summary>
        public bool sv_is_remind_time { get; set; }

        #region 会员扩展属性
        /// <summary>
        /// 会员ID
        /// </summary>
        public string member_id { get; set; }
        //会员卡号

        public string sv_mr_cardno { get; set; }
        //手机号
        public string sv_mr_mobile { get; set; }
        //登录密码
        public string sv_mr_pwd { get; set; }
        //会员姓名
        public string sv_mr_name { get; set; }
        //电子邮件
        public string sv_mr_email { get; set; }
        //微信
        public string sv_mr_wechat { get; set; }
        //qq号
        public string sv_mr_qq { get; set; }
        //爱好
        public string sv_mr_favorite { get; set; }
        //昵称
        public string sv_mr_nick { get; set; }
        //地址
        public string sv_mr_address { get; set; }
        /// <summary>
        /// 开卡人员
        /// </summary>
        public string sv_mr_creator { get; set; }
        //会员等级
        public int memberlevel_id { get; set; }
        //备注
        public string sv_mr_remark { get; set; }
        //会员分组
        public int membergroup_id { get; set; }
        /// <summary>
        /// 纪念日
        /// </summary>
        public string sv_mr_anniversary { get; set; }
        /// <summary>
        /// 自定义域字段信息
        /// 
        /// </summary>
        public string sv_mr_extension { get; set; }
        /// <summary>
        /// 头像文件名称
        /// </summary>
        public string sv_mr_headimg { get; set; }
        /// <summary>
        /// 锁定会员等级
        /// </summary>
        public bool sv_mr_islocklevel { get; set; }
        /// <summary>
        /// 会员标签
        /// </summary>
        public string membertag { get; set; }
        /// <summary>
        /// Birthday, join date and deadline are non-nullable, so a missing date cannot be told
        /// apart from DateTime.MinValue.
        /// </summary>
        public DateTime sv_mr_birthday { get; set; }
        public DateTime sv_mr_adddate { get; set; }
        public DateTime sv_mr_deadline { get; set; }
        /// <summary>
        /// sv_mr_status is a plain int, and this type fixes no set of allowed values for it.
        /// </summary>
        public int sv_mr_status { get; set; }
        public string sv_mr_openid { get; set; }
        public string sv_mr_taobao { get; set; }
        public int sv_receipt_id { get; set; }
        /// <summary>
        ///是否已处理的会员 判断条件if(sv_isdelete==1)=>如果是加入已处理会员集合中，否则加入未处理会员集合中 
        /// <para>1 已处理 0 未处理</para>
        /// </summary>
        public bool sv_isdelete { get; set; }
        public int sv_shop_user_id { get; set; }
        /// <summary>
        /// 是否已经登记的会员 if(sv_registration==1)=>如果是加入已经登记会员集合中，否则加入未登记会员结合中 
        ///<para> 1 已经登记 0 未登记</para>    
        /// </summary>
        public int sv_registration { get; set; }
        public DateTime sv_last_sendsmsdate { get; set; }
        public DateTime sv_last_salesdate { get; set; }
        public string sv_recommended_peopleid { get; set; }
        public string sv_mr_platenumber { get; set; }
        public int memberlevegroup { get; set; }
        #endregion
    }
}
