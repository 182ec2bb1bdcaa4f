/*
 * Holds a tab number, a name and a clord string.
 */
namespace Selvania.Model {
    public class sv_tagadd {
        public int tab { get; set; }
        public string name { get; set; }
        public string clord { get; set; }
    }
}
