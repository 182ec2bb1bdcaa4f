/*
 * Pairs one page of results with a total count, for products in sv_product_total and for rows of
 * any shape in Common_Result_PageList.
 */
using System.Collections.Generic;
using Selvania.Model;
namespace Selvania.Model
{
    public class sv_product_total
    {
        /// <summary>
        /// 商品列表
        /// </summary>
        public List<sv_product> list { get; set; }

        /// <summary>
        /// 总数量
        /// </summary>
        public int total { get; set; }
    }
}
namespace Selvania.Model
{
    public class Common_Result_PageList
    {
        public List<dynamic> list { get; set; }

        public int total { get; set; }
    }
}
