/*
 * Keeps the left-hand list of products whose IsMinqing flag is set in step with the global product
 * list, and passes the user's actions on to handlers supplied by the owner. The constructor
 * subscribes to change notifications from Global.Setting. A change to its Products property
 * schedules UpdateDelay, which rebuilds the list when the system is idle. The commands do no work
 * themselves: they only invoke the Modify, Clear, ClearAll and Search delegates, so nothing
 * happens until the owning view assigns those delegates.
 */
using Selvania.Common;
using Selvania.Model;
using MelveLor.Command;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;

namespace MelveLor.ViewModel.Minqing
{
    /// <summary>
    /// 沽清列表（左栏）对应的控制器
    /// </summary>
    public sealed class MinqingLeftController : ViewModelBase
    {
        public MinqingLeftController()
        {
            // 商品列表被替换（设置沽清、取消沽清、同步）后刷新沽清列表
            Global.Setting.PropertyChanged += Setting_PropertyChanged;
        }

        #region ICommand

        /// <summary>
        /// 修改沽清数量
        /// </summary>
        public ICommand ModifyCommand { get; private set; }
        /// <summary>
        /// 取消单个商品沽清
        /// </summary>
        public ICommand ClearCommand { get; private set; }
        /// <summary>
        /// 取消全部沽清
        /// </summary>
        public ICommand ClearAllCommand { get; private set; }
        /// <summary>
        /// 搜索商品
        /// </summary>
        public ICommand SearchCommand { get; private set; }

        protected override void InitCommand()
        {
            base.InitCommand();
            // The parameter is cast with as, so Modify receives null when the parameter is not a
            // Product.
            ModifyCommand = new DelegateCommand(obj => Modify?.Invoke(obj as Product));
            ClearCommand = new DelegateCommand(obj =>
            {
                var product = obj as Product;
                if (product != null) Clear?.Invoke(product);
            });
            ClearAllCommand = new DelegateCommand(obj =>
            {
                // ToList hands ClearAll a separate copy, so the handler can cause Products to be
                // replaced without changing the list it was given. With an empty list the handler
                // is not called at all.
                if (Products.Count > 0) ClearAll?.Invoke(Products.ToList());
            });
            SearchCommand = new DelegateCommand(obj => Search?.Invoke(SearchText));
        }

        #endregion

        private void Setting_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only a change to the Products setting triggers a refresh; notifications for any
            // other setting are ignored.
            if (e.PropertyName == nameof(SettingInfo.Products))
                UpdateDelay();
        }

        /// <summary>
        /// 空闲时按全局商品列表刷新沽清列表
        /// </summary>
        public void UpdateDelay()
        {
            // Appending GetHashCode() gives each controller instance its own task name.
            DispatcherHelper.RunInSystemIdle(new DelegateInfo
            {
                Name = "刷新沽清列表" + GetHashCode(),
                Task = new Action(() =>
                {
                    // A null global list becomes an empty list, so Products is never null after a
                    // refresh. A new list is assigned rather than the old one being edited, so the
                    // setter runs with a different value.
                    Products = (Global.Setting.Products ?? new List<Product>()).Where(q => q.IsMinqing).ToList();
                })
            });
        }

        #region 属性

        /// <summary>
        /// 修改沽清数量时执行
        /// </summary>
        public Action<Product> Modify { get; set; }
        /// <summary>
        /// 取消单个沽清时执行
        /// </summary>
        public Action<Product> Clear { get; set; }
        /// <summary>
        /// 取消全部沽清时执行
        /// </summary>
        public Action<List<Product>> ClearAll { get; set; }
        /// <summary>
        /// 搜索时执行
        /// </summary>
        public Action<string> Search { get; set; }

        private List<Product> products = new List<Product>();
        /// <summary>
        /// 沽清商品列表
        /// </summary>
        public List<Product> Products
        {
            get { return products; }
            set { Set(ref products, value); }
        }

        private string searchText;
        /// <summary>
        /// 搜索内容（名称、条码）
        /// </summary>
        public string SearchText
        {
            get { return searchText; }
            set { Set(ref searchText, value); }
        }

        #endregion
    }
}
