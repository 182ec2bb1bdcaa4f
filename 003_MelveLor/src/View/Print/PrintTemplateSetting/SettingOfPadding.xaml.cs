/*
 * A user control whose code-behind only loads its XAML-defined layout.
 */
using System.Windows.Controls;

namespace MelveLor.View.Print.PrintTemplateSetting
{
    public partial class SettingOfPadding : UserControl
    {
        public SettingOfPadding()
        {
            InitializeComponent();
        }
    }
}
