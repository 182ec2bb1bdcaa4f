/*
 * A user control whose code-behind only loads its XAML layout.
 */
using System.Windows.Controls;

namespace MelveLor.View.More
{
    public partial class ShopInfo : UserControl
    {
        public ShopInfo()
        {
            InitializeComponent();
        }
    }
}
