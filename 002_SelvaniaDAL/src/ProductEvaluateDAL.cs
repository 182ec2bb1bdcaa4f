using Selvania.Common;
using Selvania.IDAL;
using Selvania.Model;
using Selvania.Model.Map;
using SQLiteHelp;
using System.Collections.Generic;
using System.Data.SQLite;

namespace Selvania.DAL
{
	/// <summary>
	/// 产品评价
	/// </summary>
	public class ProductEvaluateDAL : IProductEvaluateDAL
	{
		#region IProductEvaluateDAL 成员

		/// <summary>
		/// 添加产品评价
		/// </summary>
		/// <param name="model"></param>
		/// <param name="orderProductId"></param>
		/// <returns></returns>
		public bool AddProductEvaluateByModel(ProductEvaluateModel model, int orderProductId)
		{
            // Placeholder: nothing is stored and false is always returned, so callers must treat
            // failure as the normal result.
            return false;
		}

		/// <summary>
		/// 产品评论列表
		/// </summary>
		/// <param name="productId"></param>
		/// <param name="pageIndex"></param>
		/// <param name="pageSize"></param>
		/// <param name="seach"></param>
		/// <returns></returns>
		public List<ProductEvaluateModel> GetProductEvaluateList(int productId, int pageIndex, int pageSize, string seach)
		{
            // Returns null rather than an empty list; callers that enumerate must check for null
            // first.
            return null;
		}

		/// <summary>
		/// 根据产品评价id【逻辑删除】
		/// </summary>
		/// <param name="evaId"></param>
		/// <returns></returns>
		public bool DeleteProductEvaluateByEevaId(int evaId)
		{
            return false;
		}

		/// <summary>
		/// 统计对应产品的评价
		/// </summary>
		/// <param name="productId"></param>
		/// <returns></returns>
		public int ProductEvaluateTotal(int productId)
		{
            // Always zero, whatever the product id.
            return 0;
		}

		#endregion
	}
}
