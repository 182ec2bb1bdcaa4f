using System;
using System.Collections.Generic;
using Selvania.IDAL;
using Selvania.Model;
using static Selvania.Common.Global;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using System.Runtime.CompilerServices;
using Microsoft.CSharp.RuntimeBinder;

namespace Selvania.DAL
{
    public partial class SupplierDAL : ISupplierDAL
    {
	#region 采购管理

        /// <summary>
        /// 四舍五入
        /// </summary>
        /// <param name="money"></param>
        /// <returns></returns>
        private decimal Round(decimal money)
        {
            // AwayFromZero sends midpoints outward: 2.345 becomes 2.35 and -2.345 becomes -2.35,
            // where the default banker's rounding would give 2.34.
            return Math.Round(money, 2, MidpointRounding.AwayFromZero);
        }

	#endregion

	#region 产品盘点

        #region 产品盘点单的拼接List
        private static StringBuilder GenerateCheckLogStringList(List<sv_cheprod> modelList)
        {
            StringBuilder baseSql = new StringBuilder();
            // A null or empty list yields an empty builder, never null.
            if (modelList != null && modelList.Count > 0)
            {
                foreach (sv_cheprod model in modelList)
                {
                    baseSql.Append(GenerateCheckLogString(model));
                }
            }
            return baseSql;
        }
        #endregion

	#endregion

        #region 关键字特殊处理
        private string ClearBr(string key)
        {
            // Doubling single quotes keeps the keyword from closing a quoted SQL literal, e.g.
            // O'Neil becomes O''Neil; line breaks and tabs are removed. Throws on a null key.
            key = key.Replace("\n", "").Replace(" ", " ").Replace("\t", "").Replace("\r", "").Replace("'", "''");

            return key;
        }
        #endregion
    }
}
