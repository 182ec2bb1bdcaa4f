/*
 * Shows the settings panel for one label block, bound to that block. A text block shows its own
 * text as the heading, a barcode block shows a fixed heading and has its font settings hidden.
 */
using System.Windows;
using System.Windows.Controls;
using Selvania.Model;

namespace MelveLor.View.Print.PrintTemplateSetting
{
    /// <summary>
    /// SettingOfBlockInfoOfLabel.xaml 的交互逻辑
    /// </summary>
    public partial class SettingOfBlockInfoOfLabel : UserControl
    {
        BlockInfoOfLabel block;  // 所属区块

        public SettingOfBlockInfoOfLabel(BlockInfoOfLabel block)
        {
            InitializeComponent();
            DataContext = this.block = block;
            Loaded += OnLoaded;
            // Only text blocks keep the font settings visible.
            if (block.Type == BlockOfLabelType.Barcode)
                setting_font.Visibility = Visibility.Collapsed;
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // For block types other than Text and Barcode, the heading is left as the XAML sets
            // it.
            switch (block.Type)
            {
                case BlockOfLabelType.Text:
                    txt_title.Text = block.Text;
                    break;
                case BlockOfLabelType.Barcode:
                    txt_title.Text = "条形码设置";
                    break;
            }
        }
    }
}
