/*
 * Declares attribute config and detail maintenance. Configs are scoped by user id and details are
 * read and deleted through a config id. Trace data for order products is also read and updated
 * here; only signatures are given.
 */
using System;
using System.Collections.Generic;
using Selvania.Model;

namespace Selvania.IDAL
{
    /// <summary>
    /// 产品属性
    /// </summary>
    public interface IProductCustomPropertiesDAL
    {
        bool AddProductAttributeConfiginfo(ProductAttributeConfigModel Configinfo);
        bool AddProductAttributeDetailinfo(ProductAttributeDetailModel Detailinfo);
        /// <summary>
        /// Unlike the other writes, this delete returns an int rather than a bool. Both deletes
        /// take an operation string alongside the ids.
        /// </summary>
        int DeleteProductAttributeConfiginfo(int configid, string user_id, string Operation);
        bool DeleteProductAttributeDetailinfo(int configid, int detailid, string operation);
        ProductAttributeConfigModel GetConfigInfo(int configIid, string user_id);
        bool GetConfigNameIsRepeat(string user_id, string configname);
        List<ProductAttributeConfigModel> GetProductAttributeConfiglist(string user_id, bool isSearchEnabled);
        List<ProductAttributeDetailModel> GetProductAttributeDetaillist(int configid);
        /// <summary>
        /// Trace data is read either by a single long id or, as a list, by a string order id.
        /// </summary>
        order_product_extend GetProductTraceDataById(long id);
        List<order_product_extend> GetProductTraceDataByOrderId(string order_id);
        bool SwitchOperation(ProductAttributeConfigModel Configinfo);
        bool UpOrderProductTraceStatus(TraceNoDataMsgResponse traceNoData, long order_product_id, string user_id);
        bool UpdateProductAttributeConfiginfo(ProductAttributeConfigModel Configinfo);
        bool UpdateProductAttributeDetailinfo(ProductAttributeDetailModel Detailinfo);
    }
}
