/*
 * Holds sv_distributor rows plus a total set separately, not computed from the list.
 */
using System.Collections.Generic;
namespace Selvania.Model
{
    public class sv_distributor_total
    {

        public List<sv_distributor> list { set; get; }

        public int total { get; set; }

    }
}
