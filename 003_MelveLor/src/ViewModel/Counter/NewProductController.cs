/*
 * Drives the dialog for creating a new product or dish from the counter. The constructor fills the
 * top-level category list and selects its first entry, and the category setters cascade into the
 * product's category ids and the second-level list. When the view loads, the printer associations
 * are read on a background thread. On confirm, the input is checked and a kitchen printer is bound
 * from the first-level category. The product is then either saved to the server or handed straight
 * back through the view's Completed callback; IsSave picks which.
 */
using Selvania.Common;
using Selvania.Common.ExpressionExt;
using Selvania.Common.IO;
using Selvania.Model;
using Selvania.Model.Map;
using MelveLor.Command;
using MelveLor.View.Controls;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace MelveLor.ViewModel.Counter
{
    /// <summary>
    /// 新商品对应的控制器
    /// </summary>
    public sealed class NewProductController : ViewModelBase
    {
        #region Fields

        /// <summary>
        /// Backing field for Title, which holds "菜品" or "商品" and is reused in every validation
        /// prompt.
        /// </summary>
        private string title;
        private List<ProductCategory> categoriesOfFirst;
        private ProductCategory categoryOfFirst;
        private List<ProductCategory> categoriesOfSecond;
        private ProductCategory categoryOfSecond;
        private bool isMinqing;

        /// <summary>
        /// The owning window; it is closed on cancel and on completion, and its Completed callback
        /// receives the finished product.
        /// </summary>
        private MelveLor.View.Counter.NewProduct element;
        /// <summary>
        /// Filled asynchronously by LoadedExecute and holds only undeleted rows with a category
        /// list; it stays null until that query finishes.
        /// </summary>
        private List<PrinterAssociation> printerAssociations;

        #endregion

        #region Constructors

        public NewProductController(MelveLor.View.Counter.NewProduct element)
        {
            this.element = element;

            // Catering setups call the item a dish, other setups call it a product.
            Title = Global.Setting.IsCatering ? "菜品" : "商品";

            // Top-level categories are those with ParentId 0. Product is already set here because
            // auto-property initializers run before the constructor body.
            CategoriesOfFirst = Global.Setting.ProductCategories.Where(q => q.ParentId == 0).ToList();
            // Going through the property setter runs OnCategoryOfFirstChanged, so the product's
            // first category id and the second-level list are ready before the view binds.
            CategoryOfFirst = CategoriesOfFirst.FirstOrDefault();
        }

        #endregion

        #region ICommand

        /// <summary>
        /// 关闭命令
        /// </summary>
        public ICommand CloseCommand { get; private set; }

        /// <summary>
        /// 确认命令
        /// </summary>
        public ICommand ConfirmCommand { get; private set; }

        /// <summary>
        /// 初始化命令
        /// </summary>
        protected override void InitCommand()
        {
            base.InitCommand();

            CloseCommand = new DelegateCommand(obj => CloseExecute());
            ConfirmCommand = new DelegateCommand(obj => ConfirmExecute());
        }

        #endregion

        #region Override

        /// <summary>
        /// 窗口初始完成时执行
        /// </summary>
        protected override void LoadedExecute(object obj)
        {
            base.LoadedExecute(obj);

            // The database read runs off the UI thread, and the field is only assigned when it
            // completes. PrinterAssociation therefore skips binding if the user confirms first.
            ThreadHelper.CreateThread(() =>
            {
                using (var context = new DataBase())
                {
                    printerAssociations = context.Set<PrinterAssociation>().Where(q => !q.IsDeleted && !string.IsNullOrEmpty(q.CategoryIdJson)).ToList();
                }
            });
        }

        #endregion

        #region Command Method

        /// <summary>
        /// 关闭命令执行
        /// </summary>
        private void CloseExecute()
        {
            element.Close();
        }

        /// <summary>
        /// 确认命令执行
        /// </summary>
        private void ConfirmExecute()
        {
            // Order matters: validation, then printer binding, then either a local hand-back or a
            // server save. Both outcomes carry the printer fields.
            if (!Verify()) return;

            PrinterAssociation();

            // When saving is turned off, no server call is made and the barcode is not required.
            if (!IsSave)
            {
                Completed();
                return;
            }

            Save();
        }

        #endregion

        #region Method

        /// <summary>
        /// 当外层分类发生改变
        /// </summary>
        private void OnCategoryOfFirstChanged()
        {
            // Children are matched on the parent's OnlineId, not on a local key. The second-level
            // choice is reset, which writes 0 into CategoryIdOfSecond through its setter.
            Product.CategoryIdOfFirst = CategoryOfFirst.OnlineId;

            CategoriesOfSecond = Global.Setting.ProductCategories.Where(q => q.ParentId == CategoryOfFirst.OnlineId).ToList();
            CategoryOfSecond = null;
        }

        /// <summary>
        /// 当内层分类发生改变
        /// </summary>
        private void OnCategoryOfSecondChanged()
        {
            // A null second-level selection is stored as 0.
            Product.CategoryIdOfSecond = CategoryOfSecond == null ? 0 : CategoryOfSecond.OnlineId;
        }

        /// <summary>
        /// 验证
        /// </summary>
        /// <returns></returns>
        private bool Verify()
        {
            // The barcode is checked only when the product is actually saved to the server.
            if (IsSave && string.IsNullOrEmpty(Product.BarCode))
            {
                TextPrompt.Show("请输入" + Title + "条码", 1000);
                return false;
            }
            if (string.IsNullOrEmpty(Product.Name))
            {
                TextPrompt.Show("请输入" + Title + "名称", 1000);
                return false;
            }
            // A price of zero or below is treated as missing.
            if (Product.UnitPriceOfOriginal <= 0)
            {
                TextPrompt.Show("请输入" + Title + "售价", 1000);
                return false;
            }

            return true;
        }

        /// <summary>
        /// 绑定商品打印机
        /// </summary>
        private void PrinterAssociation()
        {
            if (printerAssociations == null) return;

            // CategoryIdJson is read as a comma-separated id list and compared as exact strings.
            // For example, "3,12" matches first category 12 but not 1. The first matching
            // association wins.
            var model = printerAssociations.FirstOrDefault(q => q.CategoryIdJson.Split(',').Contains(Product.CategoryIdOfFirst.ToString()));
            if (model == null) return;

            // The association only supplies an id; the IP and port come from the configured
            // printer models, and an unknown id leaves the product unbound.
            var printer = Global.Setting.PrinterModels.FirstOrDefault(q => q.sv_printer_id == model.PrinterId);
            if (printer == null) return;

            Product.PrinterId = printer.sv_printer_id;
            Product.PrinterIp = printer.sv_printer_ip;
            Product.PrinterPort = printer.sv_printer_port.ToObject<int>();
        }

        /// <summary>
        /// 保存
        /// </summary>
        private void Save()
        {
            var loading = new Loading("正在保存...");
            loading.Show();
            ThreadHelper.CreateThread(() =>
            {
                var result = Selvania.DAL.ProductService.AddProductNew(Global.Setting.Token, Product);

                DispatcherHelper.Invoke(() =>
                {
                    // If the loading overlay was cancelled, the result is dropped: no prompt
                    // appears and the window stays open.
                    if (loading.IsCancel) return;
                    loading.Close();
                    if (!result.IsSucc)
                    {
                        TextPrompt.Show(result.Msg, 1000);
                        return;
                    }

                    TextPrompt.Show("保存成功", 1000);

                    Completed();
                });
            });
        }

        /// <summary>
        /// 已完成
        /// </summary>
        private void Completed()
        {
            // The window is closed before the callback runs, so the callback receives the product
            // after the dialog is gone.
            element.Close();
            element.Completed?.Invoke(Product);
        }

        #endregion

        #region Properties

        /// <summary>
        /// 标题
        /// </summary>
        public string Title
        {
            get { return title; }
            set { SetWithNotify(value, ref title); }
        }

        /// <summary>
        /// 商品实例
        /// </summary>
        public Product Product { get; set; } = new Product();

        /// <summary>
        /// 外层分类集合
        /// </summary>
        public List<ProductCategory> CategoriesOfFirst
        {
            get { return categoriesOfFirst; }
            set { SetWithNotify(value, ref categoriesOfFirst); }
        }

        /// <summary>
        /// 外层分类
        /// </summary>
        public ProductCategory CategoryOfFirst
        {
            get { return categoryOfFirst; }
            // The change handler runs only when SetWithNotify reports a change, so reselecting the
            // same category keeps the current second-level choice.
            set { if (SetWithNotify(value, ref categoryOfFirst)) OnCategoryOfFirstChanged(); }
        }

        /// <summary>
        /// 内层分类集合
        /// </summary>
        public List<ProductCategory> CategoriesOfSecond
        {
            get { return categoriesOfSecond; }
            set { SetWithNotify(value, ref categoriesOfSecond); }
        }

        /// <summary>
        /// 内层分类
        /// </summary>
        public ProductCategory CategoryOfSecond
        {
            get { return categoryOfSecond; }
            set { if (SetWithNotify(value, ref categoryOfSecond)) OnCategoryOfSecondChanged(); }
        }

        /// <summary>
        /// 是否保存
        /// </summary>
        private bool isSave = true;
        /// <summary>
        /// Defaults to true, so confirming saves to the server unless the view turns this off.
        /// </summary>
        public bool IsSave
        {
            get { return isSave; }
            set { SetWithNotify(value, ref isSave); }
        }

        /// <summary>
        /// 是否敏感
        /// </summary>
        public bool IsMinqing
        {
            get { return isMinqing; }
            set { SetWithNotify(value, ref isMinqing); }
        }

        #endregion
    }
}
