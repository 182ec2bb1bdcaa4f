/*
 * Read-only detail view for one member. Assigning MemberRegisterModel copies the model's fields
 * into named text blocks and then loads the head image. A remote image is fetched and resized on a
 * worker thread and set back on the UI thread. When the model has no image path, a packaged
 * default picture is used.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

using Selvania.Common;
using Selvania.Model;

namespace MelveLor.Member
{
    /// <summary>
    /// Details.xaml 的交互逻辑
    /// </summary>
    public partial class Details : UserControl
    {

        public Details(MemberRegisterModel _memberRegisterModel)
        {
            InitializeComponent();
            // Must come after InitializeComponent, because the property setter writes straight
            // into the named elements that it creates.
            MemberRegisterModel = _memberRegisterModel;
        }

        public Details()
        {
            InitializeComponent();
        }



        private MemberRegisterModel memberRegisterModel;

        public MemberRegisterModel MemberRegisterModel
        {
            get { return memberRegisterModel; }
            set {
                // The value must not be null, because SetControlValue dereferences it on every
                // set.
                memberRegisterModel = value;
                SetControlValue();
            }
        }

        private void SetControlValue()
        {
            sv_mr_name.Text = memberRegisterModel.sv_mr_name;
            sv_mr_mobile.Text =  memberRegisterModel.sv_mr_mobile;
            sv_mr_cardno.Text = memberRegisterModel.sv_mr_cardno;
            // A null date shows as empty text. Any other value goes through Convert.ToDateTime and
            // is shown as year-month-day with 24-hour time.
            sv_mr_adddate.Text = memberRegisterModel.sv_mr_adddate == null ? "" : Convert.ToDateTime(memberRegisterModel.sv_mr_adddate).ToString("yyyy-MM-dd HH:mm:ss");
            sv_mr_birthday.Text = memberRegisterModel.sv_mr_birthday == null ? "" : Convert.ToDateTime(memberRegisterModel.sv_mr_birthday).ToString("yyyy-MM-dd HH:mm:ss");
            sv_mr_qq.Text = memberRegisterModel.sv_mr_qq;
            sv_mr_email.Text = memberRegisterModel.sv_mr_email;
            sv_mr_wechat.Text = memberRegisterModel.sv_mr_wechat;
            sv_mr_favorite.Text = memberRegisterModel.sv_mr_favorite;
            userName.Text = memberRegisterModel.userName;
            sv_mr_address.Text = memberRegisterModel.sv_mr_address;
            sv_mr_remark.Text = memberRegisterModel.sv_mr_remark;
            ///显示头像
            if (!string.IsNullOrEmpty(memberRegisterModel.sv_mr_headimg))
            {
                // The download and resize run off the UI thread so the view stays responsive. The
                // lambda reads memberRegisterModel when it runs, not when it is queued.
                System.Threading.ThreadPool.QueueUserWorkItem(a =>
                {
                    var result = ImageHelper.LoadImage(Global.ImagesUrl + memberRegisterModel.sv_mr_headimg, stream =>
                    {
                        return ImageHelper.ResizeImage(stream, 100, 100);
                    });

                    // Logo belongs to the UI thread, so the result is applied through the
                    // dispatcher. On failure, Logo keeps whatever image it already had.
                    DispatcherHelper.Invoke(() =>
                    {
                        if (result.IsSucc)
                            Logo.ImageSource = new BitmapImage(result.Data);
                    }, System.Windows.Threading.DispatcherPriority.Normal);
                });
            }
            else
                Logo.ImageSource = new BitmapImage(new Uri("pack://application:,,,/MelveLor;component/image/cashier/员工默认头像.png"));
        }

    }
}
