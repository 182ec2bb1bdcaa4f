/*
 * Holds a location as four separate strings, none checked or combined here.
 */
namespace Selvania.Model
{
    public class ProvinceCity
    {
        public string province { get; set; }

        public string city { get; set; }

        public string district { get; set; }

        public string address { get; set; }
    }
}
