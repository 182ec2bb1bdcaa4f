/*
 * Page settings panel for a label, and every binding in it resolves against the PageInfoOfLabel
 * passed in.
 */
using System.Windows.Controls;
using Selvania.Model;

namespace MelveLor.View.Print.PrintTemplateSetting
{
    /// <summary>
    /// SettingOfPageInfoOfLabel.xaml 的交互逻辑
    /// </summary>
    public partial class SettingOfPageInfoOfLabel : UserControl
    {
        public SettingOfPageInfoOfLabel(PageInfoOfLabel pageInfo)
        {
            InitializeComponent();
            DataContext = pageInfo;
        }
    }
}
