/*
 * Describes an operator group with its id, name, description, privilege value and app config, plus
 * a list of commission entries.
 */
using System.Collections.Generic;

namespace Selvania.Model
{
    public class GroupingModel
    {
        public int sp_grouping_id { get; set; }
        public string sp_grouping_name { get; set; }
        public string sp_grouping_dec { get; set; }
        /// <summary>
        /// Typed object, so callers must cast or convert it.
        /// </summary>
        public object sp_grouping_privilege { get; set; }
        public string user_id { get; set; }
        public string sv_configtype { get; set; }
        /// <summary>
        /// Null until assigned, not empty.
        /// </summary>
        public List<sv_CommissionModel> listCommission { get; set; }
        public string sv_app_config { get; set; }
    }
}
