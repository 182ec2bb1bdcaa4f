/*
 * Implements IAlipayApplicationDAL without reading or writing any data: each member ignores its
 * arguments and returns a fixed false, null or zero.
 */
using System.Collections.Generic;
using Selvania.IDAL;
using Selvania.Model;
using Selvania.Common;
using Dal;

namespace Selvania.DAL
{
    public class AlipayApplicationDAL : IAlipayApplicationDAL
    {
        #region IAlipayApplicationDAL 成员

        public bool AddAlipayApplicationInfo(AlipayApplicationModel model)
        {
            // Reports failure for every model, so callers always take their not-added path.
            return false;
        }

        public AlipayApplicationModel GetAlipayApplicationInfoByUserId(string userId, int alipayId)
        {
            // Callers must handle a null model, since no record is ever returned.
            return null;
        }

        public int GetAlipayApplicationCount(string userId, int state = 0, int applyType = 0)
        {
            return 0;
        }

        public int GetAlipayApplicationCount(string userId, int applyType = 0)
        {
            return 0;
        }

        /// <summary>
        /// Yields null rather than an empty list, so iterating the result without a null check
        /// throws.
        /// </summary>
        public List<AlipayApplicationModel> GetAlipayApplicationList(string userId, int applyType = 0)
        {
            return null;
        }

        #endregion
    }
}
