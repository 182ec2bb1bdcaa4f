using System.Collections.Generic;

namespace Selvania.Model
{
    //商品分类
    public class sv_productcategory : sv_productsubcategory
    {
        /// <summary>
        /// 商品类型id
        /// </summary>
        public int productcategory_id { set; get; }

        /// <summary>
        /// 商品类型名称
        /// </summary>
        public string sv_pc_name { set; get; }

        /// <summary>
        /// 商品类型id
        /// </summary>
        public int producttype_id { set; get; }

        /// <summary>
        /// 商品分类id
        /// </summary>
        public string user_id { set; get; }



        /// <summary>
        /// 商品类型名称
        /// </summary>
        public string sv_pt_name { set; get; }

        /// <summary>
        /// 商品分类里面附带子分类的属性
        /// </summary>
        public dynamic subcategory { get; set; }
        //根据排序字段进行升序和降序
        public int sv_sort { set; get; }
        // 分类是否在前端下单页面开启
        public bool sv_enabled { set; get; }
    }

    /// <summary>
    /// Paged result: list holds one page, and total is the full count across all pages, not
    /// list.Count.
    /// </summary>
    public class sv_productcategory_total
    {
        /// <summary>
        /// 会员列表
        /// </summary>
        public List<sv_productcategory> list { get; set; }

        /// <summary>
        /// 总数量
        /// </summary>
        public int total { get; set; }
    } 
    
}
