using System;
using System.Collections.Generic;

namespace Selvania.Model
{
    /// <summary>
    /// 数据过滤模型类
    /// </summary>
    public class CommonQueryModel
    {
        /// <summary>
        /// 页码
        /// </summary>
        public int PageIndex { get; set; }

        /// <summary>
        /// 每页大小
        /// </summary>
        public int PageSize { get; set; }

        /// <summary>
        /// 查询条件
        /// </summary>
        public List<FilterModel> FiltersList { get; set; }

        /// <summary>
        /// 排序字段
        /// </summary>
        public String OrderFieldName { get; set; }

        /// <summary>
        /// 排序方式
        /// </summary>
        public OrderModeModel OrderMode { get; set; }
    }

    /// <summary>
    /// 过滤信息
    /// </summary>
    public class FilterModel
    {
        /// <summary>
        /// 查询字段
        /// </summary>
        public string FilterName { get; set; }

        /// <summary>
        /// 查询方式
        /// </summary>
        public string FilterOperater { get; set; }

        /// <summary>
        /// 查询值
        /// </summary>
        public string FilterValue { get; set; }

        /// <summary>
        /// 查询类型
        /// </summary>
        public QueryTypeModel QueryType { get; set; }

    }

}
