using System;

namespace Selvania.Model
{
    /// <summary>
    /// 换台单模板数据
    /// </summary>
    public class ChangeTableTemplateData
    {
        /// <summary>
        /// 标题
        /// </summary>
        public string Title { get; set; }
        /// <summary>
        /// 换台时间
        /// </summary>
        public DateTime ChangedTime { get; set; }
        /// <summary>
        /// 原桌台
        /// </summary>
        public string OriginalTableName { get; set; }
        /// <summary>
        /// 目标桌台
        /// </summary>
        public string TargetTableName { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string Note { get; set; }
    }
}
