/*
 * RapidSetProcutModel groups a user_id, a printer ID, an operate type and a list of categories;
 * each RapidSetProcutCategoryModel entry carries its own user_id and sv_printer_id.
 */
using System.Collections.Generic;

namespace Selvania.Model
{
    public class RapidSetProcutModel
    {
        public string user_id { get; set; }
        public int sv_printer_id { get; set; }
        public List<RapidSetProcutCategoryModel> ProcutCategoryList { get; set; }
        public EnumRapidSetProcutOperateType OperateType { get; set; }
    }

    public  class RapidSetProcutCategoryModel
    { 
        public int ProcutCategoryId { get; set; }

        public string user_id { get; set; }
        public int sv_printer_id { get; set; }
    }
}
