using System.Collections.Generic;

namespace Selvania.Model
{
    /// <summary>
    /// Base class of sv_productcategory, so a category row also carries the subcategory id, name
    /// and parent fields.
    /// </summary>
    public class sv_productsubcategory
    {

        /// <summary>
        /// 商品二级分类id
        /// </summary>
        public int productsubcategory_id { set; get; }

        /// <summary>
        /// 商品二级分类名称
        /// </summary>
        public string sv_psc_name { set; get; }

        /// <summary>
        /// 二级分类所属的一级分类
        /// </summary>
        public int sv_psc_parentid { get; set; }

       
    }

    /// <summary>
    /// Paged result: total is the full count, independent of the page held in list.
    /// </summary>
    public class sv_productsubcategory_total
    {
        /// <summary>
        /// 商品二级分类列表
        /// </summary>
        public List<sv_productsubcategory> list { get; set; }

        /// <summary>
        /// 总数量
        /// </summary>
        public int total { get; set; }
    }
}
