/*
 * Defines the shared record-keeping contract for entities kept in the local database, pairing a
 * local key with the server key, plus ownership, audit timestamps, deletion and enabled flags.
 */
using System;

namespace Selvania.Model
{
    /// <summary>
    /// 本地数据库实体的公共字段
    /// </summary>
    public interface IDBModelBase
    {
        /// <summary>
        /// 本地主键
        /// </summary>
        int OfflineId { get; set; }
        /// <summary>
        /// 服务器主键
        /// </summary>
        int OnlineId { get; set; }
        string UserId { get; set; }
        string Creator { get; set; }
        DateTime CreatedDate { get; set; }
        string Modifier { get; set; }
        DateTime ModifyDate { get; set; }
        bool IsDeleted { get; set; }
        bool IsEnabled { get; set; }
        string Remarks { get; set; }
    }
}
