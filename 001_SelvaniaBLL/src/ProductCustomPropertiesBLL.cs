/*
 * Passes calls for product attribute configuration, attribute values and order-product shipment
 * tracking straight to one data layer. Attribute configs are read and written per store user, and
 * their detail values are addressed by config id. Tracking is read per product or per order, and
 * the trace status is written back. No method checks or alters its input or result.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using Selvania.DAL;
using Selvania.IDAL;
using Selvania.Model;
using Selvania.Utility;
using Selvania.Common;

namespace Selvania.BLL
{
    using Selvania.Common.Helper;
    using Selvania.IBLL;

    public class ProductCustomPropertiesBLL : IProductCustomPropertiesBLL
    {
        /// <summary>
        /// The data layer is created with the instance rather than injected, so each instance has
        /// its own.
        /// </summary>
        readonly IProductCustomPropertiesDAL pcpdal = new ProductCustomPropertiesDAL();



        #region 产品属性配置

        /// <summary>
        /// isSearchEnabled defaults to false and is passed on unchanged.
        /// </summary>
        public List<ProductAttributeConfigModel> GetProductAttributeConfiglist(string user_id, bool isSearchEnabled = false)
        {
            return pcpdal.GetProductAttributeConfiglist(user_id, isSearchEnabled);
        }

        public ProductAttributeConfigModel GetConfigInfo(int configIid, string user_id)
        {
            return pcpdal.GetConfigInfo(configIid, user_id);
        }

        /// <summary>
        /// Returns the data layer's answer on whether this store user already has a config with
        /// that name.
        /// </summary>
        public bool GetConfigNameIsRepeat(string user_id, string configname)
        {
            return pcpdal.GetConfigNameIsRepeat(user_id, configname);
        }

        public bool AddProductAttributeConfiginfo(ProductAttributeConfigModel Configinfo)
        {
            return pcpdal.AddProductAttributeConfiginfo(Configinfo);
        }
        public bool SwitchOperation(ProductAttributeConfigModel Configinfo)
        {
            return pcpdal.SwitchOperation(Configinfo);
        }

        public bool UpdateProductAttributeConfiginfo(ProductAttributeConfigModel Configinfo)
        {
            return pcpdal.UpdateProductAttributeConfiginfo(Configinfo);
        }

        /// <summary>
        /// Returns the data layer's int unchanged, not a bool like the other writes here.
        /// </summary>
        public int DeleteProductAttributeConfiginfo(int configid, string user_id, string Operation)
        {
            return pcpdal.DeleteProductAttributeConfiginfo(configid, user_id, Operation);
        }
        #endregion

        #region 产品属性值配置

        public bool AddProductAttributeDetailinfo(ProductAttributeDetailModel Detailinfo)
        {
            return pcpdal.AddProductAttributeDetailinfo(Detailinfo);
        }

        public bool UpdateProductAttributeDetailinfo(ProductAttributeDetailModel Detailinfo)
        {
            return pcpdal.UpdateProductAttributeDetailinfo(Detailinfo);

        }

        /// <summary>
        /// A value is addressed by both its config id and its own detail id.
        /// </summary>
        public bool DeleteProductAttributeDetailinfo(int configid, int detailid, string Operation)
        {
            return pcpdal.DeleteProductAttributeDetailinfo(configid, detailid, Operation);
        }

        public List<ProductAttributeDetailModel> GetProductAttributeDetaillist(int configid)
        {
            return pcpdal.GetProductAttributeDetaillist(configid);
        }
        #endregion

        #region 订单物流跟踪
        /// <summary>
        /// Returns trace data for one order product, looked up by its id.
        /// </summary>
        public order_product_extend GetProductTraceDataById(long product_id)
        {
            return pcpdal.GetProductTraceDataById(product_id);
        }

        /// <summary>
        /// Returns trace data for all products of one order.
        /// </summary>
        public List<order_product_extend> GetProductTraceDataByOrderId(string order_id)
        {
            return pcpdal.GetProductTraceDataByOrderId(order_id);
        }

        /// <summary>
        /// 更改订单产品货运的物流追踪状态
        /// </summary>
        /// <param name="traceNoData"></param>
        /// <param name="order_product_id"></param>
        /// <param name="user_id"></param>
        /// <returns></returns>
        public bool UpOrderProductTraceStatus(Model.TraceNoDataMsgResponse traceNoData, long order_product_id, string user_id)
        {
            // The tracking response is passed on as given, and no status is worked out here.
            return pcpdal.UpOrderProductTraceStatus(traceNoData, order_product_id, user_id);
        }

        #endregion
    }
}
