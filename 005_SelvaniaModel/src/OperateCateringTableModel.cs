using System;
using System.Collections.Generic;
using System.Linq;

namespace Selvania.Model
{
    /// <summary>
    /// 收银台返回
    /// </summary>
    public class OperateCateringTableModel
    {
        /// <summary>
        /// 当前操作人
        /// </summary>
        public string UserId { get; set; }
        /// <summary>
        /// 桌台ID
        /// </summary>
        public int OperateTableId { get; set; }
        /// <summary>
        /// 服务员ID
        /// </summary>
        public int ModifiedBy { get; set; }
        /// <summary>
        /// 开台桌子数量(合并时，值为多种桌台ID)
        /// </summary>
        public int OpenTableNum { get; set; }
        /// <summary>
        /// 总桌子数量 = OpenTableNum + AndCateringTableIds.Count()
        /// </summary>
        public int TotalTableNum { get; set; }
        /// <summary>
        /// 合并桌台的ID列表
        /// </summary>
        public List<OperateCateringTableModel> AndCateringTableIds { get; set; }
        /// <summary>
        /// 换台或者并台桌台ID
        /// </summary>
        public int ChangeOrFightCateringTableId { get; set; }
        /// <summary>
        /// 桌台操作方式
        /// </summary>
        public EnumOperateCateringTable OperateType { get; set; }
        /// <summary>
        /// 合并桌台的父桌台ID
        /// </summary>
        public int sv_table_merge_parentid { get; set; }
        /// <summary>
        /// 桌台服务费id列表
        /// </summary>
        public string sv_service_fee_json { get; set; }
    }
}
