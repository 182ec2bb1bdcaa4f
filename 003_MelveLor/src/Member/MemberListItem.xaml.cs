/*
 * A single member row in a list. Setting Entity copies the model's fields into labels and, when a
 * head image path exists, loads a 20×20 thumbnail on a pool thread. The edit and delete buttons
 * check the clerk's permission token first, then open the edit form or a confirmation. A confirmed
 * delete calls the BLL on a worker thread and raises Delete on success. The checkbox handlers keep
 * one checked row among the MemberListItem siblings and report the selected model, or null,
 * through seleteItem.
 */
using System;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using Selvania.BLL;
using Selvania.Common;
using Selvania.IBLL;
using Selvania.Model;
using Newtonsoft.Json.Linq;

namespace MelveLor.Member
{
    /// <summary>
    /// MemberListItem.xaml 的交互逻辑
    /// </summary>
    public partial class MemberListItem : UserControl
    {
        /// <summary>
        /// 会员注册
        /// </summary>
        private MemberRegisterModel entity;
        /// <summary>
        /// Each row creates its own instance, and only the delete path uses it.
        /// </summary>
        IMemberRegisterBLL iMemberRegisterBLL = new MemberRegisterBLL();
        /// <summary>
        /// This holds the background from before the hover, so MouseLeave can put it back.
        /// </summary>
        public Brush oldBackground;

        public MemberListItem()
        {
            InitializeComponent();
        }

        public MemberRegisterModel Entity
        {
            get { return entity; }
            set
            {
                entity = value;
                // Every assignment re-renders the row, so writing back an edited model refreshes
                // the labels.
                SetControlContent();
            }
        }

        public MemberListItem(MemberRegisterModel info)
        {
            InitializeComponent();
            Entity = info;
        }

        public delegate void SeleteItem(MemberRegisterModel  entity);
        public event SeleteItem seleteItem;


        /// <summary>
        /// 取得元素
        /// </summary>
        /// <returns>元素</returns>
        public UIElement GetElement()
        {
            return this;
        }
        #region 方法
        /// <summary>
        /// 设置相应控件值
        /// </summary>
        public void SetControlContent()
        {
            // A null model leaves the previous texts as they were.
            if (entity == null) return;
            carno.Text = entity.sv_mr_cardno;
            // Status 1 adds the lost-card suffix. Any other value clears it.
            state.Text = entity.sv_mr_status == 1 ? "(已挂失)" : "";
            labBq.Text = string.Empty;
            label2.Text = entity.sv_mr_name;
            label3.Text = entity.sv_mr_mobile;
            label4.Text = entity.sv_mg_name;
            label5.Text = entity.sv_ml_name;
            label6.Text = entity.sv_mw_availablepoint + "";
            // The value 1 picks the first channel label, and any other value shows the offline
            // label.
            labThisForm.Text = entity.sv_registration == 1 ? "微信" : "线下";
            label7.Text = "¥" + entity.sv_mw_availableamount;
            label8.Text = entity.userName;
            // Only status 0 shows the operation buttons. lblOper is hidden in both branches.
            if (entity.sv_mr_status == 0)
            {
                spOper.Visibility = Visibility.Visible;
                lblOper.Visibility = Visibility.Hidden;
            }
            else
            {
                spOper.Visibility = Visibility.Hidden;
                lblOper.Visibility = Visibility.Hidden;
            }
            // This clears a stale check on re-render. Unchecking raises Unchecked rather than
            // Checked, so no selection is reported.
            checkBox.IsChecked = false;
            if (!string.IsNullOrEmpty(entity.sv_mr_headimg))
            {
                // The image URL is Global.ImagesUrl plus the stored relative path. Logo changes
                // only on success, so a failed load keeps the previous image. The closure reads
                // the entity field when it runs, not when it is queued.
                ThreadPool.QueueUserWorkItem(a =>
                {
                    var result = ImageHelper.LoadImage(Global.ImagesUrl + entity.sv_mr_headimg, stream => ImageHelper.ResizeImage(stream, 20, 20));
                    DispatcherHelper.Invoke(() =>
                    {
                        if (result.IsSucc)
                            Logo.Source = new BitmapImage(result.Data);
                    }, DispatcherPriority.Normal);
                });
            }

        }
        #endregion

        /// <summary>
        /// 删除会员
        /// </summary>
        public event System.EventHandler Delete;

        private void grid_MouseEnter(object sender, MouseEventArgs e)
        {
            oldBackground = gridContent.Background;
            // This is a fixed light grey, RGB 238,238,238.
            gridContent.Background = new SolidColorBrush(Color.FromRgb(238, 238, 238));
        }

        private void grid_MouseLeave(object sender, MouseEventArgs e)
        {
            gridContent.Background = oldBackground;
        }

        private void update_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Marking the event handled stops it from bubbling to the row's parent elements.
            e.Handled = true;
            // A null permission token means no check is made. Only a present token with the flag
            // false refuses the action, and it shows a one-second prompt.
            if (Global.Setting.Salesclerk.Permission != null)
            {
                if (!((JToken)Global.Setting.Salesclerk.Permission).GetValue<bool>("Member.UpdateMember"))
                {
                    View.Controls.TextPrompt.Show("", 1000);
                    return;
                }
            }
            NewMember newWindow = new NewMember();
            newWindow.Entity = Entity;
            // When the form raises Addmemberregister, its Entity is copied back through the
            // setter, which re-renders this row.
            newWindow.Addmemberregister += Member_Addmemberregister;
            PublicResources.MainGrid.Children.Add(newWindow);
        }

        private void Member_Addmemberregister(object sender, EventArgs e)
        {
            NewMember newWindow = sender as NewMember;
            Entity = newWindow.Entity;
        }

        private void delete_MouseDown(object sender, MouseButtonEventArgs e)
        {
            e.Handled = true;
            if (Global.Setting.Salesclerk.Permission != null)
            {
                if (!((JToken)Global.Setting.Salesclerk.Permission).GetValue<bool>("Member.DeleteMember"))
                {
                    View.Controls.TextPrompt.Show("", 1000);
                    return;
                }
            }

            // Confim_continueFun is passed as the Confirmed callback, so the delete runs from the
            // dialog rather than here.
            var confim = new View.Controls.Confirm
            {
                Msg = "确认删除该会员信息吗？卡号：" + entity.sv_mr_cardno,
                Confirmed = Confim_continueFun
            };
            confim.Show();
        }

        private void Confim_continueFun()
        {
            ThreadHelper.CreateThread(() =>
            {
                // The id sent is member_id, or Sv_offlineId when member_id is empty. The operator
                // is order_operator, or user_id when order_operator is empty.
                var result = iMemberRegisterBLL.delete(string.IsNullOrEmpty(entity.member_id)
                        ? entity.Sv_offlineId
                        : entity.member_id, entity.user_id,string.IsNullOrEmpty(Global.Setting.UserInfo.order_operator) ? Global.Setting.UserInfo.user_id : Global.Setting.UserInfo.order_operator);
                DispatcherHelper.Invoke(() =>
                {
                    if (result)
                    {
                        // Delete is raised with a null sender and null args, so a subscriber must
                        // know its row through its own subscription.
                        if (Delete != null) Delete(null, null);
                        PublicResources.MainGrid.Children.Add(new View.Controls.TextPrompt("删除操作成功", 1000));
                    }
                    else
                    {
                        PublicResources.MainGrid.Children.Add(new View.Controls.TextPrompt("删除操作失败", 1000));
                    }
                }, DispatcherPriority.Normal);
            }, ThreadPriority.Normal);
        }

        /// <summary>
        /// The getter returns 1 when the checkbox is visible and 0 otherwise. The setter only hides
        /// the box on 0, and any other value leaves it as it is.
        /// </summary>
        public int checkbox
        {
            get
            {
                if (this.checkBox.Visibility == System.Windows.Visibility.Visible)
                {
                    return 1;
                }
                else
                {
                    return 0;
                }
            }
            set
            {
                if (value == 0)
                {
                    checkBox.Visibility = Visibility.Hidden;
                }
            }
        }

        private void checkBox_Checked(object sender, RoutedEventArgs e)
        {
            // This walks the parent panel's children, unchecks every other MemberListItem and
            // reports this row's model. For example, checking row two of three unchecks rows one
            // and three.
            foreach (var item in (this.Parent as Panel).Children)
            {
                if (item is MemberListItem)
                {
                    if (item != this)
                    {
                        (item as MemberListItem).checkBox.IsChecked = false;
                    }
                    else
                    {
                        if (seleteItem != null) seleteItem(this.entity);
                    }
                }
            }
        }

        /// <summary>
        /// This repeats the exclusivity and reports null when the click cleared the box. A click
        /// that checks the box also fires Checked first, so subscribers may receive the same entity
        /// twice.
        /// </summary>
        private void checkBox_Click(object sender, RoutedEventArgs e)
        {
            foreach (var item in (this.Parent as Panel).Children)
            {
                if (item is MemberListItem)
                {
                    if (item != this)
                    {
                        (item as MemberListItem).checkBox.IsChecked = false;
                    }
                    else
                    {
                        if (seleteItem != null)
                        {

                            if ((item as MemberListItem).checkBox.IsChecked == true)
                            {
                                seleteItem(this.entity);
                            }
                            else
                            {
                                seleteItem(null);
                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Nothing happens on load, because the content is set through Entity.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
        }
    }
}
