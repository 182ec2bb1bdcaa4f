/*
 * Holds distributor level records of id, name and sort key, plus a wrapper that carries a list of
 * them with a count.
 */
using System.Collections.Generic;
namespace Selvania.Model
{
    public class sv_distributorlevel
    {

        ///<summary>
        ///经销商类型ID
        ///</summary> 
        public int distributorlevel_id { get; set; }

        ///<summary>
        ///经销商类型名称
        ///</summary> 
        public string sv_dl_name { get; set; }

        ///<summary>
        ///排序
        ///</summary> 
        public int sv_dl_sort { get; set; }

    }

    public class sv_distributorlevel_total
    {

        public List<sv_distributorlevel> list { set; get; }

        /// <summary>
        /// Set independently, so nothing ties it to list.Count.
        /// </summary>
        public int total { get; set; }

    }
}
