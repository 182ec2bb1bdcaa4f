/*
 * Overlay for registering a member. Show adds it to PublicResources.MainGrid and Close removes it.
 * A NewMemberController built around this view is its data context.
 */
using Selvania.Common;
using Selvania.DAL;
using Selvania.Model;
using System.Windows.Controls;

namespace MelveLor.View.Member
{
    /// <summary>
    /// NewMember.xaml 的交互逻辑
    /// </summary>
    public partial class NewMember : UserControl
    {
        public NewMember()
        {
            InitializeComponent();
            this.DataContext = new ViewModel.Member.NewMemberController(this);
        }

        public void Show()
        {
            PublicResources.MainGrid.Children.Add(this);
        }
        public void Close()
        {
            PublicResources.MainGrid.Children.Remove(this);
        }
    }
}
