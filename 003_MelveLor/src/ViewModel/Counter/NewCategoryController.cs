/*
 * Controller for the new-category dialog. Confirm checks the name and builds a ProductCategory,
 * top-level or a child of ParentId when Depth is 2. It saves the category through
 * ProductService.SaveCategory on a worker thread while a Loading window shows. On success it runs
 * the category sync. Once the sync finishes, it closes the dialog and passes the synced category
 * to the element's Completed callback. After the user cancels the Loading window, any later result
 * is dropped without a message.
 */
using Selvania.Common;
using Selvania.Model;
using MelveLor.Command;
using MelveLor.View.Controls;
using MelveLor.View.More.Synchronize;
using System;
using System.Linq;
using System.Windows.Input;

namespace MelveLor.ViewModel.Counter
{
    /// <summary>
    /// 新分类对应的控制器
    /// </summary>
    public sealed class NewCategoryController : ViewModelBase
    {
        #region Fields

        private string name;
        /// <summary>
        /// New categories are top-level by default.
        /// </summary>
        private int depth = 1;

        /// <summary>
        /// The dialog view, used to close it and to reach its Completed callback.
        /// </summary>
        private MelveLor.View.Counter.NewCategory element;

        #endregion

        #region Constructors

        public NewCategoryController(MelveLor.View.Counter.NewCategory element)
        {
            this.element = element;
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

            CloseCommand = new DelegateCommand(obj => element.Close());
            ConfirmCommand = new DelegateCommand(obj => ConfirmExecute());
        }

        #endregion

        #region Command Method

        /// <summary>
        /// 保存分类, 成功后重新同步分类, 同步完成再关闭并回调
        /// </summary>
        private void ConfirmExecute()
        {
            // Names of only whitespace are rejected; the stored name is trimmed.
            if (string.IsNullOrWhiteSpace(Name))
            {
                TextPrompt.Show("请输入分类名称", 1000);
                return;
            }

            // ParentId is ignored unless Depth is 2, so a level-1 category always gets ParentId 0.
            var category = new ProductCategory
            {
                Name = Name.Trim(),
                ParentId = Depth == 2 ? ParentId : 0,
                IsEnabled = true,
                UserId = Global.Setting.UserInfo.user_id,
            };
            var loading = new Loading("正在保存...");
            loading.Show();
            ThreadHelper.CreateThread(() =>
            {
                // An exception becomes a failed result with a fixed message, so the UI side
                // handles errors on one path.
                ResultInfo<bool> result;
                try
                {
                    result = Selvania.DAL.ProductService.SaveCategory(Global.Setting.Token, category);
                }
                catch (Exception ex)
                {
                    AppLogger.Error(ex.Message, ex);
                    result = new ResultInfo<bool> { Msg = "保存分类期间，应用程序发生错误" };
                }

                // Runs back on the UI thread because it works with the loading window and the
                // prompts.
                DispatcherHelper.Invoke(() =>
                {
                    if (!result.IsSucc)
                    {
                        // If the user cancelled the loading window, the error is not shown.
                        if (loading.IsCancel) return;
                        loading.Close();
                        TextPrompt.Show(result.Msg, 1000);
                        return;
                    }

                    // The callback's ret is not read; the dialog closes once the sync finishes.
                    DataSynchronize.Instance.SyncProductCategory.Begin(ret =>
                    {
                        if (loading.IsCancel) return;
                        loading.Close();
                        TextPrompt.Show("保存成功", 1000);
                        // Finds the synced copy by name and parent; with duplicate names
                        // LastOrDefault takes the last match, and the local object is used if none
                        // is found.
                        var saved = Global.Setting.ProductCategories.LastOrDefault(q => q.Name == category.Name && q.ParentId == category.ParentId) ?? category;
                        // The dialog closes before Completed is invoked, so the callback runs with
                        // the dialog already gone.
                        element.Close();
                        element.Completed?.Invoke(saved);
                    });
                });
            });
        }

        #endregion

        #region Properties

        /// <summary>
        /// 标题
        /// </summary>
        public string Title
        {
            get { return Depth == 2 ? "新增二级分类" : "新增一级分类"; }
        }

        /// <summary>
        /// 分类名称
        /// </summary>
        public string Name
        {
            get { return name; }
            set { SetWithNotify(value, ref name); }
        }

        /// <summary>
        /// 分类层级（1 一级, 2 二级）
        /// </summary>
        public int Depth
        {
            get { return depth; }
            // Title depends on Depth, so Title is announced again whenever Depth actually changes.
            set { if (SetWithNotify(value, ref depth)) OnPropertyChanged(nameof(Title)); }
        }

        /// <summary>
        /// 上级分类Id
        /// </summary>
        public int ParentId { get; set; }

        #endregion
    }
}
