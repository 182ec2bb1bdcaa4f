using System.Collections.Generic;

namespace Selvania.Model {
    /// <summary>
    /// 商家功能包模型
    /// </summary>
    public class sv_userfunction_total {
        //功能包
        public List<sv_userfunction> list { get; set; }
        //总条目
        public int total { get; set; }
    }
}
