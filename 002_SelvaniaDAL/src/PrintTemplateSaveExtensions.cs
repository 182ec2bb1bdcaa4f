/*
 * Both SaveTemplate overloads send receipt and label page models through Save, which merges the
 * template by type and writes the result back as one user config value.
 */
using Selvania.Common;
using Selvania.DAL;

namespace Selvania.Model.Extension
{
    /// <summary>
    /// 保存打印模板 (用户功能配置 PrintTemplate/PrintTemplate)
    /// </summary>
    public static class PrintTemplateSaveExtensions
    {
        /// <summary>
        /// 保存小票模板
        /// </summary>
        public static ResultInfo<bool> SaveTemplate(this PageInfo pageInfo, PrinterTemplateType type)
        {
            // The receipt and label overloads share Save, so any change to merging or upload
            // applies to both.
            return Save(pageInfo, type);
        }

        /// <summary>
        /// 保存标签模板
        /// </summary>
        public static ResultInfo<bool> SaveTemplate(this PageInfoOfLabel pageInfo, PrinterTemplateType type)
        {
            return Save(pageInfo, type);
        }

        /// <summary>
        /// 把模板并入该类型的配置值并保存
        /// </summary>
        public static ResultInfo<bool> Save(object template, PrinterTemplateType type)
        {
            var value = PrintTemplateStore.Merge(type, template);
            // The write always targets the fixed ModuleCode and ConfigCode pair from
            // PrintTemplateStore and uses the token current in Global.Setting at call time.
            return LoginService.UpdateUserConfigValue(Global.Setting.Token, PrintTemplateStore.ModuleCode, PrintTemplateStore.ConfigCode, value);
        }
    }
}
