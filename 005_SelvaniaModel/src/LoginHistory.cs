/*
 * Persisted login record for the IDBModelBase store, pairing the shared offline/online id, audit
 * and soft-delete fields with the account, its password, a save flag, the last login time and a
 * separate screen-lock password, each kept as a plain settable property.
 */
using System;

namespace Selvania.Model
{
    public  class LoginHistory : IDBModelBase
    {
        public int OfflineId { get; set; }
        public int OnlineId { get; set; }
        public string UserId { get; set; }
        public string Creator { get; set; }
        public DateTime CreatedDate { get; set; }
        public string Modifier { get; set; }
        public DateTime ModifyDate { get; set; }
        public bool IsDeleted { get; set; }
        public bool IsEnabled { get; set; }
        public string Remarks { get; set; }

        public string Account { get; set; }

        public string Password { get; set; }

        public bool IsSave { get; set; }

        /// <summary>
        /// 上次使用时间
        /// </summary>
        public DateTime LastLoginTime { get; set; }

        /// <summary>
        /// 解锁密码
        /// </summary>
        public string PasswordOfLockScreen { get; set; }
    }
}
