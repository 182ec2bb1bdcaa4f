/*
 * Shows one member as a selectable row and hands the chosen member to whoever subscribes to
 * getSelectMember. Assigning Member fills card number, name, mobile, level name, available points
 * and available amount, and turns lblOper into a coloured select link. A click first refuses cards
 * that are overdue, deleted or have status 1, posting a TextPrompt on PublicResources.MainGrid.
 * Only a member passing all three checks is passed on to the event.
 */
using Selvania.Model;
using Selvania.Model.enums;
using MelveLor.View.Controls;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace MelveLor.Member
{
    /// <summary>
    /// SelectUser.xaml 的交互逻辑
    /// </summary>
    public partial class SelectUser : UserControl
    {
        public delegate void GetSelectMember(MemberRegisterModel mrm);
        //委托事件
        public event GetSelectMember getSelectMember;

        private MemberRegisterModel member;

        public MemberRegisterModel Member
        {
            get { return member; }
            set 
            {
                member = value;
                // The setter re-renders on every assignment. A null value leaves the controls
                // showing whatever they held before.
                SetValue();
            }
        }

        public SelectUser()
        {
            InitializeComponent();
        }

        public SelectUser(MemberRegisterModel Entity)
        {
            InitializeComponent();
            this.Member = Entity;
        }


        private void SetValue()
        {
            if (this.Member != null)
            {
                this.carno.Text = this.Member.sv_mr_cardno;
                this.label2.Text = this.Member.sv_mr_name;
                this.label3.Text = this.Member.sv_mr_mobile;
                this.label4.Text = this.Member.sv_ml_name;
                this.label6.Text = Member.sv_mw_availablepoint+"";
                this.label7.Text = Member.sv_mw_availableamount+"";

                this.lblOper.Text = "选择";
                this.lblOper.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FFF6BC6F"));
            }
        }

        private void labSelect_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (member != null)
            {
                // The checks run in this order, so a card that is both overdue and deleted reports
                // only the overdue message. The deadline is inserted in its default string form.
                if (member.isOverdue)
                {
                    PublicResources.MainGrid.Children.Add(new TextPrompt("该会员卡已于" + member.sv_mr_deadline + "过期", 1000));
                    return;
                }
                else if (member.sv_isdelete)
                {
                    PublicResources.MainGrid.Children.Add(new TextPrompt("该会员卡删除", 1000));
                    return;
                }
                else if (member.sv_mr_status == 1)
                {
                    PublicResources.MainGrid.Children.Add(new TextPrompt("该会员卡已挂失", 1000));
                    return;
                }
                else if (getSelectMember != null)
                {
                    // Without a subscriber, a click on a valid member does nothing.
                    getSelectMember(member);
                }
            }
        }
    }
}
