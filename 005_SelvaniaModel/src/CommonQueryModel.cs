using System;
using System.Collections.Generic;

namespace Selvania.Model
{
    /// <summary>
    /// 分页查询条件基类
    /// </summary>
    public class CommonQueryModel
    {
        /// <summary>
        /// 页码
        /// </summary>
        public int pageIndex { get; set; }

        /// <summary>
        /// 每页大小
        /// </summary>
        public int pageSize { get; set; }

        /// <summary>
        /// 查询条件
        /// </summary>
        public string seachStr { get; set; }

        /// <summary>
        /// 日期查询类型
        /// </summary>
        public EnumQueryDayTypeModel queryDayType { get; set; }

        /// <summary>
        /// 开始日期
        /// </summary>
        public DateTime beginDate { get; set; }

        /// <summary>
        /// 结束日期
        /// </summary>
        public DateTime endDate { get; set; }
    }

    /// <summary>
    /// 数据过滤模型类
    /// </summary>
    public class CommonDataFilterModel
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
