/*
 * Shows a member's SMS messages. When the control loads, it fetches the list through
 * ThreadHelper.CreateThread, then returns through DispatcherHelper.Invoke. There it wraps each
 * record in a MessageListItem with a 4-unit margin and adds it to scrollContext.
 */
using Selvania.Common;
using Selvania.IBLL;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace MelveLor.Member
{
    /// <summary>
    /// MessageList.xaml 的交互逻辑
    /// </summary>
    public partial class MessageList : UserControl
    {

        /// <summary>
        /// Static, so all instances share one business-logic object.
        /// </summary>
        private static ISmsTemplateBLL _iSmsTemplateBLL = new Selvania.BLL.SmsTemplateBLL();
        private string key;

        private string memberId;
        public MessageList()
        {
            InitializeComponent();

        }
        public MessageList( string _memberId)
        {
            InitializeComponent();
            // Must be set before the control loads, because the load handler reads memberId. The
            // parameterless constructor leaves it null.
            MemberId = _memberId;
        }
        public string MemberId
        {
            set { memberId = value; }
            get { return memberId; }
        }
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            ThreadHelper.CreateThread(() =>
            {
                //获得数据列表
                List<Selvania.Model.sms_smslist> _list = _iSmsTemplateBLL.GetSmsSmsListByMemberId("", memberId, 1, 1000, "", "");
                // WPF controls may only be created and added on the dispatcher's thread, so
                // building the items is sent back there.
                DispatcherHelper.Invoke(new Action(() =>
                {
                    foreach (var item in _list)
                    {
                        MessageListItem _tempItem = new MessageListItem(item)
                        {
                            Margin = new Thickness(4)
                        };

                        scrollContext.Add(_tempItem);
                    }

                }), System.Windows.Threading.DispatcherPriority.Normal);

            });
        }
    }
}
