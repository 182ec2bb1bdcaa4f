/*
 * Code-behind for a user control that only loads its XAML content.
 */
namespace MelveLor
{
    using System.Windows;

    public partial class CloseButton : System.Windows.Controls.UserControl
    {
        public CloseButton()
        {            
            InitializeComponent();
        }
    }
}
