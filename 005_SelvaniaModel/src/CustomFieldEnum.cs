/*
 * Tags a custom field as a member field (0) or a product field (1).
 */
using Newtonsoft.Json;

namespace Selvania.Model
{
    public enum CustomFieldEnum
    {
        member=0,
        product=1
    }
}
