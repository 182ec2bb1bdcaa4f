/*
 * Holds sv_distributororder rows and a total not derived from the list.
 */
using System.Collections.Generic;
namespace Selvania.Model
{
    public class sv_distributororder_total
    {

        public List<sv_distributororder> list { set; get; }

        public int total { get; set; }

    }
}
