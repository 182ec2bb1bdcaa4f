/*
 * Groups small update-check and local-storage models. AppVersion describes an available app
 * release and AppVersionCheck carries the client's current version, device model and channel.
 * FileCache and SyncRecord both implement IDBModelBase with the same offline/online id, audit,
 * soft-delete and enabled fields. FileCache holds cached content as Bytes or Text, tagged by
 * DataType and bounded by ExpireDate; SyncRecord adds only the name of the table an entry belongs
 * to.
 */
using System;
using System.Xml.Serialization;

namespace Selvania.Model
{
    public class AppVersion
    {
        
        public int VersionCode { get; set; }

        public string VersionName { get; set; }

        public string DownloadUrl { get; set; }
        
        /// <summary>
        /// Date and IsMust are nullable, so a missing value stays distinct from DateTime.MinValue
        /// or false.
        /// </summary>
        public DateTime? Date { get; set; }
        
        public bool? IsMust { get; set; }
        public string LastVersion { get; set; }
        public string Remark { get; set; }
    }
    public class AppVersionCheck
    {

        public int VersionCode { get; set; }

        public string VersionName { get; set; }
        /// <summary>
        /// 设备型号
        /// </summary>
        public string DeviceModel { get; set; }

        /// <summary>
        /// 更新渠道
        /// </summary>
        public string Channel { get; set; }
    }


    public class FileCache : IDBModelBase
    {
        public Int32 OfflineId { get; set; }
        public Int32 OnlineId { get; set; }
        public string UserId { get; set; }
        public string Creator { get; set; }
        public DateTime CreatedDate { get; set; }
        public string Modifier { get; set; }
        public DateTime ModifyDate { get; set; }
        public bool IsDeleted { get; set; }
        public bool IsEnabled { get; set; }

        public string Remarks { get; set; }
        public string Code { get; set; }

        public Byte[] Bytes { get; set; }

        /// <summary>
        /// 缓存失效时间
        /// </summary>
        public DateTime ExpireDate { get; set; }

        /// <summary>
        /// 字符串
        /// </summary>
        public string Text { get; set; }

        /// <summary>
        /// 数据类型
        /// </summary>
        public Int32 DataType { get; set; }	
    }

    public sealed class SyncRecord : IDBModelBase
    {
        public Int32 OfflineId { get; set; }
        public Int32 OnlineId { get; set; }
        public string UserId { get; set; }
        public string Creator { get; set; }
        public DateTime CreatedDate { get; set; }
        public string Modifier { get; set; }
        public DateTime ModifyDate { get; set; }
        public bool IsDeleted { get; set; }
        public bool IsEnabled { get; set; }
        public string Remarks { get; set; }


        /// <summary>
        /// Plain string with no validation, so the name has to match the table name exactly as
        /// callers compare it.
        /// </summary>
        public string TableName { get; set; }


    }
}
