/*
 * Displays one SMS record. Assigning SmsList, directly or through the constructor, copies its text
 * and its date into the two text blocks. The date is written as year-month-day with 24-hour time.
 */
using System.Windows;
using System.Windows.Controls;

namespace MelveLor.Member
{
    /// <summary>
    /// MessageListItem.xaml 的交互逻辑
    /// </summary>
    public partial class MessageListItem : UserControl
    {
        Selvania.Model.sms_smslist smsList;

        public MessageListItem()
        {
            InitializeComponent();

        }
        public MessageListItem(Selvania.Model.sms_smslist smsList)
        {
            InitializeComponent();
            SmsList = smsList;
        }


        public Selvania.Model.sms_smslist SmsList
        {
            get { return smsList; }
            set
            {
                smsList = value;
                // Runs on every assignment, so assigning null throws here when its fields are
                // read.
                SetControlValue();
            }


        }
        public void SetControlValue()
        {
            text.Text = smsList.sms_smslist_text;
            date.Text = smsList.sms_smslistdate.ToString("yyyy-MM-dd HH:mm:ss");
        }
    }
}
