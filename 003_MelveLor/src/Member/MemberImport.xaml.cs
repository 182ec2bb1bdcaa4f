/*
 * Import overlay that closes itself: any mouse press on its Grid removes it from the shared main
 * grid.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace MelveLor.Member {
    /// <summary>
    /// MemberImport.xaml 的交互逻辑
    /// 会员导入界面
    /// </summary>
    public partial class MemberImport : UserControl
    {
        public MemberImport()
        {
            this.InitializeComponent();
        }
        //关闭导表窗口
        private void Grid_MouseDown(object sender, MouseButtonEventArgs e)
        {
            PublicResources.MainGrid.Children.Remove(this);
        }
    }
}
