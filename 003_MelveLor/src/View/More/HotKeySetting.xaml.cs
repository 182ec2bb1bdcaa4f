using System.Windows.Controls;

namespace MelveLor.View.More
{
    public partial class HotKeySetting : UserControl
    {
        public HotKeySetting()
        {
            InitializeComponent();
            // This is the only row, and it starts with no key because key defaults to null.
            panel.Children.Add(new HotKeySettingItem("组合支付"));
        }
    }
}
