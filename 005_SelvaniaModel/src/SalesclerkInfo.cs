/*
 * Pairs an operator id and name with permissions held as a Json.NET JObject.
 */
using Newtonsoft.Json.Linq;

namespace Selvania.Model
{
    public class SalesclerkInfo
    {
        public string SalesclerkId { get; set; }
        public string SalesclerkName { get; set; }
        public JObject Permission { get; set; }
    }
}
