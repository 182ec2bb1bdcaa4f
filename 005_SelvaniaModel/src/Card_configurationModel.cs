using System;

namespace Selvania.Model
{
    /// <summary>
    /// Per-tenant card display settings for one member level.
    /// </summary>
    public class Card_configurationModel
    {
        /// <summary>
        /// Tenant id of the owning shop.
        /// </summary>
        public string user_id { get; set; }
        /// <summary>
        /// 会员等级名称
        /// </summary>
        public string card_name { get; set; }
        /// <summary>
        /// 会员级别
        /// </summary>
        public int card_live { get; set; }
        /// <summary>
        /// 会员卡上级别名称的样式
        /// </summary>
        public string card_namecolor { get; set; }
        /// <summary>
        /// 会员卡上卡号的颜色
        /// </summary>
        public string card_numcolor { get; set; }
        /// <summary>
        /// 会员里背景图片
        /// </summary>
        public string card_bgimg { get; set; }
        /// <summary>
        /// 会员卡底部图片地址
        /// </summary>
        public string card_img { get; set; }
        /// <summary>
        /// 会员卡页面展示文字
        /// </summary>
        public string card_rules { get; set; }
        /// <summary>
        /// 会员卡页面展示福利项目
        /// </summary>
        public Int32 card_viewproject { get; set; }
        /// <summary>
        /// Nested rules object. It is null unless it is set explicitly, so callers must check it
        /// before reading.
        /// </summary>
        public Card_rulesModel rules { get; set; }//会员卡规则


    }
}
