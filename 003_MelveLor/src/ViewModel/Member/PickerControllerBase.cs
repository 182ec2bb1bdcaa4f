/*
 * Shared base for picker dialogs. It holds the search text and builds the search, pick and close
 * commands, and each subclass supplies SearchExecute. Picking a non-null item closes the dialog
 * first, then passes the item to the callback returned by the picked function.
 */
using MelveLor.Command;
using System;
using System.Windows.Input;

namespace MelveLor.ViewModel.Member
{
    /// <summary>
    /// 选择控制器基类 (员工选择、会员选择): 搜索、选择、关闭命令与搜索关键字
    /// </summary>
    /// <typeparam name="T">选择的对象</typeparam>
    public abstract class PickerControllerBase<T> : ViewModelBase where T : class
    {
        #region Fields

        private Action close;
        /// <summary>
        /// A function that returns the callback and is called on each pick, so a callback set after
        /// construction is still used.
        /// </summary>
        private Func<Action<T>> picked;
        private string search;

        #endregion

        #region Constructors

        /// <param name="close">关闭选择界面</param>
        /// <param name="picked">读取选择后的回调 (调用方在界面建好后才设置)</param>
        protected PickerControllerBase(Action close, Func<Action<T>> picked)
        {
            this.close = close;
            this.picked = picked;
        }

        #endregion

        #region ICommand

        /// <summary>
        /// 搜索命令
        /// </summary>
        public ICommand SearchCommand { get; private set; }

        /// <summary>
        /// 选择命令 (参数为选择的对象)
        /// </summary>
        public ICommand PickCommand { get; private set; }

        /// <summary>
        /// 关闭命令
        /// </summary>
        public ICommand CloseCommand { get; private set; }

        /// <summary>
        /// 初始化命令
        /// </summary>
        protected override void InitCommand()
        {
            base.InitCommand();

            SearchCommand = new DelegateCommand(obj => SearchExecute());
            // The parameter is cast with as, so a null or wrong-typed parameter reaches
            // PickExecute as null and is ignored.
            PickCommand = new DelegateCommand(obj => PickExecute(obj as T));
            CloseCommand = new DelegateCommand(obj => close());
        }

        #endregion

        #region Command Method

        /// <summary>
        /// 搜索命令执行
        /// </summary>
        protected abstract void SearchExecute();

        /// <summary>
        /// 选择命令执行
        /// </summary>
        private void PickExecute(T item)
        {
            if (item == null) return;
            close();
            // A null callback is skipped; the dialog is already closed either way.
            picked()?.Invoke(item);
        }

        #endregion

        #region Properties

        /// <summary>
        /// 搜索关键字 (员工: 姓名、工号、手机; 会员: 卡号、姓名、手机)
        /// </summary>
        public string Search
        {
            get { return search; }
            set { SetWithNotify(value, ref search); }
        }

        #endregion
    }
}
