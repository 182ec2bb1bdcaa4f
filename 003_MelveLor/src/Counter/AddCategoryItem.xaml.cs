/*
 * A form for adding a product category, shown on PublicResources.MainGrid. The constructor's
 * category value picks which of two grid rows is hidden. The save handler checks the input and
 * builds an sv_productcategory. It then calls ProductBLL.OperateProductCategory on a worker thread
 * and handles the result back on the UI thread through DispatcherHelper. On success it runs the
 * product-category synchronization. When that finishes, it raises addCategoryItem, shows a prompt
 * and removes itself from the grid.
 */
using MelveLor.View;
using Selvania.Common;
using Selvania.IBLL;
using Selvania.Model;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace MelveLor.Counter
{
    /// <summary>
    /// AddCategoryItem.xaml 的交互逻辑
    /// </summary>
    public partial class AddCategoryItem : UserControl
    {
        /// <summary>
        /// Mode flag set by the constructor or the Category property. A value of 2 saves the new
        /// category under ClassMenuInfo's categoryid; any other value saves it with parent 0 and
        /// the type chosen in the combo box.
        /// </summary>
        private int _category;
        /// <summary>
        /// Needed when _category is 2: saving reads its categoryid as the parent id, so it must be
        /// set before the save button is used in that mode.
        /// </summary>
        private ClassMenuInfo _classMenuInfo;

        public delegate void FunAddCategoryItem(int category);
        public event FunAddCategoryItem addCategoryItem;

        public AddCategoryItem()
        {
            InitializeComponent();
        }

        public AddCategoryItem(int category)
        {
            InitializeComponent();
            _category = category;
            // Category 1 collapses row 2 to zero height; every other value collapses row 3, so
            // exactly one of the two rows stays visible.
            if (category == 1)
            {
                this.grid.RowDefinitions[2].Height = new System.Windows.GridLength(0);
            }
            else
            {
                this.grid.RowDefinitions[3].Height = new System.Windows.GridLength(0);
            }
        }

        public int Category
        {
            get
            {
                return this._category;
            }
            set
            {
                this._category = value;
            }
        }

        public ClassMenuInfo ClassMenuInfo 
        {
            get
            {
                return this._classMenuInfo;
            }
            set {
                this._classMenuInfo = value;
                // Only a non-null item copies its itemname into tbCategoryText; assigning null
                // keeps the previous text.
                if (this._classMenuInfo != null)
                    this.tbCategoryText.Text = this._classMenuInfo.itemname;
            }
        }


        #region ComboBox

        private void ComboBox_Loaded(object sender, RoutedEventArgs e)
        {
            var items = new System.Collections.ObjectModel.ObservableCollection<ItemObject>();
            // The values "0" and "1" are later turned into producttype_id with Convert.ToInt32
            // when the form is saved.
            items.Add(new ItemObject("产品类型", "0"));
            items.Add(new ItemObject("服务类型", "1"));
            this.productcategory.ItemsSource = items;
            this.productcategory.SelectedValuePath = "Value";
            this.productcategory.DisplayMemberPath = "Text";
        }

        #endregion

        /// <summary>
        /// 关闭添加框
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Close_MouseDown(object sender, MouseButtonEventArgs e)
        {
            PublicResources.MainGrid.Children.Remove(this);
        }


        public void Grid_MouseDown_2(object sender, MouseButtonEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(this.sv_p_name.Text))
            {
                PublicResources.MainGrid.Children.Add(new View.Controls.TextPrompt("分类名称必须输入！", 1000));
                return;
            }
            var pc = new sv_productcategory();
            // In mode 2 the type id is fixed at -1 and the combo box is not checked.
            if (this._category == 2)
            {
                pc.productcategory_id = this.ClassMenuInfo.categoryid;
                //判断是否 为服务类型
                pc.producttype_id = -1;
            }
            else
            {
                //判断是否 为产品类型
                if (this.productcategory.SelectedValue == null)
                {
                    PublicResources.MainGrid.Children.Add(new View.Controls.TextPrompt("分类类型必须选择", 1000));
                    return;
                }
                pc.productcategory_id = 0;
                pc.producttype_id = this.productcategory.SelectedValue == null ? -1 : Convert.ToInt32(this.productcategory.SelectedValue);
            }
            pc.sv_pc_name = this.sv_p_name.Text;

            // The business call runs off the UI thread; every control and MainGrid change is
            // marshalled back through DispatcherHelper.Invoke.
            ThreadHelper.CreateThread(() =>
            {
                IProductBLL blProduct = new Selvania.BLL.ProductBLL();
                CheckResult cr = blProduct.OperateProductCategory(pc);
                DispatcherHelper.Invoke(() =>
                {
                    if (cr.succeed)
                    {
                        // The listener is notified and the form closed only inside the sync
                        // callback, so that happens after the synchronization completes, not
                        // straight after the save.
                        MelveLor.View.More.Synchronize.DataSynchronize.Instance.SyncProductCategory.Begin((result) => {
                            if (addCategoryItem != null)
                                addCategoryItem(this._category);
                            PublicResources.MainGrid.Children.Add(new View.Controls.TextPrompt("添加分类成功！", 1000));
                            PublicResources.MainGrid.Children.Remove(this);
                        });
                    }
                    else
                    {
                        // On failure the form stays open with the server's errmsg appended, so the
                        // user can retry.
                        PublicResources.MainGrid.Children.Add(new View.Controls.TextPrompt("添加分类失败！" + cr.errmsg));
                    }
                });
            });
        }


    }
}
