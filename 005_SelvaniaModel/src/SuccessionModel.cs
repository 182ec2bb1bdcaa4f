/*
 * Records one shift handover: the operator, shift start and end, the handover time and the owning
 * user_id.
 */
using System;

namespace Selvania.Model
{
    public class SuccessionModel
    {
        public int succession_id { get; set; }
        public string order_operator { get; set; }
        public DateTime start_time { get; set; }
        public DateTime end_time { get; set; }
        public DateTime succession_time { get; set; }
        public string user_id { get; set; }
    }
}
