using System.Collections.Generic;

using Selvania.Common;
using Selvania.IDAL;
using Selvania.Model;
using Selvania.Utility;

namespace Selvania.BLL
{
    using Selvania.Common.Helper;
	using Selvania.Common.Date;
    using Selvania.IBLL;

    /// <summary>
    /// 礼品BLL
    /// </summary>
    public class GiftBLL : IGiftBLL
    {
        private readonly IGiftDAL dal;

        /// <summary>
        /// The data layer is supplied by the caller and is not checked for null here.
        /// </summary>
        public GiftBLL(IGiftDAL idal)
        {
            dal = idal;
        }


        /// <summary>
        /// 保存礼品信息
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public bool OperateGiftByModel(GiftModel model)
        {
            // Saving uses one call for both new and existing gifts, and the result is returned as
            // given.
            return dal.OperateGiftByModel(model);
        }

        /// <summary>
        /// 查询礼品信息
        /// </summary>
        /// <param name="giftid"></param>
        /// <returns></returns>
        public GiftModel GetGiftModelByGiftId(int giftid)
        {
            return dal.GetGiftModelByGiftId(giftid);
        }

        /// <summary>
        /// 删除礼品信息
        /// </summary>
        /// <param name="giftid"></param>
        /// <returns></returns>
        public bool DeleteGiftByGiftId(int giftid)
        {
            return dal.DeleteGiftByGiftId(giftid);
        }

        /// <summary>
        /// 验证礼品名称
        /// </summary>
        /// <param name="giftName"></param>
        /// <param name="userid"></param>
        /// <returns></returns>
        public bool ExistsByGiftName(string giftName, string userid)
        {
            // true means a gift with this name already exists for the user.
            return dal.ExistsByGiftName(giftName, userid);
        }

        /// <summary>
        /// 礼品列表数据集分页查询
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="seach"></param>
        /// <param name="where"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        public List<GiftModel> GetGiftPageList(string userid, string seach, string where, int pageIndex,
            int pageSize)
        {
            // The where text is handed to the data layer as it stands.
            return dal.GetGiftPageList(userid, seach, where, pageIndex, pageSize);
        }

        /// <summary>
        /// 获取总记录数
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="seach"></param>
        /// <returns></returns>
        public int GetGiftTotalByUserId(string userid, string seach)
        {
            // Pass the same seach as the page query so the total matches the list.
            return dal.GetGiftTotalByUserId(userid, seach);
        }

        /// <summary>
        /// 礼品编号查重
        /// </summary>
        /// <param name="giftNumber"></param>
        /// <param name="userid"></param>
        /// <param name="gift_id"></param>
        /// <returns></returns>
        public bool ExistsByGiftNumber(string giftNumber, string userid, int gift_id)
        {
            // gift_id is passed so the gift being edited can be left out when numbers are
            // compared.
            return dal.ExistsByGiftNumber(giftNumber, userid, gift_id);
        }
    }
}
