/*
 * Holds fifteen decimal properties and nothing else. It computes no totals, so any relation among
 * the values is kept by whichever code fills them, and unset values read as 0.
 */
namespace Selvania.Model
{
   public class e_categoretool
    {
        public decimal jitian { get; set; }
        public decimal jinye { get; set; }
        public decimal jinian { get; set; }
        public decimal yye { get; set; }
        public decimal eye { get; set; }
        public decimal sanye { get; set; }
        public decimal siye { get; set; }
        public decimal wuye { get; set; }
        public decimal luye { get; set; }
        public decimal qiye { get; set; }
        public decimal baye { get; set; }
        public decimal jiuye { get; set; }
        public decimal shiye { get; set; }
        public decimal xixye { get; set; }
        public decimal xeye { get; set; }
    }
}
