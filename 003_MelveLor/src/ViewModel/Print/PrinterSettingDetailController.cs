/*
 * Edits a copy of one printer together with the set of template names bound to it, then saves the
 * printer to the server. The constructor builds Templates as name and selection rows. They hold
 * the template types whose label kind matches the printer and which are their own
 * PrintTemplateStore key, followed by the fixed receipt names for the printer's type. A row is
 * pre-selected if its name appears in the comma-separated sv_binding_template. Saving checks the
 * name and address, writes the selected names back into that field and calls the service on a
 * worker thread. It reports to the owning view through Saved; exit goes through Exiting.
 */
using Selvania.Common;
using Selvania.DAL;
using Selvania.Model;
using MelveLor.Command;
using MelveLor.View.Controls;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;

namespace MelveLor.ViewModel.Print
{
    /// <summary>
    /// 打印机详情控制器: 编辑一台打印机及其绑定的模板, 保存到服务器
    /// </summary>
    public sealed class PrinterSettingDetailController : ViewModelBase
    {
        public PrinterSettingDetailController(CateringKitchenPrinterModel printerModel)
        {
            // 编辑副本, 取消时列表中的打印机不变
            Model = JsonConvert.DeserializeObject<CateringKitchenPrinterModel>(JsonConvert.SerializeObject(printerModel));
            // Empty entries are dropped, e.g. "A,,B" yields A and B; the Contains match below is
            // exact and case-sensitive.
            var bound = Model.sv_binding_template.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            // Only the label type counts as a label printer, so front and kitchen printers both
            // get the non-label templates.
            var isLabel = Model.sv_print_type == PrinterSettingController.PrinterTypeOfLabel;
            // 打印时按模板设置中编辑的名称找打印机 (PrintTemplateStore.KeyOf), 另加 PrintEn.PrintInfo 按名称找打印机的小票
            var names = Enum.GetValues(typeof(PrinterTemplateType)).Cast<PrinterTemplateType>()
                .Where(q => PrinterSettingController.IsLabel(q) == isLabel && PrintTemplateStore.KeyOf(q) == q).Select(q => q.ToString())
                .Concat(NamesOfPrintInfo.Where(q => q.Key == Model.sv_print_type).SelectMany(q => q.Value));
            // Rows follow enum order, then the fixed names; a bound name with no row here is
            // dropped on the next save, since saving rebuilds the field from rows only.
            foreach (var name in names)
            {
                Templates.Add(new Dictionary<string, object>
                {
                    {"Name", name },
                    {"IsSelected", bound.Contains(name) },
                });
            }
        }

        /// <summary>
        /// PrintEn.PrintInfo 的小票名称, 按打印它们的打印机类型 (sv_print_type)
        /// </summary>
        private static readonly Dictionary<int, string[]> NamesOfPrintInfo = new Dictionary<int, string[]>
        {
            { PrinterSettingController.PrinterTypeOfFront, new[] { "TopUp", "DailyStatement" } },
            { PrinterSettingController.PrinterTypeOfKitchen, new[] { "KitchenPlaySingle", "KitchenPlaySingle2", "KitchenPlaySingleTake", "FoodBack", "FoodBackALL", "PushFood", "RouseFood" } },
            { PrinterSettingController.PrinterTypeOfLabel, new[] { "Clothing" } },
        };

        public ICommand SaveCommand { get; private set; }
        public ICommand ExitCommand { get; private set; }

        protected override void InitCommand()
        {
            base.InitCommand();
            SaveCommand = new DelegateCommand(obj => SaveExecute());
            ExitCommand = new DelegateCommand(obj => ExitExecute());
        }

        private void SaveExecute()
        {
            if (string.IsNullOrWhiteSpace(Model.sv_printer_name))
            {
                TextPrompt.Show("请输入打印机名称", 1000);
                return;
            }
            if (string.IsNullOrWhiteSpace(Model.sv_printer_ip))
            {
                TextPrompt.Show("请输入打印机IP或名称", 1000);
                return;
            }
            // E.g. TopUp selected and DailyStatement not gives "TopUp"; with nothing selected the
            // field becomes an empty string.
            Model.sv_binding_template = string.Join(",", Templates.Where(q => (bool)q["IsSelected"]).Select(q => (string)q["Name"]));

            var loading = new Loading();
            loading.Show();
            ThreadHelper.CreateThread(() =>
            {
                var result = PrintService.OperateCateringKitchenPrinter(Global.Setting.Token, Model);
                DispatcherHelper.Invoke(() =>
                {
                    // If the loading window was cancelled, the result is ignored and Saved is not
                    // called, even when the server accepted the save.
                    if (loading.IsCancel)
                        return;
                    loading.Close();
                    if (!result.IsSucc)
                        TextPrompt.Show(result.Msg, 1000);
                    else
                    {
                        TextPrompt.Show("保存成功", 1000);
                        Saved?.Invoke();
                    }
                });
            });
        }

        private void ExitExecute()
        {
            // Exit only raises Exiting; the edited copy is not sent anywhere.
            Exiting?.Invoke();
        }

        /// <summary>
        /// 打印机
        /// </summary>
        public CateringKitchenPrinterModel Model { get; }

        /// <summary>
        /// 可绑定的模板 (Name, IsSelected)
        /// </summary>
        public List<Dictionary<string, object>> Templates { get; } = new List<Dictionary<string, object>>();

        public Action Exiting { get; set; }
        public Action Saved { get; set; }
    }
}
