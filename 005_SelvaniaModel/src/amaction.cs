/*
 * Holds an id, an action name, two double money values and a view string.
 */
namespace Selvania.Model {
    public class amaction {
        public int id { get; set; }
        public string actionname { get; set; }
        public double actionmoneny { get; set; }
        public double actionmonenyprotype { get; set; }
        public string actionview { get; set; }
    }
}
