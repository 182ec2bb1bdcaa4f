/*
 * Once loaded with a PageInfo that has blocks, it shows the bottom text box only when the last
 * block is named Footer and binds that box two-way to the block's first inline text.
 */
using Selvania.Model;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace MelveLor.View.Print.PrintTemplateSetting
{
    public partial class SettingOfPageInfo : UserControl
    {
        public SettingOfPageInfo()
        {
            InitializeComponent();
            this.Loaded += SettingOfPageInfo_Loaded;
        }

        private void SettingOfPageInfo_Loaded(object sender, RoutedEventArgs e)
        {
            var pageInfo = this.DataContext as PageInfo;
            // DataContext must be a PageInfo here. When there are no blocks yet, the handler stays
            // attached, so a later Loaded event tries again.
            if (pageInfo.Blocks == null || pageInfo.Blocks.Count == 0) return;
            // Detached only after blocks exist, so the binding is set up at most once.
            this.Loaded -= SettingOfPageInfo_Loaded;
            var blockInfo = pageInfo.Blocks.Last();
            var visible = blockInfo.Name == "Footer";
            border_bottom.Visibility = visible ? Visibility.Visible : Visibility.Hidden;
            if (visible)
            {
                // PropertyChanged pushes every keystroke into the footer's first inline, which
                // must exist.
                var binding = new System.Windows.Data.Binding("Text")
                {
                    Source = blockInfo.InLines[0],
                    UpdateSourceTrigger = System.Windows.Data.UpdateSourceTrigger.PropertyChanged,
                    Mode = System.Windows.Data.BindingMode.TwoWay
                };
                input_bottom.SetBinding(TextBox.TextProperty, binding);
            }
        }
    }
}
