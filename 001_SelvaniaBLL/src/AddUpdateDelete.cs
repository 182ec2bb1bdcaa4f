using Selvania.Model;

namespace Selvania.BLL
{
    /// <summary>
    /// 厨房打印机增删改委托
    /// </summary>
    /// <param name="printerId">打印机标识</param>
    /// <param name="userId">用户标识</param>
    /// <param name="entity">厨房打印机实体</param>
    /// <returns></returns>
    public delegate bool AddUpdateDelete(int printerId, string userId, CateringKitchenPrinterModel entity);
}
