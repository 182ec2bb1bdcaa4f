/*
 * Holds an app, an action name and an ambanben_name, with a start and end time.
 */
using System;
namespace Selvania.Model {
    public class amfunactiontime {
        public string app { get; set; }
        public DateTime statetime { get; set; }
        public DateTime endtime { get; set; }
        public string ActionName { get; set; }
        public string ambanben_name { get; set; }
    }
}
