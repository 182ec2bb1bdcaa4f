using Selvania.IDAL;
using Selvania.Model;
using System.Collections.Generic;

namespace Selvania.DAL
{
	/// <summary>
	/// 产品属性
	/// </summary>
	public class ProductCustomPropertiesDAL : IProductCustomPropertiesDAL
	{
		#region IProductCustomPropertiesDAL 成员

        /// <summary>
        /// 产品属性列表
        /// </summary>
        /// <param name="user_id"></param>
        /// <param name="isSearchEnabled"></param>
        /// <returns></returns>
        public List<ProductAttributeConfigModel> GetProductAttributeConfiglist(string user_id, bool isSearchEnabled)
		{
            // Returns null, not an empty list, for every user and search flag.
            return null;
		}

        /// <summary>
        /// 判断属性配置名称是否可用
        /// </summary>
        /// <param name="user_id"></param>
        /// <param name="configname"></param>
        /// <returns>true：可用；false：重复</returns>
        public bool GetConfigNameIsRepeat(string user_id, string configname)
		{
            // Per the summary true means the name is free, so this constant false reports every
            // name as already taken.
            return false;
		}

        /// <summary>
        /// 根据Configiidid获取相关属性配置实体
        /// </summary>
        /// <param name="configIid"></param>
        /// <param name="user_id"></param>
        /// <returns></returns>
        public ProductAttributeConfigModel GetConfigInfo(int configIid, string user_id)
		{
            // Null for every id, so callers see every configuration as not found.
            return null;
		}

        /// <summary>
        /// 添加产品属性
        /// </summary>
        /// <param name="Configinfo"></param>
        /// <returns></returns>
        public bool AddProductAttributeConfiginfo(ProductAttributeConfigModel Configinfo)
        {

            // Nothing is saved; false always signals failure.
            return false;

        }

        /// <summary>
        /// 启用/停用属性配置
        /// </summary>
        /// <param name="Configinfo"></param>
        /// <returns></returns>
        public bool SwitchOperation(ProductAttributeConfigModel Configinfo)
		{
            // Enabled state never changes; false is always returned.
            return false;
		}

        /// <summary>
        /// 修改产品属性
        /// </summary>
        /// <param name="Configinfo"></param>
        /// <returns></returns>
        public bool UpdateProductAttributeConfiginfo(ProductAttributeConfigModel Configinfo)
		{
            // No update happens and false is always returned.
            return false;
		}
        /// <summary>
        /// 删除产品属性
        /// </summary>
        /// <param name="configid"></param>
        /// <param name="user_id"></param>
        /// <param name="Operation"></param>
        /// <returns></returns>
        public int DeleteProductAttributeConfiginfo(int configid, string user_id, string Operation)
		{
            // Always -1 regardless of id, user or operation, so callers that compare the count
            // against zero see no row removed.
            return -1;
		}

        /// <summary>
        /// 添加产品属性细节
        /// </summary>
        /// <param name="Detailinfo"></param>
        /// <returns></returns>
        public bool AddProductAttributeDetailinfo(ProductAttributeDetailModel Detailinfo)
		{
            // Detail is never stored; always false.
            return false;
		}

        /// <summary>
        /// 修改产品属性细节
        /// </summary>
        /// <param name="Detailinfo"></param>
        /// <returns></returns>
        public bool UpdateProductAttributeDetailinfo(ProductAttributeDetailModel Detailinfo)
		{
            // Detail is never changed; always false.
            return false;
		}

        /// <summary>
        /// 删除属性细节
        /// </summary>
        /// <param name="configid"></param>
        /// <param name="detailid"></param>
        /// <param name="operation"></param>
        /// <returns></returns>
        public bool DeleteProductAttributeDetailinfo(int configid, int detailid, string operation)
		{
            // Nothing is deleted for any config or detail id; always false.
            return false;
		}
        /// <summary>
        /// 根据configid 获取属性列表
        /// </summary>
        /// <param name="configid"></param>
        /// <returns></returns>
        public List<ProductAttributeDetailModel> GetProductAttributeDetaillist(int configid)
		{
            // Null for every configid, not an empty list.
            return null;
		}

        /// <summary>
        /// 根据Id获取ProductExtendmodel产品扩展字段
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public order_product_extend GetProductTraceDataById(long id)
        {
            // Null for every id, so no extend record is ever found.
            return null;
            
        }


        /// <summary>
        /// 根据orderId获取shv_orderProduct产品字段 
        /// </summary>
        /// <param name="order_id"></param>
        /// <returns></returns>
        public List<order_product_extend> GetProductTraceDataByOrderId(string order_id)
        {
        // Null for every order id; callers must check for null before iterating.
        return null;
        }
        /// <summary>
        /// 更新产品物流信息
        /// </summary>
        /// <param name="traceNoData"></param>
        /// <param name="order_product_id"></param>
        /// <param name="user_id"></param>
        /// <returns></returns>
        public bool UpOrderProductTraceStatus(TraceNoDataMsgResponse traceNoData, long order_product_id,string user_id)
		{
            // Trace status is never written; always false.
            return false;
		}
        #endregion
    }
}
