/*
 * A user control whose code-behind only loads its XAML-defined layout.
 */
using System.Windows.Controls;

namespace MelveLor.View.More
{
    public partial class HardwareSetting : UserControl
    {
        public HardwareSetting()
        {
            InitializeComponent();
        }
    }
}
