/*
 * Lets the user choose which top-level product categories are linked to one printer. On load, it
 * reads that printer's stored PrinterAssociation rows and marks each category whose OnlineId
 * appears in any row's comma-separated CategoryIdJson. The result is exposed as a list of
 * Name/Id/IsSelected dictionaries. SelectCommand keeps IsAllSelected in step with the items, and
 * SelectAllCommand pushes IsAllSelected onto every item. Save sends the selected ids to
 * PrintService.RapidSetProcut, then calls Exiting and starts the printer-association sync.
 */
using Selvania.Common;
using Selvania.DAL;
using Selvania.Model;
using Selvania.Model.Extension;
using Selvania.Model.Map;
using MelveLor.Command;
using MelveLor.View.Controls;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace MelveLor.ViewModel.Print
{
    public sealed class PrinterAssociationController:ViewModelBase
    {
        /// <summary>
        /// printerId filters the associations that are loaded and is written into every part of the
        /// save request.
        /// </summary>
        public PrinterAssociationController(int printerId)
        {
            this.printerId = printerId;
        }
        public ICommand SelectCommand { get; private set; }
        public ICommand SelectAllCommand { get; private set; }
        public ICommand SaveCommand { get; private set; }
        public ICommand ExitCommand { get; private set; }
        protected override void InitCommand()
        {
            base.InitCommand();
            SelectCommand = new DelegateCommand(obj => SelectExecute());
            SelectAllCommand = new DelegateCommand(obj => SelectAllExecute());
            SaveCommand = new DelegateCommand(obj => SaveExecute());
            ExitCommand = new DelegateCommand(obj => ExitExecute());
        }

        protected override void LoadedExecute(object obj)
        {
            base.LoadedExecute(obj);
            ThreadHelper.CreateThread(() =>
            {
                List<PrinterAssociation> associations = null;
                using (var db = new DataBase())
                {
                    // Rows with a null or empty CategoryIdJson are excluded here, so the Split
                    // below never runs on a null string.
                    associations = db.Set<PrinterAssociation>().Where(q => q.IsDeleted == false && q.PrinterId == printerId && !string.IsNullOrEmpty(q.CategoryIdJson)).ToList();
                }
                DispatcherHelper.Invoke(() =>
                {
                    var list = new List<Dictionary<string, object>>();
                    // Only categories with ParentId 0 are listed, so child categories never get an
                    // entry.
                    var l = Global.Setting.ProductCategories.Where(q => q.ParentId == 0).ToList();
                    foreach (var category in l)
                    {
                        // Split yields exact tokens, so CategoryIdJson "3,7,12" selects OnlineId 7
                        // or 12 but not 1 or 2. A space after a comma, as in "3, 7", makes the
                        // token " 7", which does not match 7.
                        var isSelected = associations.Any(q => q.CategoryIdJson.Split(',').Contains(category.OnlineId.ToString()));
                        var item = new Dictionary<string, object>
                        {
                            {"Name",category.Name },
                            {"Id",category.OnlineId },
                            {"IsSelected",isSelected },
                        };
                        list.Add(item);
                    }
                    CategoryList = list;
                    // All returns true on an empty list, so with no top-level categories
                    // IsAllSelected starts as true.
                    IsAllSelected = CategoryList.All(q => (bool)q["IsSelected"]);
                });
            });
        }

        /// <summary>
        /// Recomputes IsAllSelected from the items' current IsSelected values without changing the
        /// items.
        /// </summary>
        void SelectExecute()
        {
            IsAllSelected = CategoryList.All(q => (bool)q["IsSelected"]);
        }

        void SelectAllExecute()
        {
            // ToList makes a new List object holding the same dictionaries. The dictionaries are
            // changed in place, and the new list is assigned so that CategoryList receives a
            // different reference from the one it held.
            var list = CategoryList.ToList();
            list.ForEach(item => item["IsSelected"] = IsAllSelected);
            CategoryList = list;
        }

        void SaveExecute()
        {
            // Only selected items are sent. An empty selection shows a prompt and sends nothing.
            var categorys = CategoryList.Where(q => (bool)q["IsSelected"]).ToList();
            if (categorys.Count == 0)
            {
                TextPrompt.Show("请选择关联方案!", 1000);
            }
            else
            {
                var loading = new Loading();
                loading.Show();
                ThreadHelper.CreateThread(() =>
                {
                    var associationList = new List<RapidSetProcutCategoryModel>();
                    foreach (var category in categorys)
                    {
                        // The cast unboxes the value stored under "Id" from category.OnlineId, so
                        // that value must be an int for the cast to succeed.
                        associationList.Add(new RapidSetProcutCategoryModel
                        {
                            ProcutCategoryId = (int)category["Id"],
                            user_id = Global.Setting.UserInfo.user_id,
                            sv_printer_id = printerId,
                        });
                    }
                    var model = new RapidSetProcutModel
                    {
                        ProcutCategoryList = associationList,
                        sv_printer_id = printerId,
                        user_id = Global.Setting.UserInfo.user_id,
                    };
                    var res = PrintService.RapidSetProcut(model);
                    DispatcherHelper.Invoke(() =>
                    {
                        // If the Loading window was cancelled, no prompt appears, Exiting is not
                        // called and no sync starts, although the request has already been sent.
                        if (loading.IsCancel)
                            return;
                        loading.Close();
                        TextPrompt.Show(res.succeed ? "关联成功" : "关联失败", 1000);
                        // Exiting and the sync both run whether res.succeed is true or false.
                        ExitExecute();
                        View.More.Synchronize.DataSynchronize.Instance.SyncPrinterAssociation.Begin(null);
                    });
                });
            }
        }

        void ExitExecute()
        {
            // Does nothing when no handler is assigned to Exiting.
            Exiting?.Invoke();
        }

        public List<Dictionary<string, object>> CategoryList { get { return categoryList; } set { if (Set(ref categoryList, value)) { } } }
        public bool IsAllSelected { get { return isAllSelected; } set { if (Set(ref isAllSelected, value)) { } } }
        public Action Exiting { get; set; }

        private List<Dictionary<string,object>> categoryList = new List<Dictionary<string, object>>();
        private bool isAllSelected;
        private int printerId;
    }
}
