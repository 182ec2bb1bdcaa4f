/*
 * A single page-number cell used by the paging control. The page is kept as text and shown once
 * the label loads. SetChoose and SetUnChoose switch between a grey background with white text and
 * a white background with black text. The choose flag they set lets MouseLeave keep the grey
 * background on the selected cell. A click only raises Select, with the cell itself as sender,
 * which paging relies on to read its label.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace MelveLor.Member
{
    /// <summary>
    /// number.xaml 的交互逻辑
    /// </summary>
    public partial class number : UserControl
    {
        private string page;

        private Boolean choose = false;

        /// <summary>
        /// 选中事件
        /// </summary>
        public event EventHandler Select;

        /// <summary>
        /// 构造函数
        /// </summary>
        public number(string page)
        {
            InitializeComponent();
            this.page = page;
        }

        public number(int page)
        {
            InitializeComponent();
            // The int is stored as its decimal text, so both constructors feed the same label and
            // getPage.
            this.page = page.ToString();
        }

        private void label_Loaded(object sender, RoutedEventArgs e)
        {
            label.Text = page;
        }

        /// <summary>
        /// 得到页码
        /// </summary>
        public int getPage()
        {
            // Parses the stored text back. A page string that is not a whole number makes
            // Convert.ToInt32 throw.
            return Convert.ToInt32(page);
        }

        /// <summary>
        /// 设置选中
        /// </summary>
        public void SetChoose()
        {
            choose = true;
            grid.Background = new SolidColorBrush(Color.FromRgb(213, 213, 213));
            label.Foreground = new SolidColorBrush(Color.FromRgb(255, 255, 255));
        }


        /// <summary>
        /// 设置未选中
        /// </summary>
        public void SetUnChoose()
        {
            choose = false;
            grid.Background = new SolidColorBrush(Color.FromRgb(255, 255, 255));
            label.Foreground = new SolidColorBrush(Color.FromRgb(0, 0, 0));
        }

        #region 鼠标事件
        /// <summary>
        /// 鼠标移入
        /// </summary>
        private void UserControl_MouseEnter(object sender, MouseEventArgs e)
        {
            // Hover greys the cell whether or not it is selected.
            grid.Background = new SolidColorBrush(Color.FromRgb(213, 213, 213));
        }


        /// <summary>
        /// 鼠标移出
        /// </summary>
        private void UserControl_MouseLeave(object sender, MouseEventArgs e)
        {
            if (!choose)
            {
                grid.Background = new SolidColorBrush(Color.FromRgb(255, 255, 255));
            }
        }

        /// <summary>
        /// 鼠标点击
        /// </summary>
        private void UserControl_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (Select != null)
            {
                Select(this, e);
            }
        }
        #endregion

    }
}
