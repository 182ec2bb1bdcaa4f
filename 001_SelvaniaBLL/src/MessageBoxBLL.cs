/*
 * Manages per-user notification messages by forwarding each call, arguments unchanged, to the
 * injected IMessageBoxDAL. The operations are add, clear all for a user, delete one, read one,
 * list, count, mark as read, and an update keyed by recipient. Several names are overloaded, and
 * which data-layer method runs depends only on the argument types and count at the call site.
 */
using System.Collections.Generic;
using Selvania.IDAL;
using Selvania.Model;
using Selvania.IBLL;

namespace Selvania.BLL
{
    public class MessageBoxBLL : IMessageBoxBLL
    {
        public MessageBoxBLL(IMessageBoxDAL iMessageBoxDAL)
        {
            this._iMessageBoxDAL = iMessageBoxDAL;
        }
        /// <summary>
        /// Declared after the constructor but assigned in it. Having no initializer, its position
        /// in the class does not affect the order of setup.
        /// </summary>
        private IMessageBoxDAL _iMessageBoxDAL;
        /// <summary>
        /// 添加消息通知
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public bool AddMessageBox(MessageBoxModel model)
        {
            return _iMessageBoxDAL.AddMessageBox(model);
        }
        /// <summary>
        /// 清空指定用户的所有消息通知
        /// </summary>
        /// <param name="userId">用户id</param>
        /// <returns></returns>
        public bool ClearMessageBoxAllByUserId(string userId)
        {
            return _iMessageBoxDAL.ClearMessageBoxAllByUserId(userId);
        }
        /// <summary>
        /// 删除指定的消息通知
        /// </summary>
        /// <param name="messageId">消息id</param>
        /// <param name="userId">用户id</param>
        /// <returns></returns>
        public bool DeleteMessageBoxByMessageId(int messageId, string userId)
        {
            return _iMessageBoxDAL.DeleteMessageBoxByMessageId(messageId, userId);
        }
        /// <summary>
        /// 获取指定的系统消息
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        public MessageBoxModel GetMessageBoxInfoByMessageId(int messageId, string userId)
        {
            return _iMessageBoxDAL.GetMessageBoxInfoByMessageId(messageId, userId);
        }

        /// <summary>
        /// 获取所有消息通知
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        public List<MessageBoxModel> GetMessageBoxListByUserId(string userId)
        {
            return _iMessageBoxDAL.GetMessageBoxListByUserId(userId);
        }
        /// <summary>
        /// 获取消息列表
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="messageType">0,全部消息;1,短信消息;2,公告信息</param>
        /// <returns></returns>
        public List<MessageBoxModel> GetMessageBoxListByUserId(string userId, int pageIndex, int pageSize, int messageType)
        {
            // The overload above returns the whole list without paging. This one adds pageIndex,
            // pageSize and a messageType filter, all passed through as given.
            return _iMessageBoxDAL.GetMessageBoxListByUserId(userId, pageIndex, pageSize, messageType);
        }

        /// <summary>
        /// 获取指定的系统消息总数
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="messageIsread">0,未读;1,已读</param>
        /// <returns></returns>
        public int GetMessageBoxTotalByUserId(string userId, bool messageIsread)
        {
            // messageIsread picks whether read or unread messages are counted. The single-argument
            // overload further down counts by userId alone.
            return _iMessageBoxDAL.GetMessageBoxTotalByUserId(userId, messageIsread);
        }
        /// <summary>
        /// 默认标记系统消息为已读
        /// </summary>
        /// <param name="messageId"></param>
        /// <param name="userId"></param>
        /// <returns></returns>
        public bool MarkAsReadMessageBoxByMessageId(int messageId, string userId, string type)
        {
            return _iMessageBoxDAL.MarkAsReadMessageBoxByMessageId(messageId, userId, type);
        }
        /// <summary>
        /// 标记系统消息为已读
        /// </summary>
        /// <param name="messageId"></param>
        /// <param name="userId"></param>
        /// <returns></returns>
        public bool MarkAsReadMessageBoxByMessageId(string messageId, string userId, string type)
        {
            // Same operation as the overload above, but with messageId as a string, so the
            // caller's argument type chooses the data-layer method. type is passed through
            // unchanged in both overloads.
            return _iMessageBoxDAL.MarkAsReadMessageBoxByMessageId(messageId, userId, type);
        }

        public int GetMessageBoxTotalByUserId(string userId)
        {
            // No read-state filter is passed here, so any filtering is decided by the data layer's
            // single-argument method.
            return _iMessageBoxDAL.GetMessageBoxTotalByUserId(userId);
        }

        public bool UpdateMessageBoxByUserid(string sv_message_data, string sv_sendee, int sv_type_id)
        {
            // Keyed by message data, recipient and type id rather than a message id. It returns
            // the data layer's success flag directly.
            return _iMessageBoxDAL.UpdateMessageBoxByUserid(sv_message_data, sv_sendee, sv_type_id);
        }
    }
}
