/*
 * Response with an id; result and error are untyped objects needing casts.
 */
namespace Selvania.Model
{
    public class EleMeResultModel
    {
        public string id { get; set; }
        public object result { get; set; }
        public object error { get; set; }
    }
}
