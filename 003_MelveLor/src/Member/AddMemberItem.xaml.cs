/*
 * A labelled form input row that switches between a plain text box and a password box and shows a
 * required marker. IsPassword sets which of the two boxes is visible. InputValue reads and writes
 * whichever box IsPassword selects at the time of the call, so IsPassword should be set before a
 * value is assigned.
 */
using System.Windows;
using System.Windows.Controls;

namespace MelveLor.Member
{
    /// <summary>
    /// AddMemberItem.xaml 的交互逻辑
    /// </summary>
    public partial class AddMemberItem : System.Windows.Controls.UserControl
    {
        private string titleContent;
        public AddMemberItem()
        {
            this.InitializeComponent();
            // The marker starts hidden, which matches the default isRequired of false.
            label1.Visibility = Visibility.Hidden;
        }
        private bool isRequired = false;
        public bool IsRequired
        {
            get { return isRequired; }
            set
            {
                // The backing field is stored before the marker changes, so the getter and the
                // marker always agree.
                isRequired = value;
                if (value)
                {
                    label1.Visibility = Visibility.Visible;
                }
                else
                {
                    label1.Visibility = Visibility.Hidden;
                }
            }
        }

        private bool isPassword = false;
        public bool IsPassword
        {
            get
            {
                return isPassword;
            }
            set
            {
                // Switching only swaps visibility, and any text already typed stays in the box
                // that becomes hidden.
                isPassword = value;
                if (value)
                {
                    this.password.Visibility = Visibility.Visible;
                    this.textBox.Visibility = Visibility.Hidden;
                }
                else
                {
                    this.password.Visibility = Visibility.Hidden;
                    this.textBox.Visibility = Visibility.Visible;
                }
            }
        }


        public string TitleContent
        {
            get { return titleContent; }
            set
            {
                titleContent = value;
                this.label.Text = value;
            }
        }

        /// <summary>
        /// The value is routed through IsPassword on every access, so toggling IsPassword after
        /// assigning a value makes the getter read the other box, which does not hold that value.
        /// </summary>
        public string InputValue
        {
            get
            {
                if (IsPassword)
                {
                    return password.Password;
                }
                else
                {
                    return textBox.Text;
                }
            }
            set
            {
                if (IsPassword)
                {
                    password.Password = value;
                }
                else
                {
                    textBox.Text = value;
                }
            }
        }
        //设置焦点在该文本框
        public void SetFocus()
        {
            textBox.Focus();
        }
    }
}
