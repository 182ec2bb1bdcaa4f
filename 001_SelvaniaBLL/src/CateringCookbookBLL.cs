/*
 * Handles menu (cookbook) records by forwarding each call to an ICateringCookbookDAL injected
 * through the constructor. Create and update share one method, and delete, lookup, count, paging
 * and the name-existence check each map one-to-one to a DAL call. Nothing is validated or cached
 * here, so a caller that needs unique names should call ExistsCateringCookbookByName before
 * OperateCateringCookbook.
 */
using System.Collections.Generic;
using Selvania.Model;
using Selvania.IBLL;
using Selvania.IDAL;

namespace Selvania.BLL
{
    /// <summary>
    /// 菜谱接口实现类
    /// </summary>
    public class CateringCookbookBLL : ICateringCookbookBLL
    {
        /// <summary>
        /// Assigned only by the constructor and shared by every method.
        /// </summary>
        private ICateringCookbookDAL _iCateringCookbookDAL;
        /// <summary>
        /// A null argument is stored as given, and the first method call then throws a
        /// NullReferenceException.
        /// </summary>
        public CateringCookbookBLL(ICateringCookbookDAL iCateringCookbookDAL)
        {
            _iCateringCookbookDAL = iCateringCookbookDAL;
        }

        /// <summary>
        /// 添加或修改菜谱
        /// </summary>
        /// <param name="model"></param>
        public bool OperateCateringCookbook(CateringCookbookModel model)
        {
            // Whether the model is inserted or updated is decided by the DAL, because this method
            // passes the model without inspecting it.
            return _iCateringCookbookDAL.OperateCateringCookbook(model);
        }

        /// <summary>
        /// 删除菜谱
        /// </summary>
        /// <param name="cookbookId"></param>
        /// <param name="userId"></param>
        public bool DeleteCateringCookbook(int cookbookId, string userId, int modified_by)
        {
            // modified_by is forwarded with the id and owner so that the DAL can record who made
            // the deletion.
            return _iCateringCookbookDAL.DeleteCateringCookbook(cookbookId, userId, modified_by);
        }

        /// <summary>
        /// 根据标识获取菜谱
        /// </summary>
        /// <param name="cookbookId"></param>
        /// <param name="userId"></param>
        public CateringCookbookModel GetCateringCookbookModelById(int cookbookId, string userId)
        {
            // The cookbook is looked up by both id and userId, so an id belonging to another user
            // is scoped out by the DAL query.
            return _iCateringCookbookDAL.GetCateringCookbookModelById(cookbookId, userId);
        }

        /// <summary>
        ///  获取菜谱的数量
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        public int GetCateringCookbookTotal(string userId, string seachStr)
        {
            // Use the same seachStr as the page query so that counts and rows agree.
            return _iCateringCookbookDAL.GetCateringCookbookTotal(userId, seachStr);
        }

        /// <summary>
        /// 分页查询的菜谱列表
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        public List<CateringCookbookModel> GetCateringCookbookPageListByUserId(string userId, int pageIndex, int pageSize, string seachStr)
        {
            // The paging arguments are forwarded without bounds checks.
            return _iCateringCookbookDAL.GetCateringCookbookPageListByUserId(userId, pageIndex, pageSize, seachStr);
        }

        /// <summary>
        /// 根据名称判断菜谱已存在
        /// </summary>
        /// <param name="cookbookId"></param>
        /// <param name="userId"></param>
        public bool ExistsCateringCookbookByName(int cookbookId, string userId, string name)
        {
            // cookbookId is passed along with the name, which lets the DAL exclude the record
            // being edited from the duplicate check.
            return _iCateringCookbookDAL.ExistsCateringCookbookByName(cookbookId, userId, name);
        }
    }
}
