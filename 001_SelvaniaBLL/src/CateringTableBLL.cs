/*
 * Performs table operations for dine-in ordering, such as guest table actions, merging two order
 * headers onto one table, and moving an order to a new table. Each call is forwarded to a
 * CateringTableDAL created with the BLL, and the result comes back as a CheckResult.
 */
using Selvania.DAL;
using Selvania.IBLL;
using Selvania.IDAL;
using Selvania.Model;

namespace Selvania.BLL
{
    /// <summary>
    /// No constructor is declared, so the DAL field initializer runs on every new instance.
    /// </summary>
    public class CateringTableBLL : ICateringTableBLL
    {
        private ICateringTableDAL _iCateringTableDAL = new CateringTableDAL();

        /// <summary>
        /// 游客餐桌操作
        /// </summary>
        /// <param name="operateModel">游客餐桌操作实体</param>
        /// <returns>CheckResult</returns>
        public Model.CheckResult OperateCateringTableByOperateType(OperateCateringTableModel operateModel)
        {
            // The operate type inside the model chooses the action, and that choice is made in the
            // DAL.
            return _iCateringTableDAL.OperateCateringTableByOperateType(operateModel);
        }

        /// <summary>
        /// 并台
        /// </summary>
        /// <param name="mergeOutWithoutListId">并单前用户单头id</param>
        /// <param name="mergeIntoWithoutListId">并单后用户单头id</param>
        /// <param name="mergeIotoTableId">并单后的餐桌id</param>
        /// <returns></returns>
        public CheckResult AndCateringTable(long mergeOutWithoutListId, long mergeIntoWithoutListId, int mergeIotoTableId)
        {
           // The first header is merged into the second, and the third argument names the table
           // that ends up holding the merged order.
           return _iCateringTableDAL.AndCateringTable(mergeOutWithoutListId, mergeIntoWithoutListId, mergeIotoTableId);
        }

        /// <summary>
        /// 餐桌换台时，操作原桌单头及新桌单头
        /// </summary>
        /// <param name="mainTableId">主台（原桌）</param>
        /// <param name="orderListId">操作者</param>
        /// <param name="userId">微信用户ID</param>
        /// <param name="newTableId">新桌</param>
        /// <returns>返回单头ID</returns>
        public CheckResult FightTableChangeToNewTable(int mainTableId, long orderListId, string userId, int newTableId)
        {
            // The returned CheckResult carries the header id, and the original table, order header
            // and new table are all handled in one DAL call.
            return _iCateringTableDAL.FightTableChangeToNewTable(mainTableId, orderListId, userId, newTableId);
        }
    }
}
