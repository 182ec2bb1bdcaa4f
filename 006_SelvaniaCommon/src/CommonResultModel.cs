using System.Collections.Generic;

namespace Selvania.Common
{
    /// <summary>
    /// 分页结果
    /// </summary>
    public class CommonResultModel<T>
    {
        /// <summary>
        /// 总数
        /// </summary>
        public int Total { get; set; }

        /// <summary>
        /// 数据
        /// </summary>
        public List<T> DataList { get; set; }
    }
}
