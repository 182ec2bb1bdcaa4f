/*
 * Drives the display and editing of a label print template for one PrinterTemplateType. Init fills
 * a single LabelTemplateData with fixed literal values; on load, it is turned into a
 * PageInfoOfLabel that is wrapped in a TemplateOfLabel visual. Clicking inside that visual sets
 * DisplayDataContext to the clicked element's DataContext. The setter then swaps Display to a page
 * editor or a block editor, depending on that object's type. Print and Save pass PageInfo with the
 * type to PrintEn and SaveTemplate, and Refresh rebuilds the visual from the current PageInfo.
 */
using Selvania.Common;
using Selvania.IBLL;
using Selvania.Model;
using Selvania.Model.Extension;
using MelveLor.Command;
using MelveLor.Print;
using MelveLor.View.Controls;
using MelveLor.View.Print.PrintTemplateSetting;
using MelveLor.View.Print.Templates;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;

namespace MelveLor.ViewModel.Print
{
    public sealed class PrintTemplateOfLabelController : ViewModelBase
    {
        public PrintTemplateOfLabelController(PrinterTemplateType type)
        {
            this.type = type;
            Init();
        }

        public ICommand PrintCommand { get; private set; }
        public ICommand SaveCommand { get; private set; }
        public ICommand RefreshCommand { get; private set; }

        protected override void InitCommand()
        {
            base.InitCommand();
            PrintCommand = new DelegateCommand(obj => PrintExecute());
            SaveCommand = new DelegateCommand(obj => SaveExecute());
            RefreshCommand = new DelegateCommand(obj => RefreshExecute());
        }

        /// <summary>
        /// is_default goes straight to ToTemplate. The page itself becomes the first
        /// DisplayDataContext, so the page editor appears as soon as loading finishes.
        /// </summary>
        protected override void LoadedExecute(object obj)
        {
            base.LoadedExecute(obj);
            var is_default = obj.ToObject<bool>();
            var loading = new Loading();
            loading.Show();
            ThreadHelper.CreateThread(() =>
            {
                try
                {
                    PageInfo = ltd.ToTemplate(type, is_default);
                }
                finally
                {
                    // This step runs even if ToTemplate throws; in that case, TemplateOfLabel is
                    // built from whatever PageInfo held before. A cancelled Loading window skips
                    // the whole step.
                    DispatcherHelper.Invoke(() =>
                    {
                        if (loading.IsCancel)
                            return;
                        loading.Close();
                        Template = new TemplateOfLabel(PageInfo);
                        // The handler has to be attached to each new TemplateOfLabel because it is
                        // what moves DisplayDataContext to a clicked block.
                        Template.MouseDown += Template_MouseDown;
                        DisplayDataContext = PageInfo;
                    });
                }
            });
        }

        private void PrintExecute()
        {
            if (PageInfo == null)
            {
                TextPrompt.Show("没有检测到打印模板", 1000);
            }
            else
                PrintEn.Print(PageInfo, type);
        }

        /// <summary>
        /// A null PageInfo is rejected before any Loading window opens or any thread starts.
        /// </summary>
        private void SaveExecute()
        {
            if (PageInfo == null)
            {
                TextPrompt.Show("没有检测到打印模板", 1000);
            }
            else
            {
                var loading = new Loading();
                loading.Show();
                ThreadHelper.CreateThread(() =>
                {
                    var result = PageInfo.SaveTemplate(type);
                    DispatcherHelper.Invoke(() =>
                    {
                        if (loading.IsCancel)
                            return;
                        loading.Close();
                        if (!result.IsSucc)
                        {
                            TextPrompt.Show(result.Msg, 1000);
                        }
                        else
                            TextPrompt.Show("", 1000);
                    });
                });
            }
        }

        /// <summary>
        /// Creates a fresh TemplateOfLabel from the current PageInfo and attaches the click handler
        /// to it. DisplayDataContext, and so Display, keeps its current value.
        /// </summary>
        private void RefreshExecute()
        {
            Template = new TemplateOfLabel(PageInfo);
            Template.MouseDown += Template_MouseDown;
        }

        private void Init()
        {
            var price = 12;
            ltd = new LabelTemplateData
            {
                ShopName = "店铺名称（广州店）",
                NumberOfDishes = "1/1",
                Title = "原味奶茶",
                Taste = new List<string>() { "大杯", "少冰", "微糖" },
                UnitPrice = 18,
                UnitPriceOfMember = price,
                TotalPrice = 18,
                SerialNo = "A019",
                OrderNo = "0143",
                TableNo = "2",
                Phone = "020-0000000",
                OrderTime = DateTime.Now,
                Address = "示例市示例区示例广场200号",
                ShelfLife = "12小时",
                ProductionDate = DateTime.Now,
                ProductionAddress = "示例市示例区示例广场200号",
                Barcode = "1234567890123",
            };
        }

        /// <summary>
        /// e.OriginalSource is the innermost element that was hit, not the TemplateOfLabel itself,
        /// so its DataContext is whatever that element is bound to.
        /// </summary>
        private void Template_MouseDown(object sender, MouseButtonEventArgs e)
        {
            DisplayDataContext = (e.OriginalSource as FrameworkElement).DataContext;
        }

        /// <summary>
        /// PageInfoOfLabel is tested before BlockInfoOfLabel. If DisplayDataContext is neither
        /// type, or is null, Display keeps the previous editor.
        /// </summary>
        void OnDisplayDataContextChanged()
        {
            var obj = DisplayDataContext as PageInfoOfLabel;
            if (obj != null)
                Display = new SettingOfPageInfoOfLabel(obj);
            else
            {
                var obj2 = DisplayDataContext as BlockInfoOfLabel;
                if (obj2 != null)
                    Display = new SettingOfBlockInfoOfLabel(obj2);
            }
        }

        public FrameworkElement Display { get { return display; } set { if (Set(ref display, value)) { } } }
        public TemplateOfLabel Template { get { return template; } set { if (Set(ref template, value)) { } } }
        public PageInfoOfLabel PageInfo { get { return pageInfo; } set { if (Set(ref pageInfo, value)) { } } }
        /// <summary>
        /// OnDisplayDataContextChanged runs only when Set returns true.
        /// </summary>
        public object DisplayDataContext { get { return displayDataContext; } set { if (Set(ref displayDataContext, value)) { OnDisplayDataContextChanged(); } } }

        private FrameworkElement display;
        private TemplateOfLabel template;
        private PageInfoOfLabel pageInfo;
        private object displayDataContext;
        /// <summary>
        /// Set once in the constructor and passed unchanged to ToTemplate, PrintEn.Print and
        /// SaveTemplate.
        /// </summary>
        private PrinterTemplateType type;
        private LabelTemplateData ltd;
    }
}
