/*
 * Shows a member's recharge history: Loaded clears the panel, fetches the records for the member's
 * id on a worker thread, then adds one PrepaidItem per record on the UI thread.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Selvania.BLL;
using Selvania.Common;
using Selvania.Model;

namespace MelveLor.Member
{
    /// <summary>
    /// StoredValue.xaml 的交互逻辑
    /// 会员储值记录
    /// </summary>
    public partial class StoredValue : UserControl
    {
        /// <summary>
        /// 储值记录业务
        /// </summary>
        private memberrechargerecord bll = new memberrechargerecord();

        /// <summary>
        /// Member whose records are shown; null or missing member_id shows an empty list.
        /// </summary>
        private MemberRegisterModel memberRegisterModel;

        public StoredValue()
        {
            InitializeComponent();
        }

        public StoredValue(MemberRegisterModel _memberRegisterModel)
        {
            InitializeComponent();
            memberRegisterModel = _memberRegisterModel;
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Clearing first means reloading never doubles the rows.
            stackPanel.RemoveAll();
            if (memberRegisterModel == null || string.IsNullOrEmpty(memberRegisterModel.member_id))
                return;
            string memberId = memberRegisterModel.member_id;
            ThreadHelper.CreateThread(() =>
            {
                // The second argument 1 is passed as given.
                List<intellitop_up> list = bll.GetSavingsListview(memberId, 1);
                DispatcherHelper.Invoke(() =>
                {
                    foreach (var item in list)
                    {
                        stackPanel.Add(new PrepaidItem(item));
                    }
                }, System.Windows.Threading.DispatcherPriority.Normal);
            }, System.Threading.ThreadPriority.Normal);
        }
    }
}
