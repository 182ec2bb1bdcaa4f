/*
 * Batch of members to import for one user under a shared group and level id; membersnumber is set
 * separately from the members list.
 */
using System.Collections.Generic;

namespace Selvania.Model.会员
{
    public  class MemberImportDataModel
    {
        public string user_id { get; set; }
        public int membersnumber { get; set; }
        public int membergroup_id { get; set; }
        public int memberlevel_id  { get; set; }
        public List<MemberImportEntitycs> members { get; set; }
    }
}
