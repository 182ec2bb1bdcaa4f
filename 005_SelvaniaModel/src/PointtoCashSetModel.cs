/*
 * Plain holder with two flags, auto and whether, and the string nomber.
 */
namespace Selvania.Model
{
    public class PointtoCashSetModel
    {
        public bool auto { get; set; }
        public string nomber { get; set; }
        public bool whether { get; set; }
    }
}
