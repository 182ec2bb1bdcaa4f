/*
 * Holds two path strings: a web path and an image upload folder.
 */
namespace Selvania.Model
{
    public class LanralorConfig
    {
        public string WebPath { get; set; }
        public string ImageUploadFolder { get; set; }
    }
}
