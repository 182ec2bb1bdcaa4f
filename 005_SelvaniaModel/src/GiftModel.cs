using System;

namespace Selvania.Model
{
    //礼品实体
    public class GiftModel
    {

        /// <summary>
        /// 礼品ID
        /// </summary>
        public int sv_gift_id { get; set; }

        /// <summary>
        /// 编码
        /// </summary>
        public string sv_giftnumber { get; set; }

        /// <summary>
        /// 名称
        /// </summary>
        public string sv_giftname { get; set; }




        /// <summary>
        /// 积分
        /// </summary>
        public int sv_giftintegral { get; set; }

        /// <summary>
        /// 已兑数量
        /// </summary>
        public int sv_giftalready { get; set; }

        /// <summary>
        /// 库存数量
        /// </summary>
        public int sv_giftquantity { get; set; }

        /// <summary>
        /// 制作有效期
        /// </summary>
        public DateTime sv_creationdate { get; set; }

        /// <summary>
        /// 商户id
        /// </summary>
        public string user_id { get; set; }

        /// <summary>
        /// 结束时间
        /// </summary>
        public DateTime sv_modifieddate { get; set; }

        /// <summary>
        /// 图片
        /// </summary>
        public string sv_giftpicture { get; set; }

        /// <summary>
        /// 单位
        /// </summary>
        public string sv_gift_unit { get; set; }

        /// <summary>
        /// 删除状态，0不是 1删除
        /// </summary>
        public int sv_isdelete { get; set; }
    }

   
}
