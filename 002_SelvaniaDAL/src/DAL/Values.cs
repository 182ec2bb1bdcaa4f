/*
 * Paged result that pairs a total count with one page's items.
 */
namespace DAL
{
    /// <summary>
    /// 分页结果：总数与当前页列表
    /// </summary>
    public class Values
    {
        public int total { get; set; }
        public object list { get; set; }
    }
}
