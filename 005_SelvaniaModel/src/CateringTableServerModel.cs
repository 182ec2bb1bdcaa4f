/*
 * Data holder for a named table service charge with type, price and optional unit.
 */
namespace Selvania.Model
{
    public class CateringTableServerModel
    {
        public string name { get; set; }
        public int type { get; set; }
        public decimal price { get; set; }
        public double? unit { get; set; }
    }
}
