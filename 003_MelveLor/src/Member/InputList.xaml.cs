/*
 * Code-behind that only loads the control's XAML layout and has no logic of its own.
 */
using System.Windows;
using System.Windows.Controls;


namespace MelveLor.Member
{
    /// <summary>
    /// InputList.xaml 的交互逻辑
    /// </summary>
    public partial class InputList : UserControl
    {
        public InputList()
        {
            InitializeComponent();
        }
    }
}
