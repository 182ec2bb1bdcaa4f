/*
 * Keeps every saved print template inside one user configuration value: a JSON object that maps a
 * template-type name to that template's own JSON string. Load reads the map, looks up the
 * canonical key from KeyOf and deserializes the entry. Merge reads the map, replaces one entry and
 * returns the whole serialized map; it does not save it, so the caller must write the returned
 * value back. Read and Load both turn failures into an empty map or null, so callers fall back to
 * built-in layouts.
 */
using Newtonsoft.Json;
using Selvania.Model;
using System;
using System.Collections.Generic;

namespace Selvania.Common
{
    /// <summary>
    /// 已保存的打印模板. 全部模板存放在用户功能配置 PrintTemplate/PrintTemplate 的值中:
    /// 一个 JSON 对象, 键为模板类型名 (PrinterTemplateType, 见 KeyOf), 值为该模板 (PageInfo 或 PageInfoOfLabel) 的 JSON
    /// </summary>
    public static class PrintTemplateStore
    {
        /// <summary>
        /// 功能模块编号
        /// </summary>
        public const string ModuleCode = "PrintTemplate";
        /// <summary>
        /// 配置编号
        /// </summary>
        public const string ConfigCode = "PrintTemplate";

        /// <summary>
        /// 读取已保存的模板, 没有时返回 null
        /// </summary>
        public static T Load<T>(PrinterTemplateType type) where T : class
        {
            // Any exception during lookup or deserialization is logged and turned into null, which
            // callers treat as "no saved template".
            try
            {
                string json;
                // The key is the enum name of the canonical type; a missing or empty entry means
                // nothing is saved.
                if (!Read().TryGetValue(KeyOf(type).ToString(), out json) || string.IsNullOrEmpty(json))
                    return null;
                return JsonConvert.DeserializeObject<T>(json);
            }
            catch (Exception ex)
            {
                AppLogger.Error(ex.Message, ex);
                return null;
            }
        }

        /// <summary>
        /// 把 template 放入全部模板中, 返回要保存的配置值
        /// </summary>
        public static string Merge(PrinterTemplateType type, object template)
        {
            // Other templates in the map are carried over unchanged; only this type's entry is
            // replaced.
            var templates = Read();
            // The template is serialized to a string first and then stored as a string value, so
            // the outer JSON contains nested JSON text.
            templates[KeyOf(type).ToString()] = JsonConvert.SerializeObject(template);
            return JsonConvert.SerializeObject(templates);
        }

        /// <summary>
        /// 打印时使用的模板类型 → 模板设置中编辑的模板类型 (同一种小票共用一个模板)
        /// </summary>
        public static PrinterTemplateType KeyOf(PrinterTemplateType type)
        {
            // Several print-time types share one editable template. For example, both 结账单 and
            // Name1 read and write the SettleBill entry. Types not listed map to themselves.
            switch (type)
            {
                case PrinterTemplateType.Name1:
                case PrinterTemplateType.结账单:
                    return PrinterTemplateType.SettleBill;
                case PrinterTemplateType.Guest_Receipt:
                case PrinterTemplateType.CateringGuestBill:
                    return PrinterTemplateType.GuestBill;
                case PrinterTemplateType.Name11:
                    return PrinterTemplateType.TakeOutReceipt;
                case PrinterTemplateType.Name18:
                    return PrinterTemplateType.DeliverySingle;
                case PrinterTemplateType.Name25:
                case PrinterTemplateType.Chefs_Summary:
                case PrinterTemplateType.Reminder:
                case PrinterTemplateType.扫码小票打印:
                    return PrinterTemplateType.ReceiptOfProductionOrder;
                case PrinterTemplateType.交接班小票:
                    return PrinterTemplateType.DailyConnectReport;
                case PrinterTemplateType.Yuejie:
                    return PrinterTemplateType.TopUpRecord;
                case PrinterTemplateType.ChangeChannels:
                    return PrinterTemplateType.ChangeTable;
                default:
                    return type;
            }
        }

        private static Dictionary<string, string> Read()
        {
            // A blank or missing configuration value means no templates have been saved yet.
            var value = DataHelper.GetUserConfigValue(ModuleCode, ConfigCode, null);
            if (string.IsNullOrWhiteSpace(value)) return new Dictionary<string, string>();
            try
            {
                // Malformed stored JSON is logged and treated as empty, so a following Merge would
                // return a map that holds only the new entry.
                return JsonConvert.DeserializeObject<Dictionary<string, string>>(value) ?? new Dictionary<string, string>();
            }
            catch (Exception ex)
            {
                AppLogger.Error(ex.Message, ex);
                return new Dictionary<string, string>();
            }
        }
    }
}
