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
        /// The layout is entirely in XAML: the left panel, two category selectors and a display
        /// area.
        /// </summary>
        public PrintLabel()
        {
            InitializeComponent();
        }
    }
}
