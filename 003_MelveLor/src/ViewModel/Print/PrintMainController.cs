/*
 * Turns a menu key, passed as the DisplayCommand parameter, into a new view and publishes it
 * through the bindable Display property. Five fixed keys open the front, kitchen or label printer
 * settings, the product-label page or the kitchen label template page. Any other key is parsed as
 * a PrinterTemplateType name and opens either the label or the front template editor, depending on
 * PrinterSettingController.IsLabel.
 */
using Selvania.Model;
using MelveLor.Command;
using MelveLor.View.Controls;
using MelveLor.View.Print;
using System;
using System.Windows;
using System.Windows.Input;

namespace MelveLor.ViewModel.Print
{
    /// <summary>
    /// 打印主界面控制器: 按菜单项打开打印机设置、模板编辑和商品标签打印
    /// </summary>
    public sealed class PrintMainController : ViewModelBase
    {
        /// <summary>
        /// 显示命令, 参数为菜单项
        /// </summary>
        public ICommand DisplayCommand { get; private set; }

        protected override void InitCommand()
        {
            base.InitCommand();
            // The parameter is cast with as, so a non-string argument becomes null; null matches
            // no case and fails Enum.TryParse, which ends in the prompt.
            DisplayCommand = new DelegateCommand(obj => DisplayExecute(obj as string));
        }

        /// <summary>
        /// 显示菜单项对应的界面
        /// </summary>
        private void DisplayExecute(string key)
        {
            var display = GetDisplay(key);
            // A null view leaves the current Display unchanged and only shows the key in a
            // one-second prompt.
            if (display == null)
                TextPrompt.Show("@开发者：不存在模板[" + key + "]", 1000);
            else
                Display = display;
        }

        /// <summary>
        /// 菜单项: 打印机设置 (前台/厨房/标签), 打印商品标签, 或模板类型名 (PrinterTemplateType)
        /// </summary>
        private FrameworkElement GetDisplay(string key)
        {
            // Fixed menu labels are checked before enum parsing, so they take precedence over any
            // enum member with the same text.
            switch (key)
            {
                case "前台设置":
                    return new PrinterSetting(PrinterSettingController.PrinterTypeOfFront);
                case "厨房设置":
                    return new PrinterSetting(PrinterSettingController.PrinterTypeOfKitchen);
                case "标签设置":
                    return new PrinterSetting(PrinterSettingController.PrinterTypeOfLabel);
                case "打印商品标签":
                    return new PrintLabel();
                case "后厨标签模板":
                    return new MelveLor.Print.PrintTemplate();
            }
            PrinterTemplateType type;
            // Enum.TryParse also accepts numeric text, so a key such as "3" parses to that value
            // even if no member is named so.
            if (!Enum.TryParse(key, out type))
                return null;
            // Members at or after Name20 open the label editor; every earlier member opens the
            // front template editor.
            if (PrinterSettingController.IsLabel(type))
                return new PrintTemplateOfLabel(type);
            return new PrintTemplateOfFront(type);
        }

        /// <summary>
        /// 当前显示的界面
        /// </summary>
        public FrameworkElement Display { get { return display; } set { if (Set(ref display, value)) { } } }

        private FrameworkElement display;
    }
}
