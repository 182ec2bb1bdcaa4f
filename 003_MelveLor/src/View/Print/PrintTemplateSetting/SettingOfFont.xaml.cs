/*
 * Font settings panel whose font list is filled from FontHelper.GetFontNames when the control is
 * built.
 */
using Selvania.Common;
using System.Windows.Controls;
using System.Windows;

namespace MelveLor.View.Print.PrintTemplateSetting
{
    /// <summary>
    /// SettingOfFont.xaml 的交互逻辑
    /// </summary>
    public partial class SettingOfFont : UserControl
    {
        public SettingOfFont()
        {
            InitializeComponent();
            fonts.ItemsSource = FontHelper.GetFontNames();
        }
    }
}
