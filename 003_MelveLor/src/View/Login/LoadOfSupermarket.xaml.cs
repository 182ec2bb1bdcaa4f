using MelveLor.View.Controls;
using System.Windows;
using System.Windows.Controls;
using Control = System.Windows.Controls.Control;

using Selvania.Model;
using Selvania.Common;
using Selvania.DAL;

namespace MelveLor.View.Login
{
    /// <summary>
    /// LoadOfSupermarket.xaml 的交互逻辑
    /// </summary>
    public partial class LoadOfSupermarket : UserControl
    {
        /// <summary>
        /// Login view that LoginMain shows for the supermarket and electric industry types.
        /// </summary>
        public LoadOfSupermarket()
        {
            InitializeComponent();
        }
    }
}
