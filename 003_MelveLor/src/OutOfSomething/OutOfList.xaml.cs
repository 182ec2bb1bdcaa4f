/*
 * Shows a paged list of products that have a select count, keyed by product_id, and keeps it in
 * step with the product store. Loading and saving run on a worker thread through ThreadHelper, and
 * the results are applied on the UI thread through DispatcherHelper.Invoke. AddItem saves a
 * product when asked to and then adds a new row or refreshes the existing one. Cancelling clears
 * the product's select fields, saves them, removes the row and raises UpdateDishesItem. The search
 * box text is exposed through TextVal, and loadList is raised so the owner can reload.
 */
using Selvania.BLL;
using Selvania.Common;
using Selvania.IBLL;
using Selvania.Model;
using MelveLor.Counter;
using MelveLor.View.Controls;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;

namespace MelveLor.OutOfSomething
{
    /// <summary>
    /// OutOfList.xaml 的交互逻辑
    /// </summary>
    public partial class OutOfList : UserControl
    {
        /// <summary>
        /// Maps product_id to its row. A reload never removes entries; it only collapses rows to
        /// Height 0. An entry is removed only after a cancel has been saved successfully.
        /// </summary>
        Dictionary<int, OutProductItem> listItem = new Dictionary<int, OutProductItem>();

        /// <summary>
        /// Used from both worker threads and the UI thread.
        /// </summary>
        IProductBLL _productbll = new ProductBLL();
        public bool IsPrint = false;
        public OutOfList()
        {
            InitializeComponent();
        }
        public string TextVal
        {
            get { return textBox.Text; }
            set { textBox.Text = value; }
        }
        #region Item事件
        /// <summary>
        /// 改变沽清数量
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void Item_Z_MouseDown(object sender, EventArgs e)
        {
            // Opens an OutOfSetCount overlay for the clicked row's entity. When the overlay raises
            // Z_Ok, C_Z_Ok saves the result through AddItem.
            OutOfSetCount add = new OutOfSetCount((DishesItemEntity)sender);
            add.Z_Ok += new EventHandler(C_Z_Ok);
            PublicResources.MainGrid.Children.Add(add);
        }
        /// <summary>
        /// 改变沽清数量
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void C_Z_Ok(object sender, EventArgs e)
        {
            // The overlay passes the edited entity as sender. AddItem's default isNew of true
            // means it is saved before the row is updated.
            DishesItemEntity _info = (DishesItemEntity)sender;
            AddItem(_info);
        }
        /// <summary>
        /// Raised on the UI thread after a successful cancel, with the cleared sv_product as
        /// sender.
        /// </summary>
        public event EventHandler UpdateDishesItem;
        /// <summary>
        /// 取消沽清
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void Item_Z_Cancel(object sender, EventArgs e)
        {
            // Returns early if the sender is not a row or the row has no product info.
            sv_product entity = (sender as OutProductItem)?.entity.info;
            if (entity == null)
                return;
            // The four select fields are reset on the row's own entity, and that entity is what
            // gets sent to OperateProductExtend.
            entity.sv_select_count = 0;
            entity.sv_select_date = null;
            entity.sv_select_remaining = 0;
            entity.sv_is_select = false;
            ThreadHelper.CreateThread(() =>
            {
                // The save runs off the UI thread. The row and dictionary changes are made inside
                // Invoke because carlist is a UI element.
                CheckResult cr = _productbll.OperateProductExtend(entity);
                DispatcherHelper.Invoke(() =>
                {
                    if (cr.succeed)
                    {
                        // The entry is removed from listItem as well as from carlist, so a later
                        // AddItem for the same product builds a new row instead of updating this
                        // one.
                        listItem.Remove(entity.product_id);
                        carlist.Remove((UIElement)sender);
                        if (UpdateDishesItem != null) UpdateDishesItem(entity, e);
                    }
                    else
                    {
                        PublicResources.MainGrid.Children.Add(new TextPrompt("取消沽清操作失败" + cr.values));
                    }
                });
            });
        }
        #endregion
        #region 列表事件
        /// <summary>
        /// 加载沽清列表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            LoadSelectList();
        }
        public void LoadSelectList()
        {
            ThreadHelper.CreateThread(() =>
            {
                // After the fetch, every existing row is first collapsed to Height 0 on the UI
                // thread. Each returned product is then re-added with isNew false: rows that
                // already exist are expanded back to 57, and new ones are created. Rows for
                // products that are no longer returned stay collapsed. A null list leaves every
                // row collapsed.
                List<sv_product> list = _productbll.GetSelectList();
                DispatcherHelper.Invoke(() =>
                {
                    foreach (var item in listItem.Values)
                    {
                        item.Height = 0;
                    }
                    if (list == null)
                    {
                        return;
                    }
                    foreach (var item in list)
                    {
                        AddItem(new DishesItemEntity { info = item }, false);
                    }
                });
            });
        }
        /// <summary>
        /// 一键取消沽清
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Grid_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (carlist.contentList.Children.Count == 0)
                return;
            // The rows that have product info are collected on the UI thread before the worker
            // starts, so the worker never touches the children collection. The foreach cast
            // expects every child to be an OutProductItem.
            List<OutProductItem> opis = new List<OutProductItem>();
            //生成要清空的数组
            foreach (OutProductItem item in carlist.contentList.Children)
            {
                if (item.entity.info != null)
                    opis.Add(item);
            }
            ThreadHelper.CreateThread(() =>
            {
                // Saves run one after another. Each success removes its row through Invoke. The
                // first failure shows a prompt and the break skips the rest. For example, with
                // five rows where the third save fails, two rows are removed and rows four and
                // five are never sent.
                foreach (OutProductItem item in opis)
                {
                    sv_product entity = item.entity.info;
                    entity.sv_select_count = 0;
                    entity.sv_select_date = null;
                    entity.sv_select_remaining = 0;
                    entity.sv_is_select = false;
                    CheckResult cr = _productbll.OperateProductExtend(entity);
                    if (cr.succeed)
                    {
                        DispatcherHelper.Invoke(() =>
                        {
                            listItem.Remove(entity.product_id);
                            carlist.Remove(item);
                            if (UpdateDishesItem != null) UpdateDishesItem(entity, e);
                        });
                    }
                    else
                    {
                        DispatcherHelper.Invoke(() =>
                        {
                            PublicResources.MainGrid.Children.Add(new TextPrompt("取消沽清操作失败:" + cr.values));
                        });
                        break;
                    }
                }
            });

        }
        #endregion
        #region 分页
        /// <summary>
        /// 下一页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void image2_MouseDown(object sender, MouseButtonEventArgs e)
        {
            ((Panel)sender).Background = new SolidColorBrush(Color.FromRgb(210, 210, 210));
            // The background is darkened on press. up_MouseUp sets it to a lighter grey.
            carlist.NextPage();
        }
        /// <summary>
        /// 上一页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void image2_Copy_MouseDown(object sender, MouseButtonEventArgs e)
        {
            ((Panel)sender).Background = new SolidColorBrush(Color.FromRgb(210, 210, 210));
            carlist.UpPage();
        }
        private void carlist_ChildrenCountChange(object sender, EventArgs e)
        {
            // Shows the current number of children in carlist.contentList as text.
            label1_Copy.Text = carlist.contentList.Children.Count + "";
        }
        #endregion
        #region 公共方法
        /// <summary>
        /// 添加沽清的菜
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public bool AddItem(DishesItemEntity entity, bool isNew = true)
        {
            // Clearing IsSelete on every row first means only the row added or refreshed below
            // ends up selected.
            label_Copy.Visibility = Visibility.Visible;
            label_Copy1.Visibility = Visibility.Visible;
            foreach (OutProductItem item in listItem.Values)
            {
                item.IsSelete = false;
            }
            CheckResult cr = new CheckResult();
            // With isNew true, the product is saved first. If the save fails, a prompt is shown,
            // no row is touched and false is returned. With isNew false, the save is skipped
            // because the data came from the store.
            if (isNew)
            {
                //为沽清表格添加记录
                cr = _productbll.OperateProductExtend(entity.info);

                if (!cr.succeed)
                {
                    PublicResources.MainGrid.Children.Add(new TextPrompt("取消沽清操作失败:" + cr.values));
                }
            }
            else
            {
                cr.succeed = true;
            }
            if (cr.succeed)
            {
                //如果没有包含
                if (!listItem.ContainsKey(entity.info.product_id))
                {
                    OutProductItem item = new OutProductItem(entity, false);
                    item.Z_Cancel += new EventHandler(Item_Z_Cancel);
                    item.Z_MouseDown += new EventHandler(Item_Z_MouseDown);
                    item.IsSelete = true;
                    carlist.Add(item);
                    listItem.Add(entity.info.product_id, item);
                }
                else
                {
                    listItem[entity.info.product_id].entity = entity;
                    listItem[entity.info.product_id].IsSelete = true;
                    listItem[entity.info.product_id].Height = 57;
                }
            }
            // Tells the caller whether the save succeeded. It is always true when isNew is false.
            return cr.succeed;
        }
        #endregion
        #region 事件
        /// <summary>
        /// Raised by the label click and by pressing Enter in textBox. It takes no arguments, so
        /// handlers read the search text through TextVal.
        /// </summary>
        public delegate void LoadList();
        public event LoadList loadList;
        private void label13_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (loadList != null)
            {
                loadList();
            }
        }
        private void image_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Clears the search text only. It does not raise loadList.
            textBox.Text = "";
        }
        private void textBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                if (loadList != null)
                {
                    loadList();
                }
            }
        }
        private void up_MouseUp(object sender, MouseButtonEventArgs e)
        {
            ((Panel)sender).Background = new SolidColorBrush(Color.FromRgb(240, 240, 240));
        }
        #endregion
    }
}
