/*
 * Holds one operation-log entry: who acted, what was done and when, scoped by user_id.
 * log_operateuid is nullable for entries without an operator id.
 */
using System;

namespace Selvania.Model
{
    public class Log_operateModel
    {
        public int log_operateid { get; set; }
        public int? log_operateuid { get; set; }
        public string log_operatename { get; set; }
        public string log_operatemok { get; set; }
        public string log_operatemdec { get; set; }
        public DateTime log_operatetime { get; set; }
        public string user_id { get; set; }
    }
}
