/*
 * Shows product categories as a set of radio buttons in one of two layouts: Mode 0 is a single
 * scrolling row with previous and next repeat buttons, Mode 1 is a wrapping grid of equal-width
 * buttons. The Loaded event and changes to Mode, Categorys or CategoryId all call Init, which
 * queues a rebuild through RunInSystemIdle. The rebuild makes one RadioButton per category.
 * Clicking a category writes its OnlineId into CategoryId, which queues another rebuild, and then
 * calls Selected. The All button returns CategoryId to -1 and calls SelectedAll.
 */
using Selvania.IBLL;
using Selvania.Model;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;

//分类选择器
namespace MelveLor.View.Counter
{
    /// <summary>
    /// 请将分类的数据源放到Categorys依赖属性中
    /// </summary>
    public partial class CategorySelector : UserControl
    {
        /// <summary>
        /// Chooses the layout: 0 for the scrolling row and 1 for the wrapping grid. Init changes
        /// neither panel for any other value.
        /// </summary>
        public int Mode
        {
            get { return (int)GetValue(ModeProperty); }
            set { SetValue(ModeProperty, value); }
        }

        private static void OnModeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            CategorySelector selector = d as CategorySelector;
            selector.Init();
        }

        public Visibility DirecteButtonVisibility
        {
            get { return (Visibility)GetValue(DirecteButtonVisibilityProperty); }
            set { SetValue(DirecteButtonVisibilityProperty, value); }
        }

        public Style DirecteButtonStyle
        {
            get { return (Style)GetValue(DirecteButtonStyleProperty); }
            set { SetValue(DirecteButtonStyleProperty, value); }
        }

        public Visibility AllButtonVisibility
        {
            get { return (Visibility)GetValue(AllButtonVisibilityProperty); }
            set { SetValue(AllButtonVisibilityProperty, value); }
        }

        public Visibility AddButtonVisibility
        {
            get { return (Visibility)GetValue(AddButtonVisibilityProperty); }
            set { SetValue(AddButtonVisibilityProperty, value); }
        }

        public Style AddButtonStyle
        {
            get { return (Style)GetValue(AddButtonStyleProperty); }
            set { SetValue(AddButtonStyleProperty, value); }
        }

        public Style CategoryButtonStyle
        {
            get { return (Style)GetValue(CategoryButtonStyleProperty); }
            set { SetValue(CategoryButtonStyleProperty, value); }
        }

        public double ButtonHeight
        {
            get { return (double)GetValue(ButtonHeightProperty); }
            set { SetValue(ButtonHeightProperty, value); }
        }

        /// <summary>
        /// Only a new list reference raises this callback. Adding items to or removing items from
        /// the current list does not rebuild the buttons.
        /// </summary>
        private static void OnCategorysChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            CategorySelector selector = d as CategorySelector;
            selector.Init();
        }
        public List<ProductCategory> Categorys
        {
            get { return (List<ProductCategory>)GetValue(CategorysProperty); }
            set { SetValue(CategorysProperty, value); }
        }

        /// <summary>
        /// Fallback styles read from this control's resources in the constructor, used whenever the
        /// matching style property is null. The direction buttons and the add button share one
        /// default.
        /// </summary>
        Style defaultDirecteButtonStyle;
        Style defaultAddButtonStyle;
        Style defaultCategoryButtonStyle;
        /// <summary>
        /// This also runs after a category click sets CategoryId, so a selection rebuilds every
        /// button to refresh its checked state. Clicking the already selected category leaves the
        /// value unchanged and does not rebuild.
        /// </summary>
        private static void OnCategoryIdChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            CategorySelector selector = d as CategorySelector;
            selector.Init();
        }
        /// <summary>
        /// OnlineId of the checked category. The default of -1 means All is checked.
        /// </summary>
        public int CategoryId
        {
            get { return (int)GetValue(CategoryIdProperty); }
            set { SetValue(CategoryIdProperty, value); }
        }

        public CategorySelector()
        {
            InitializeComponent();
            DataContext = this;

            defaultDirecteButtonStyle = defaultAddButtonStyle = this.Resources["ButtonStyle"] as Style;
            defaultCategoryButtonStyle = this.Resources["RadioButtonStyle"] as Style;
            // Defaults never raise change callbacks, so Loaded is what builds a selector whose
            // properties were never set.
            this.Loaded += OnLoaded;
            panel.SizeChanged += Panel_SizeChanged;
        }

        private void Panel_SizeChanged(object sender
            , SizeChangedEventArgs e)
        {
            // The task name includes this instance's hash code, so each selector's task is named
            // separately.
            Selvania.Common.DispatcherHelper.RunInSystemIdle(new DelegateInfo()
            {
                Name = "计算分类栏大小" + GetHashCode().ToString(),
                Task = new Action(() =>
                {

                    double len = 0;
                    var columns = new List<double>();
                    CalculateColumns(panel, ref len, 0, ref columns);
                    scroll_category_first.Columns = columns;
                })
            });
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            Init();
        }
        public void Init()
        {
            // Mode, Categorys and CategoryId are read inside the queued task, so the task uses
            // whatever values they hold when it runs.
            Selvania.Common.DispatcherHelper.RunInSystemIdle(new DelegateInfo()
            {
                Name = "初始化分类" + GetHashCode().ToString(),
                Task = new Action(() =>
                {
                    switch (Mode)
                    {
                        case 0:
                            dock_one.Visibility = Visibility.Visible;
                            wrap_two.Visibility = Visibility.Collapsed;
                            InitOne();
                            break;
                        case 1:
                            dock_one.Visibility = Visibility.Collapsed;
                            wrap_two.Visibility = Visibility.Visible;
                            InitTwo();
                            break;
                    }
                })
            });
        }

        private void InitOne()
        {
            RepeatButton btn_prev = this.btn_prev;
            RepeatButton btn_next = this.btn_next;
            // A style set explicitly takes precedence over the default. Clearing a style property
            // only takes effect at the next Init.
            btn_prev.Style = btn_next.Style = DirecteButtonStyle ?? defaultDirecteButtonStyle;
            btn_add_one.Style = AddButtonStyle ?? defaultAddButtonStyle;
            var style = CategoryButtonStyle ?? defaultCategoryButtonStyle;
            radio_all_one.Style = style;
            radio_all_one.IsChecked = CategoryId == -1;
            // The old buttons are cleared before the null check, so a null Categorys leaves no
            // category buttons.
            panel_categorys.Children.Clear();
            if (Categorys == null)
                return;
            foreach (var item in Categorys)
            {
                // GroupName makes the category buttons exclusive of one another. DataContext
                // carries the ProductCategory that Radio_Click reads back.
                RadioButton radioButton = new RadioButton()
                {
                    Content = item.Name,
                    Style = style,
                    IsChecked = item.OnlineId == CategoryId,
                    DataContext = item,
                    MinWidth = 120,
                    Margin = new Thickness(1, 0, 1, 0),
                    GroupName = "category"
                };
                radioButton.Click += Radio_Click;
                panel_categorys.Children.Add(radioButton);
            }
        }

        private void InitTwo()
        {
            btn_add_two.Style = AddButtonStyle ?? defaultAddButtonStyle;
            var style = CategoryButtonStyle ?? defaultCategoryButtonStyle;
            radio_all_two.Style = style;
            if (CategoryId == -1)
                radio_all_two.IsChecked = true;

            // Splits wrap_two into equal columns. For ActualWidth 500, 500/122 truncates to 4
            // columns of 125 each, and subtracting 2 for the 1-pixel margins gives 123. Below 122,
            // including 0 before layout, the width stays 122 and becomes 120.
            double width = 122;
            if (wrap_two.ActualWidth >= width)
                width = wrap_two.ActualWidth / (int)(wrap_two.ActualWidth / width);
            width -= 2;
            btn_add_two.Width = radio_all_two.Width = width;
            // Keeps the first and last children of wrap_two and removes every child between them.
            // The loop then inserts at index i+1, so the categories sit between those two children
            // in list order.
            wrap_two.Children.RemoveRange(1, wrap_two.Children.Count - 2);
            if (Categorys == null)
                return;

            for (int i = 0; i < Categorys.Count; i++)
            {
                RadioButton radioButton = new RadioButton()
                {
                    Content = Categorys[i].Name,
                    Style = style,
                    IsChecked = Categorys[i].OnlineId == CategoryId,
                    DataContext = Categorys[i],
                    Width = width,
                    Margin = new Thickness(1),
                };
                // The height follows ButtonHeight, which defaults to 50, so later changes resize
                // the buttons without a rebuild.
                radioButton.SetBinding(RadioButton.HeightProperty, new Binding("ButtonHeight") { Source = this });
                radioButton.Click += Radio_Click;
                wrap_two.Children.Insert(i + 1, radioButton);
            }
        }
        /// <summary>
        /// Walks panel and any nested panels depth first, appending the running x offset at which
        /// each non-panel child starts. Example: panel left margin 0, and children A and B each
        /// with margins of 1 on left and right, A with ActualWidth 100. A gives 0+1+0 = 1 and width
        /// becomes 101. B gives 1+101+1+0 = 103, so columns is [1, 103].
        /// </summary>
        private void CalculateColumns(Panel panel, ref double len, double width, ref List<double> columns)
        {
            if (panel.Children.Count == 0)
                return;
            // cellWidth holds this panel's left margin and is added once for every child.
            double cellWidth = panel.Margin.Left;

            foreach (FrameworkElement element in panel.Children)
            {
                if (element is Panel)
                {
                    // width is passed by value, so the widths of a nested panel's children do not
                    // carry back to the outer loop. len and columns are shared by ref.
                    CalculateColumns(element as Panel, ref len, width, ref columns);
                }
                else
                {
                    len += width + element.Margin.Left + cellWidth;
                    columns.Add(len);
                    width = element.ActualWidth + element.Margin.Right;
                }
            }
        }
        /// <summary>
        /// 上一页点击
        /// </summary>
        private void btn_prev_Click(object sender, RoutedEventArgs e)
        {
            scroll_category_first.Prev();
        }
        /// <summary>
        /// 下一页点击
        /// </summary>
        private void btn_next_Click(object sender, RoutedEventArgs e)
        {
            scroll_category_first.Next();
        }

        /// <summary>
        /// 分类单选点击
        /// </summary>
        private void Radio_Click(object sender, RoutedEventArgs e)
        {
            // Setting CategoryId queues a rebuild. Selected runs synchronously with the clicked
            // category before that rebuild happens.
            var categoryInfo = (sender as RadioButton).DataContext as ProductCategory;
            this.CategoryId = categoryInfo.OnlineId;
            Selected?.Invoke(categoryInfo);
        }

        private void radio_all_Click(object sender, RoutedEventArgs e)
        {
            // ClearValue returns CategoryId to its default of -1, which queues a rebuild only if a
            // category was selected.
            ClearValue(CategoryIdProperty);
            SelectedAll?.Invoke();
        }

        /// <summary>
        /// 添加点击
        /// </summary>
        private void btn_add_Click(object sender, RoutedEventArgs e)
        {
            Add?.Invoke();
        }

        /// <summary>
        /// 选择了某个分类
        /// </summary>
        public Action<ProductCategory> Selected { get; set; }
        /// <summary>
        /// 用户请求新建分类时触发
        /// </summary>
        public Action Add { get; set; }
        /// <summary>
        /// 选择了全部时执行
        /// </summary>
        public Action SelectedAll { get; set; }

        /// <summary>
        /// No default value is given, so Mode starts at 0, the scrolling-row layout.
        /// </summary>
        public static DependencyProperty ModeProperty =
            DependencyProperty.Register("Mode", typeof(int), typeof(CategorySelector)
                , new PropertyMetadata(OnModeChanged));

        public static DependencyProperty DirecteButtonVisibilityProperty =
            DependencyProperty.Register("DirecteButtonVisiblity", typeof(Visibility), typeof(CategorySelector));
        public static DependencyProperty DirecteButtonStyleProperty =
            DependencyProperty.Register("DirecteButtonStyle", typeof(Style), typeof(CategorySelector));
        public static DependencyProperty AllButtonVisibilityProperty =
            DependencyProperty.Register("AllButtonVisibility", typeof(Visibility), typeof(CategorySelector));
        public static DependencyProperty AddButtonVisibilityProperty =
            DependencyProperty.Register("AddButtonVisibility", typeof(Visibility), typeof(CategorySelector));
        public static DependencyProperty AddButtonStyleProperty =
            DependencyProperty.Register("AddButtonStyle", typeof(Style), typeof(CategorySelector));
        public static DependencyProperty CategoryButtonStyleProperty =
            DependencyProperty.Register("CategoryButtonStyle", typeof(Style), typeof(CategorySelector));
        public static DependencyProperty ButtonHeightProperty =
            DependencyProperty.Register("ButtonHeight", typeof(double), typeof(CategorySelector), new PropertyMetadata(50.0));
        public static DependencyProperty CategorysProperty =
            DependencyProperty.Register("Categorys", typeof(List<ProductCategory>), typeof(CategorySelector)
                , new PropertyMetadata(new List<ProductCategory>(), OnCategorysChanged));
        /// <summary>
        /// The default of -1 matches the All checks in InitOne and InitTwo.
        /// </summary>
        public static DependencyProperty CategoryIdProperty =
            DependencyProperty.Register("CategoryId", typeof(int), typeof(CategorySelector)
                , new PropertyMetadata(-1, OnCategoryIdChanged));
    }
}
