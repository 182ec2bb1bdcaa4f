/*
 * Panel for creating a product category. Show adds it to PublicResources.MainGrid and Close
 * removes it. Its NewCategoryController receives this view plus Depth and ParentId, which default
 * to 1 and 0. Completed holds an Action taking a ProductCategory.
 */
using Selvania.Common;
using Selvania.Model;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace MelveLor.View.Counter
{
    /// <summary>
    /// NewCategory.xaml 的交互逻辑
    /// </summary>
    public partial class NewCategory : UserControl
    {
        public NewCategory(int depth = 1, int parentId = 0)
        {
            InitializeComponent();
            this.DataContext = new ViewModel.Counter.NewCategoryController(this)
            {
                Depth = depth,
                ParentId = parentId
            };
        }

        public void Show()
        {
            PublicResources.MainGrid.Children.Add(this);
        }
        public void Close()
        {
            PublicResources.MainGrid.Children.Remove(this);
        }

        public Action<ProductCategory> Completed { set; get; }
    }
}
