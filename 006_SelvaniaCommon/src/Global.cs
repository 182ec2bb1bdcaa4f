using System;
using System.Configuration;
using Selvania.Model;

namespace Selvania.Common
{
    /// <summary>
    /// 全局配置与运行时设置
    /// </summary>
    public static class Global
    {
        /// <summary>
        /// 服务器地址 (appSettings: serverUrl)
        /// </summary>
        public static string ServerUrl { get; set; } = ReadUrl("serverUrl");

        /// <summary>
        /// 图片/文件服务器地址 (appSettings: imagesUrl)
        /// </summary>
        public static string ImagesUrl { get; set; } = ReadUrl("imagesUrl");

        /// <summary>
        /// 推送服务地址 (appSettings: socketUrl)
        /// </summary>
        public static string SocketUrl { get; set; } = ReadUrl("socketUrl");

        /// <summary>
        /// 程序标题 (appSettings: title)
        /// </summary>
        public static string Title { get; set; } = ConfigurationManager.AppSettings["title"];

        /// <summary>
        /// 行业类型 (appSettings: industryType)
        /// </summary>
        public static IndustryType IndustryType { get; set; } = ReadIndustryType();

        /// <summary>
        /// 拖动锁 (0 = 未拖动, 1 = 拖动中)
        /// </summary>
        public static int LockerOfDrag { get; set; }

        /// <summary>
        /// 当前登录的设置
        /// </summary>
        public static SettingInfo Setting { get; set; } = new SettingInfo();

        private static string ReadUrl(string key)
        {
            var url = ConfigurationManager.AppSettings[key];
            return string.IsNullOrWhiteSpace(url) ? "http://127.0.0.1:5000/" : url;
        }

        private static IndustryType ReadIndustryType()
        {
            IndustryType type;
            return System.Enum.TryParse(ConfigurationManager.AppSettings["industryType"], true, out type) ? type : IndustryType.Food;
        }
    }
}
