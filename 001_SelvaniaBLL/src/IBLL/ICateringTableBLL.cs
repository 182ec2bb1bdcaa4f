using Selvania.Model;

namespace Selvania.IBLL
{
    /// <summary>
    /// 餐桌业务接口
    /// </summary>
    public interface ICateringTableBLL
    {
        /// <summary>
        /// 游客餐桌操作
        /// </summary>
        /// <param name="operateModel">游客餐桌操作实体</param>
        /// <returns>CheckResult</returns>
        CheckResult OperateCateringTableByOperateType(OperateCateringTableModel operateModel);

        /// <summary>
        /// 并台
        /// </summary>
        /// <param name="mergeOutWithoutListId">并单前用户单头id</param>
        /// <param name="mergeIntoWithoutListId">并单后用户单头id</param>
        /// <param name="mergeIotoTableId">并单后的餐桌id</param>
        /// <returns></returns>
        CheckResult AndCateringTable(long mergeOutWithoutListId, long mergeIntoWithoutListId, int mergeIotoTableId);
    }
}
