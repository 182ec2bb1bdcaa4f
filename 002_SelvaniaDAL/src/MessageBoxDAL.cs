/*
 * Wraps the message box service in HTTP calls that add, clear, delete, read, count, mark as read
 * and update messages for a user. Each method builds a relative URL with Global.Setting.Token as
 * key and its arguments as query values, then sends it through HttpUtils. It maps the CheckResult
 * to succeed for commands, a deserialized model or null, a list or an empty list, and a count or
 * 0.
 */
using Selvania.Model;
using Selvania.IDAL;
using Newtonsoft.Json;
using Selvania.Common.Http;
using System;
using System.Collections.Generic;
using DAL;
using Selvania.Common;

namespace Selvania.DAL
{
    public partial class MessageBoxDAL : IMessageBoxDAL
    {
        public bool AddMessageBox(MessageBoxModel model)
        {
            // Only this method sends a body: the model serialized as JSON.
            return HttpUtils.Post("/api/MessageBox/AddMessageBox?key=" + Global.Setting.Token, JsonConvert.SerializeObject(model)).succeed;
        }

        public bool ClearMessageBoxAllByUserId(string userId)
        {
            return HttpUtils.Get("/api/MessageBox/ClearMessageBoxAllByUserId?key=" + Global.Setting.Token + "&userId=" + userId).succeed;
        }

        public bool DeleteMessageBoxByMessageId(int messageId, string userId)
        {
            return HttpUtils.Get("/api/MessageBox/DeleteMessageBoxByMessageId?key=" + Global.Setting.Token + "&messageId=" + messageId + "&userId=" + userId).succeed;
        }

        public MessageBoxModel GetMessageBoxInfoByMessageId(int messageId, string userId)
        {
            CheckResult result = HttpUtils.Get("/api/MessageBox/GetMessageBoxInfoByMessageId?key=" + Global.Setting.Token + "&messageId=" + messageId + "&userId=" + userId);
            // Null here means either a failed call or no values in the reply; callers cannot tell
            // which.
            return result.succeed && result.values != null ? JsonConvert.DeserializeObject<MessageBoxModel>(result.values.ToString()) : null;
        }

        public List<MessageBoxModel> GetMessageBoxListByUserId(string userId)
        {
            CheckResult result = HttpUtils.Get("/api/MessageBox/GetMessageBoxListByUserId?key=" + Global.Setting.Token + "&userId=" + userId);
            // This overload and the paged one below call the same endpoint; this one sends only
            // userId, and the other adds pageIndex, pageSize and messageType.
            return result.succeed && result.values != null ? JsonConvert.DeserializeObject<List<MessageBoxModel>>(result.values.ToString()) : new List<MessageBoxModel>();
        }

        public List<MessageBoxModel> GetMessageBoxListByUserId(string userId, int pageIndex, int pageSize, int messageType)
        {
            CheckResult result = HttpUtils.Get("/api/MessageBox/GetMessageBoxListByUserId?key=" + Global.Setting.Token + "&userId=" + userId + "&pageIndex=" + pageIndex + "&pageSize=" + pageSize + "&messageType=" + messageType);
            return result.succeed && result.values != null ? JsonConvert.DeserializeObject<List<MessageBoxModel>>(result.values.ToString()) : new List<MessageBoxModel>();
        }

        public int GetMessageBoxTotalByUserId(string userId, bool messageIsread)
        {
            // The bool is appended through bool.ToString, so the query reads messageIsread=True or
            // messageIsread=False; the overload without it leaves the parameter out.
            CheckResult result = HttpUtils.Get("/api/MessageBox/GetMessageBoxTotalByUserId?key=" + Global.Setting.Token + "&userId=" + userId + "&messageIsread=" + messageIsread);
            // A failed call and an empty box both give 0.
            return result.succeed && result.values != null ? Convert.ToInt32(result.values) : 0;
        }

        public bool MarkAsReadMessageBoxByMessageId(int messageId, string userId, string type)
        {
            return HttpUtils.Get("/api/MessageBox/MarkAsReadMessageBoxByMessageId?key=" + Global.Setting.Token + "&messageId=" + messageId + "&userId=" + userId + "&type=" + type).succeed;
        }

        /// <summary>
        /// Sends the same request as the int overload; the messageId string is inserted as given.
        /// </summary>
        public bool MarkAsReadMessageBoxByMessageId(string messageId, string userId, string type)
        {
            return HttpUtils.Get("/api/MessageBox/MarkAsReadMessageBoxByMessageId?key=" + Global.Setting.Token + "&messageId=" + messageId + "&userId=" + userId + "&type=" + type).succeed;
        }

        public int GetMessageBoxTotalByUserId(string userId)
        {
            CheckResult result = HttpUtils.Get("/api/MessageBox/GetMessageBoxTotalByUserId?key=" + Global.Setting.Token + "&userId=" + userId);
            return result.succeed && result.values != null ? Convert.ToInt32(result.values) : 0;
        }

        public bool UpdateMessageBoxByUserid(string sv_message_data, string sv_sendee, int sv_type_id)
        {
            // The message data travels as a query value rather than in a POST body, and only
            // succeed is returned.
            return HttpUtils.Get("/api/MessageBox/UpdateMessageBoxByUserid?key=" + Global.Setting.Token + "&sv_message_data=" + sv_message_data + "&sv_sendee=" + sv_sendee + "&sv_type_id=" + sv_type_id).succeed;
        }
    }
}
