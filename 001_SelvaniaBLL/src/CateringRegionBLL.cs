/*
 * Manages dining regions by forwarding calls to an ICateringRegionDAL injected through the
 * constructor. The methods create or update, delete, fetch by id, count, page, check for duplicate
 * names, and check whether a region may be deleted. No logic runs here, so callers who want safe
 * deletes should call VerificationCateringRegion before DeleteCateringRegion. The parameter order
 * differs from the other catering BLLs, with seachStr or name coming before userId.
 */
using Selvania.IBLL;
using Selvania.IDAL;
using Selvania.Model;
using System.Collections.Generic;

namespace Selvania.BLL
{
    /// <summary>
    /// 区域接口实现类
    /// </summary>
    public class CateringRegionBLL : ICateringRegionBLL
    {
        /// <summary>
        /// Assigned once by the constructor and read by every method.
        /// </summary>
        private ICateringRegionDAL _iCateringRegionDAL;
        /// <summary>
        /// The DAL is injected, so tests or other callers can supply their own implementation.
        /// </summary>
        public CateringRegionBLL(ICateringRegionDAL iCateringRegionDAL)
        {
            _iCateringRegionDAL = iCateringRegionDAL;
        }

        /// <summary>
        /// 添加或修改区域
        /// </summary>
        /// <param name="model"></param>
        public bool OperateCateringRegion(CateringRegionModel model)
        {
            // Insert versus update is decided in the DAL from the model itself.
            return _iCateringRegionDAL.OperateCateringRegion(model);
        }

        /// <summary>
        /// 删除区域
        /// </summary>
        /// <param name="regionId"></param>
        /// <param name="userId"></param>
        public bool DeleteCateringRegion(int regionId, string userId, int modified_by)
        {
            // modified_by is recorded with the deletion. The permission check lives in
            // VerificationCateringRegion and is not called from here.
            return _iCateringRegionDAL.DeleteCateringRegion(regionId, userId, modified_by);
        }

        /// <summary>
        /// 根据区域标识获取区域
        /// </summary>
        /// <param name="regionId"></param>
        /// <param name="userId"></param>
        public CateringRegionModel GetCateringRegionModelByRegionId(int regionId, string userId)
        {
            return _iCateringRegionDAL.GetCateringRegionModelByRegionId(regionId, userId);
        }

        /// <summary>
        ///  获取区域的数量
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        public int GetCateringRegionTotal(string seachStr, string userId)
        {
            // Note the order seachStr then userId. Swapping the two strings still compiles but
            // queries the wrong data.
            return _iCateringRegionDAL.GetCateringRegionTotal(seachStr, userId);
        }

        /// <summary>
        /// 分页查询的区域列表
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        public List<CateringRegionModel> GetCateringRegionPageListByUserId(int pageIndex, int pageSize, string seachStr, string userId)
        {
            // The paging values are forwarded without checks, and seachStr and userId follow the
            // same order as in the count method.
            return _iCateringRegionDAL.GetCateringRegionPageListByUserId(pageIndex, pageSize, seachStr, userId);
        }

        /// <summary>
        /// 根据名称判断区域已存在
        /// </summary>
        /// <param name="regionId"></param>
        /// <param name="userId"></param>
        public bool ExistsCateringRegionByName(string name, int regionId, string userId)
        {
            // regionId lets the DAL ignore the region being edited, so renaming a region to its
            // own name is not reported as a duplicate.
            return _iCateringRegionDAL.ExistsCateringRegionByName(name, regionId, userId);
        }


         /// <summary>
        /// 验证区域是否允许删除
        /// </summary>
        /// <param name="userId">当前用户标识</param>
        /// <param name="regionId">当前区域标识</param>
        /// <returns>true代表存在，false代表不存在</returns>
        public bool VerificationCateringRegion(string userId, int regionId)
        {
            // userId comes first here, which is the reverse of the other methods in this class.
            return _iCateringRegionDAL.VerificationCateringRegion(userId, regionId);
        }
    }
}
