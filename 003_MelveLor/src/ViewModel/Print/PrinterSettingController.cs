/*
 * Lists the printers of one type and lets the user add, edit or delete them, or open their
 * category association. PrintModel must be set before the view loads, because Refresh keeps only
 * the synced printers whose sv_print_type equals it. Refresh runs on load and again after each
 * successful save or delete. Add and edit open a PrinterSettingDetail whose Saved callback is
 * Refresh. Delete asks for confirmation and calls the print service on a worker thread. Each
 * server call shows a Loading window, and its result is dropped if the user cancelled that window.
 */
using Selvania.Common;
using Selvania.DAL;
using Selvania.Model;
using MelveLor.Command;
using MelveLor.View.Controls;
using MelveLor.View.More.Synchronize;
using MelveLor.View.Print;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;

namespace MelveLor.ViewModel.Print
{
    /// <summary>
    /// 打印机设置控制器: 列出某类打印机, 新增、编辑、删除和关联分类
    /// </summary>
    public sealed class PrinterSettingController : ViewModelBase
    {
        /// <summary>
        /// 打印机类型 (sv_print_type): 前台
        /// </summary>
        public const int PrinterTypeOfFront = 0;
        /// <summary>
        /// 打印机类型 (sv_print_type): 厨房
        /// </summary>
        public const int PrinterTypeOfKitchen = 1;
        /// <summary>
        /// 打印机类型 (sv_print_type): 标签
        /// </summary>
        public const int PrinterTypeOfLabel = 2;

        /// <summary>
        /// 是否标签模板 (PrinterTemplateType 中 Name20 及其后为标签)
        /// </summary>
        public static bool IsLabel(PrinterTemplateType type)
        {
            // Relies on the enum's numeric order: Name20 itself and every member with a greater
            // value count as label templates.
            return type >= PrinterTemplateType.Name20;
        }

        public ICommand AddCommand { get; private set; }
        public ICommand EditCommand { get; private set; }
        public ICommand DeleteCommand { get; private set; }
        public ICommand AssociationCommand { get; private set; }

        protected override void InitCommand()
        {
            base.InitCommand();
            AddCommand = new DelegateCommand(obj => AddExecute());
            // Each row command casts its parameter to the printer model; any other argument gives
            // null, and the Execute method returns without doing anything.
            EditCommand = new DelegateCommand(obj => EditExecute(obj as CateringKitchenPrinterModel));
            DeleteCommand = new DelegateCommand(obj => DeleteExecute(obj as CateringKitchenPrinterModel));
            AssociationCommand = new DelegateCommand(obj => AssociationExecute(obj as CateringKitchenPrinterModel));
        }

        protected override void LoadedExecute(object obj)
        {
            base.LoadedExecute(obj);
            Refresh();
        }

        /// <summary>
        /// 从服务器读取打印机 (同时更新全局的打印机配置)
        /// </summary>
        private void Refresh()
        {
            var loading = new Loading();
            loading.Show();
            DataSynchronize.Instance.SyncPrintConfig.Begin(result =>
            {
                // The cancel check comes first, so a cancelled load neither closes the window
                // again nor replaces Printers.
                if (loading.IsCancel)
                    return;
                loading.Close();
                if (!result.IsSucc)
                    TextPrompt.Show(result.Msg, 1000);
                else
                    Printers = result.Data.Where(q => q.sv_print_type == PrintModel).ToList();
            });
        }

        private void AddExecute()
        {
            // New printers get this page's type, one copy, enabled and the current user's id, so
            // after saving they pass this page's Refresh filter.
            var model = new CateringKitchenPrinterModel
            {
                sv_print_type = PrintModel,
                sv_print_count = 1,
                sv_enabled = true,
                user_id = Global.Setting.UserInfo.user_id,
            };
            // Saved = Refresh re-reads the list from the server after a successful save instead of
            // patching the local list.
            new PrinterSettingDetail(model) { Saved = Refresh }.Show();
        }

        private void EditExecute(CateringKitchenPrinterModel model)
        {
            if (model == null) return;
            new PrinterSettingDetail(model) { Saved = Refresh }.Show();
        }

        private void DeleteExecute(CateringKitchenPrinterModel model)
        {
            if (model == null) return;
            new Confirm
            {
                Titel = "删除打印机",
                Msg = "确定删除打印机[" + model.sv_printer_name + "]？",
                Confirmed = () => Delete(model)
            }.Show();
        }

        private void Delete(CateringKitchenPrinterModel model)
        {
            var loading = new Loading();
            loading.Show();
            // The delete request runs off the UI thread; DispatcherHelper.Invoke brings its result
            // back before any window or prompt is touched.
            ThreadHelper.CreateThread(() =>
            {
                var result = PrintService.DeletePrinterModel(Global.Setting.Token, model.sv_printer_id);
                DispatcherHelper.Invoke(() =>
                {
                    if (loading.IsCancel)
                        return;
                    loading.Close();
                    if (!result.IsSucc)
                        TextPrompt.Show(result.Msg, 1000);
                    else
                    {
                        TextPrompt.Show("删除成功", 1000);
                        // On success the whole list is reloaded from the server rather than
                        // removing the row locally.
                        Refresh();
                    }
                });
            });
        }

        private void AssociationExecute(CateringKitchenPrinterModel model)
        {
            if (model == null) return;
            new View.Print.PrinterAssociation(model.sv_printer_id).Show();
        }

        /// <summary>
        /// 打印机类型 (sv_print_type)
        /// </summary>
        public int PrintModel { get; set; }

        /// <summary>
        /// 该类型的打印机
        /// </summary>
        public List<CateringKitchenPrinterModel> Printers { get { return printers; } set { if (Set(ref printers, value)) { } } }

        /// <summary>
        /// Starts as an empty list so bindings have a non-null source before the first Refresh
        /// completes.
        /// </summary>
        private List<CateringKitchenPrinterModel> printers = new List<CateringKitchenPrinterModel>();
    }
}
