/*
 * Request metadata: app_key and timestamp, both carried as strings.
 */
namespace Selvania.Model
{
    public class EleMeRequestMetasModel
    {
        public string app_key { get; set; }
        public string timestamp { get; set; }
    }
}
