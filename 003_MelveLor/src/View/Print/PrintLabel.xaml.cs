/*
 * Wires the label printing view's two category selectors to the PrintLabelController used as
 * DataContext. Once loaded, the first selector lists the enabled top-level categories. Picking one
 * fills the second selector with its child categories. Every pick passes the current pair of
 * category ids to Controller.SetCategory.
 */
using MelveLor.View.Counter;
using MelveLor.ViewModel.Print;
using Selvania.Common;
using Selvania.Model;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace MelveLor.View.Print
{
    /// <summary>
    /// PrintLabel.xaml 的交互逻辑
    /// </summary>
    public partial class PrintLabel : UserControl
    {
        /// <summary>
        /// The layout is in XAML: the left panel, two category selectors and a display area;
        /// the selectors filter the products of the controller.
        /// </summary>
        public PrintLabel()
        {
            InitializeComponent();
            DataContext = Controller = new PrintLabelController();

            Loaded += OnLoaded;
            category_first.Selected += OnCategorySelectedOfFirst;
            category_first.SelectedAll += OnCategorySelectedAllOfFirst;
            category_second.Selected += OnCategorySelectedOfSecond;
        }

        /// <summary>
        /// 相应的控制器
        /// </summary>
        public PrintLabelController Controller { get; }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // Top-level means ParentId 0, and disabled categories are left out.
            category_first.Categorys = Global.Setting.ProductCategories.Where(q => q.ParentId == 0 && q.IsEnabled).ToList();
        }

        private void OnCategorySelectedAllOfFirst()
        {
            category_second.Categorys = new System.Collections.Generic.List<ProductCategory>();
            // Clearing CategoryId drops any second-level pick left over from the previous parent.
            category_second.ClearValue(CategorySelector.CategoryIdProperty);
            // -1 is passed for each level that has no pick.
            Controller.SetCategory(-1, -1);
        }

        private void OnCategorySelectedOfFirst(ProductCategory category)
        {
            category_second.Categorys = Global.Setting.ProductCategories.Where(q => q.ParentId == category.OnlineId).ToList();
            category_second.ClearValue(CategorySelector.CategoryIdProperty);
            Controller.SetCategory(category.OnlineId, -1);
        }

        private void OnCategorySelectedOfSecond(ProductCategory category)
        {
            // Pairs the second-level pick with whatever id the first selector currently holds.
            Controller.SetCategory(category_first.CategoryId, category.OnlineId);
        }
    }
}
