/*
 * Declares data access for a user's message box: add, clear all, delete, fetch, list with or
 * without paging, unread or total counts, mark as read by int or string id, and an update keyed by
 * recipient and type.
 */
using System;
using System.Collections.Generic;
using Selvania.Model;

namespace Selvania.IDAL
{
    public interface IMessageBoxDAL
    {
        bool AddMessageBox(MessageBoxModel model);
        bool ClearMessageBoxAllByUserId(string userId);
        bool DeleteMessageBoxByMessageId(int messageId, string userId);
        MessageBoxModel GetMessageBoxInfoByMessageId(int messageId, string userId);
        List<MessageBoxModel> GetMessageBoxListByUserId(string userId);
        List<MessageBoxModel> GetMessageBoxListByUserId(string userId, int pageIndex, int pageSize, int messageType);
        /// <summary>
        /// This overload counts by read state. The one-argument overload below takes no read
        /// filter.
        /// </summary>
        int GetMessageBoxTotalByUserId(string userId, bool messageIsread);
        bool MarkAsReadMessageBoxByMessageId(int messageId, string userId, string type);
        /// <summary>
        /// This overload takes a string messageId, so one string can be passed where the int
        /// overload takes a single id.
        /// </summary>
        bool MarkAsReadMessageBoxByMessageId(string messageId, string userId, string type);
        int GetMessageBoxTotalByUserId(string userId);
        bool UpdateMessageBoxByUserid(string sv_message_data, string sv_sendee, int sv_type_id);
    }
}
