/*
 * A user control that holds a page count. Nothing in this class reads the count or changes the
 * display.
 */
using System.Windows;
using System.Windows.Controls;

namespace MelveLor
{
    /// <summary>
    /// PageControl.xaml 的交互逻辑
    /// </summary>
    public partial class PageControl : UserControl
    {
        private int pageCount = 0;
        public PageControl()
        {
            InitializeComponent();
        }
        /// <summary>
        /// A plain stored value that starts at 0.
        /// </summary>
        public int PageCount
        {
            get { return pageCount; }
            set { pageCount = value; }
        }
    }
}
