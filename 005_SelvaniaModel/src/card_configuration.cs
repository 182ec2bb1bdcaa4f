//卡券商家配置函数
namespace Selvania.Model {
    /// <summary>
    /// Inherits Card_rulesModel and also has a rules property of that same type, so rule data can
    /// sit on the object itself or in rules.
    /// </summary>
    public class card_configuration : Card_rulesModel {
        public string user_id { get; set; }
        public int card_viewproject { get; set; }
        public string card_name { get; set; }
        public int card_live { get; set; }
        public string card_namecolor { get; set; }
        public string card_numcolor { get; set; }
        public string card_bgimg { get; set; }
        public string card_img { get; set; }
        /// <summary>
        /// card_rules is untyped and nothing in this class turns it into rules.
        /// </summary>
        public object card_rules { get; set; }
        //反序列号的值
        public Card_rulesModel rules { get; set; }
    }
}
