using System.Collections.Generic;
using Selvania.Model;
using Selvania.IBLL;
using Selvania.IDAL;

namespace Selvania.BLL
{
    /// <summary>
    /// 计费 办理、包房 BLL
    /// </summary>
    public class CateringChargingBLL : ICateringChargingBLL
    {
        /// <summary>
        /// Injected through the constructor. Unlike the address and cart classes, these methods add
        /// no checks of their own.
        /// </summary>
        private ICateringChargingDAL _iCateringChargingDAL;
        public CateringChargingBLL(ICateringChargingDAL iCateringChargingDAL)
        {
            _iCateringChargingDAL = iCateringChargingDAL;
        }

        /// <summary>
        /// 添加或修改计费，办理 包房
        /// </summary>
        /// <param name="model">计费实体</param>
        public bool OperateCateringCharging(CateringChargingModel model)
        {
            return _iCateringChargingDAL.OperateCateringCharging(model);
        }

        /// <summary>
        /// 删除计费 办理 包房
        /// </summary>
        /// <param name="chargingId"></param>
        /// <param name="userId"></param>
        public bool DeleteCateringCharging(int chargingId, string userId, int modified_by)
        {
            // modified_by records who made the deletion. The scope of userId is decided in the
            // data layer.
            return _iCateringChargingDAL.DeleteCateringCharging(chargingId, userId, modified_by);
        }

        /// <summary>
        /// 根据记录标识获取计费，办理 包房
        /// </summary>
        /// <param name="chargingId"></param>
        /// <param name="userId"></param>
        public CateringChargingModel GetCateringChargingModelById(int chargingId, string userId)
        {
            return _iCateringChargingDAL.GetCateringChargingModelById(chargingId, userId);
        }

        /// <summary>
        ///  获取计费 办理 包房总数
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="queryType"></param>
        /// <returns></returns>
        public int GetCateringChargingTotal(string userId, string seachStr, EnumChargingAddType queryType = EnumChargingAddType.全部)
        {
            // The default queryType, 全部, counts all kinds. Pass the same type and search string as
            // the page query so the totals match.
            return _iCateringChargingDAL.GetCateringChargingTotal(userId, seachStr, queryType);
        }

        /// <summary>
        /// 分页查询的计费 办理 包房列表( 可查询计费、办理、包房(queryType))
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="queryType">查询类型，计费、办理、包房</param>
        /// <returns></returns>
        public List<CateringChargingModel> GetCateringChargingPageListByUserId(string userId, int pageIndex, int pageSize, string seachStr, EnumChargingAddType queryType = EnumChargingAddType.全部)
        {
            // The paging arguments go through unchecked, so their base and valid range follow the
            // data layer.
            return _iCateringChargingDAL.GetCateringChargingPageListByUserId(userId, pageIndex, pageSize, seachStr, queryType);
        }

        /// <summary>
        /// 根据名称判断计费是否已存在
        /// </summary>
        /// <param name="chargingId"></param>
        /// <param name="userId"></param>
        /// <param name="name"></param>
        public bool ExistsCateringChargingByName(int chargingId, string userId, string name)
        {
            // chargingId is passed along with the name, presumably so an edit can skip its own
            // record. Confirm this in the data layer before relying on it.
            return _iCateringChargingDAL.ExistsCateringChargingByName(chargingId, userId, name);
        }    

    }
}
