using System.Collections.Generic;

namespace Selvania.Model {
    /// <summary>
    /// 商家功能包模型
    /// </summary>
    public class sv_userfunctionpackage {
        /// <summary>
        /// 套餐标识
        /// </summary>
        public int package_id { get; set; }
        /// <summary>
        /// 套餐名称
        /// </summary>
        public string sv_ufp_name { get; set; }
        /// <summary>
        /// 套餐详情
        /// </summary>
        public object sv_ufp_functional { get; set; }
        /// <summary>
        /// 套餐详情
        /// </summary>
        public object sv_ufp_nonfunctional { get; set; }
        /// <summary>
        /// 套餐费用
        /// </summary>
        public decimal sv_ufp_price { get; set; }
        /// <summary>
        /// 套餐原费用
        /// </summary>
        public decimal sv_ufp_originalprice { get; set; }
        /// <summary>
        /// 套餐包含功能标识集合
        /// </summary>
        public object sv_ufp_userfunctions { get; set; }
        /// <summary>
        /// 套餐包含功能标识集合
        /// </summary>
        public object sv_ufp_nonuserfunctions { get; set; }
        /// <summary>
        /// 套餐状态
        /// </summary>
        public int sv_ufp_status { get; set; }
    }
    /// <summary>
    /// One page of packages. total is the full count across all pages, not list.Count.
    /// </summary>
    public class sv_userfunctionpackage_total {
        /// <summary>
        /// Packages on the current page only.
        /// </summary>
        public List<sv_userfunctionpackage> list { get; set; }
        /// <summary>
        /// Total package count used for paging.
        /// </summary>
        public int total { get; set; }
    }
}
