/*
 * Holds a page count and products grouped into inner lists. The constructor starts list empty so
 * callers can add groups without a null check.
 */
using System.Collections.Generic;

namespace Selvania.Model
{
   public class sv_product_list_count
    {
       public sv_product_list_count()
       {
           list = new List<List<sv_product_Cashier>>();
       }
        /// <summary>
        /// 分类列表页
        /// </summary>
        public int pagecount { get; set; }
        /// <summary>
        /// 产品总数
        /// </summary>
        public List<List<sv_product_Cashier>> list { get; set; }
    }
}
