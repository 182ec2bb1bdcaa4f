/*
 * One name/value string pair from an ele.me order's attributes.
 */
namespace Selvania.Model
{
    /// <summary>
    /// 饿了么order的attributes实体
    /// </summary>
    public class EleMeAttributesModel
    {
        public string name { get; set; }
        public string value { get; set; }
    }
}
