using MelveLor.View.Controls;
using System.Windows;
using System.Windows.Controls;

using Selvania.Model;
using Selvania.Common;
using Selvania.DAL;
using Control = System.Windows.Controls.Control;

namespace MelveLor.View.Login
{
    /// <summary>
    /// LoadOfCatering.xaml 的交互逻辑
    /// </summary>
    public partial class LoadOfCatering : UserControl
    {
        /// <summary>
        /// Login view that LoginMain uses for every industry type except supermarket and electric.
        /// </summary>
        public LoadOfCatering()
        {
            InitializeComponent();
        }
    }
}
