using System;

namespace Selvania.Model
{
    /// <summary>
    /// 赠送短信记录表的实体
    /// </summary>
    public class GiftsmsRecordModel
    {
        /// <summary>
        /// 记录id
        /// </summary>
        public int sv_record_id { get; set; }

        /// <summary>
        /// 用户ID
        /// </summary>
        public string user_id { get; set; }

        /// <summary>
        /// 赠送数量==&gt;人数
        /// </summary>
        public int sv_gift_num { get; set; }

        /// <summary>
        /// 创建人
        /// </summary>
        public int sv_created_by { get; set; }

        /// <summary>
        /// 创建日期  CreationDate
        /// </summary>
        public DateTime sv_creation_date { get; set; }

        /// <summary>
        /// 最后修改日期  LastModifiedDate
        /// </summary>
        public DateTime? sv_modification_date { get; set; }

        /// <summary>
        /// 备注  Remarks
        /// </summary>
        public string sv_remarks { get; set; }

        /// <summary>
        /// 是否有效  是否启用
        /// </summary>
        public bool sv_is_active { get; set; }

        /// <summary>
        /// 赠送前原始短信数量
        /// </summary>
        public int sv_original_sms_num { get; set; }

        /// <summary>
        /// 赠送后短信数量
        /// </summary>
        public int sv_after_giving { get; set; }

        /// <summary>
        /// 赠送短信类型 小类 （56种）
        /// </summary>
        public int sv_gift_sms_type { get; set; }

        /// <summary>
        /// 状态: 0  用户自己（门店人员）二维码赠送  1 未领取  2 有人领取 3 赠送失败（定时赠送系统异常 否则自己人不可能出现这种情况）
        /// </summary>
        public int sv_gift_sms_state { get; set; }

        /// <summary>
        /// 短信活动退款政策
        /// </summary>
        public string sv_sms_return_policy { get; set; }
        /// <summary>
        /// 修改人
        /// </summary>
        public int sv_modified_by { get; set; }

        /// <summary>
        /// A display name only. sv_created_by and sv_modified_by stay int ids.
        /// </summary>
        public string sv_us_name { get; set; }
    }
}
