namespace Selvania.Model {
    /// <summary>
    /// 推荐人实体对象
    /// </summary>
    public class RecommendedPeopleModel {
        //推荐人ID
        public string a_sv_recommended_peopleid { get; set; }
        //当前推荐人的会员等级
        public int a_memberlevel_id { get; set; }
        //上级推荐人ID
        public string b_sv_recommended_peopleid { get; set; }
        //当前推荐人的会员等级
        public int b_memberlevel_id { get; set; }
        //上级上级推荐人ID
        public string c_sv_recommended_peopleid { get; set; }
        //当前推荐人上级的会员等级
        public int c_memberlevel_id { get; set; }
    }
}
