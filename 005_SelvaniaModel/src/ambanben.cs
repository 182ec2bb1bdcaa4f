/*
 * Pairs an action name with a day count and a status.
 */
namespace Selvania.Model {
    public class ambanben {
        public string actionname { get; set; }
        public int days { get; set; }
        public int status { get; set; }
    }
}
