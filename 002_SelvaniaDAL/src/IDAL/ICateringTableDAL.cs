/*
 * Declares the table operations behind table service: merging two orders onto a table, moving a
 * shared-table order to a new table, and a generic operation picked by its model. Each returns a
 * CheckResult.
 */
using System;
using System.Collections.Generic;
using Selvania.Model;

namespace Selvania.IDAL
{
    /// <summary>
    /// 开台桌台
    /// </summary>
    public interface ICateringTableDAL
    {
        /// <summary>
        /// Takes the order id being merged out, the order id merged into, and the target table id.
        /// </summary>
        CheckResult AndCateringTable(long mergeOutWithoutListId, long mergeIntoWithoutListId, int mergeIotoTableId);
        CheckResult FightTableChangeToNewTable(int mainTableId, long orderListId, string userId, int newTableId);
        CheckResult OperateCateringTableByOperateType(OperateCateringTableModel operateModel);
    }
}
