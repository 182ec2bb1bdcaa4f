/*
 * Shows a member's summary card. Setting MemberRegisterModel copies these values into the XAML
 * text controls: name, mobile, level name, points, amounts, credit, last purchase data and
 * shopping counts. It then sets the head image. When a head image path exists, the image is
 * fetched through ImageHelper on a work item queued with ThreadHelper, and it is assigned to Logo
 * only through DispatcherHelper. Without a path, a packaged default picture is set at once. The
 * parameterless constructor leaves the controls as designed until the property is assigned.
 */
using Selvania.Common;
using Selvania.Model;
using MelveLor.View.Controls;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;

namespace MelveLor.Member
{
    /// <summary>
    /// Outline.xaml 的交互逻辑
    /// </summary>
    public partial class Outline : UserControl
    {
        MemberRegisterModel memberRegisterModel;

        public MemberRegisterModel MemberRegisterModel
        {
            get
            {
                return memberRegisterModel;
            }
            set
            {
                memberRegisterModel = value;
                // Every assignment re-renders the whole card. SetControlValue dereferences the
                // field directly, so the assigned model must not be null.
                SetControlValue();
            }
        }

        public Outline(MemberRegisterModel _memberRegisterModel)
        {
            InitializeComponent();
            MemberRegisterModel = _memberRegisterModel;
        }

        public Outline()
        {
            InitializeComponent();
        }

        private void SetControlValue()
        {
            sv_mr_name.Text = memberRegisterModel.sv_mr_name;
            sv_mr_mobile.Text = memberRegisterModel.sv_mr_mobile;
            sv_ml_name.Text = memberRegisterModel.sv_ml_name;

            #region 会员账本
            this.sv_mw_sumpoint.Text = this.memberRegisterModel.sv_mw_sumpoint + "";
            this.sv_mw_sumamount.Text = "¥" + this.memberRegisterModel.sv_mw_sumamount;
            this.sv_mw_availablepoint.Text = this.memberRegisterModel.sv_mw_availablepoint + "";
            this.sv_mw_credit.Text = "¥" + this.memberRegisterModel.sv_mw_credit;
            // Formatted with the 24-hour HH pattern plus seconds, so half past two in the
            // afternoon reads 14:30:00.
            this.sv_mw_lastcostdate.Text = this.memberRegisterModel.sv_mw_lastcostdate.ToString("yyyy-MM-dd HH:mm:ss");
            this.sv_mw_lastcostday.Text = this.memberRegisterModel.sv_mw_lastcostday.ToString();

            labShoppingCount.Text = this.memberRegisterModel.shoppingCount + "";
            labShoppingGoodCount.Text = this.memberRegisterModel.shoppingGoodCount + "";
            #endregion
            if (!string.IsNullOrWhiteSpace(memberRegisterModel.sv_mr_headimg))
            {
                ThreadHelper.QueueUserWorkItem(() =>
                {
                    // The head image path is appended to Global.ImagesUrl, and ResizeImage is
                    // passed as the callback for the loaded stream with a 100 by 100 size.
                    var resultInfo = ImageHelper.LoadImage(Global.ImagesUrl + memberRegisterModel.sv_mr_headimg,
                                           (stream) => ImageHelper.ResizeImage(stream, 100, 100));
                    //必须在主线程中刷新UI
                    DispatcherHelper.Invoke(() =>
                    {
                        // On a failed load Logo is left untouched, so it keeps whatever image it
                        // already had, possibly none.
                        if (resultInfo.IsSucc)
                            Logo.ImageSource = new BitmapImage(resultInfo.Data);
                    }, DispatcherPriority.Normal);

                });
            }else
                Logo.ImageSource = new BitmapImage(new Uri("pack://application:,,,/MelveLor;component/image/cashier/员工默认头像.png", UriKind.Absolute));
        }

        private void labRepayment_MouseDown(object sender, MouseButtonEventArgs e)
        {
           
        }
    }
}
