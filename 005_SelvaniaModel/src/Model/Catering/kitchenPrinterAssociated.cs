/*
 * Row linking a kitchen printer id to a product category id, with a soft-delete flag, modifier and
 * add date.
 */
using System;

namespace Model.Catering
{
    public class kitchenPrinterAssociated
    {
        public DateTime add_date { get; set; }

        public Int32 since_growth_id { get; set; }

        public bool is_delete { get; set; }
        public string modifier { get; set; }
        public string user_id { get; set; }

        public int sv_printer_id { get; set; }

        public string procut_category_id { get; set; }  
    }

}
