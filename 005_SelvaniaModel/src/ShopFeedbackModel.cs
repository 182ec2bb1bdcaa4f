/*
 * Extends ShopUserModel with one feedback entry; its own sv_shop_user_id hides the inherited one,
 * so code holding the object as ShopUserModel reads a separate property.
 */
using System;

namespace Selvania.Model
{
    /// <summary>
    /// 意见反馈模型
    /// </summary>
    public class ShopFeedbackModel : ShopUserModel
    {
        public int sv_feedback_id { get; set; }
        public string sv_feedback_content { get; set; }
        public DateTime sv_creationdate { get; set; }
        public string sv_picture { get; set; }
        public int sv_shop_user_id { get; set; }
        /// <summary>
        /// 反馈类型：1-投诉 2-商品 3-员工 4-表扬
        /// </summary>
        public string sv_feedback_type { get; set; }
    }
}
