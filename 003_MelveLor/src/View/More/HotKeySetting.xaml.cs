using Selvania.Common;
using System.Windows.Controls;

namespace MelveLor.View.More
{
    public partial class HotKeySetting : UserControl
    {
        public HotKeySetting()
        {
            InitializeComponent();
            // This is the only row; it shows the key saved under WpfShortcuts/组合支付.
            panel.Children.Add(new HotKeySettingItem("组合支付", DataHelper.GetUserConfigValue("WpfShortcuts", "组合支付")));
        }
    }
}
