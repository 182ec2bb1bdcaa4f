/*
 * Code-behind for a labelled text-entry row. Setting TitleContent, ToolContent or IsRequired
 * pushes the value into a named XAML element. InputValue reads and writes the text box directly. A
 * mouse-down on the tool label is re-raised as Tool_MouseDown so the owning form can react.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace MelveLor.Member
{
    /// <summary>
    /// AddMemberItem1.xaml 的交互逻辑
    /// </summary>
    public partial class AddMemberItem1 : UserControl
    {

        public AddMemberItem1()
        {
            InitializeComponent();
            // The required marker starts hidden to match the default isRequired of false until
            // IsRequired is set.
            label2.Visibility = Visibility.Hidden;
        }





        private bool isRequired = false;
        /// <summary>
        /// 是否是必填
        /// </summary>
        public bool IsRequired
        {
            get { return isRequired; }
            set
            {
                isRequired = value;
                // Hidden rather than Collapsed keeps the marker's space in the layout, so toggling
                // it does not shift the row.
                if (value)
                {
                    label2.Visibility = Visibility.Visible;
                }
                else
                {
                    label2.Visibility = Visibility.Hidden;
                }
            }
        }



        private String titleContent;
        public String TitleContent
        {
            get { return titleContent; }
            set
            {
                titleContent = value;
                label.Text = value;
            }
        }

        private String toolContent;
        /// <summary>
        /// 工具按钮
        /// </summary>
        public String ToolContent
        {
            get { return toolContent; }
            set
            {
                toolContent = value;
                label1.Text = value;
            }
        }

        /// <summary>
        /// 输入框的值
        /// </summary>
        public String InputValue
        {
            // There is no backing field, so the value always comes from textBox and includes the
            // user's latest edits.
            get { return textBox.Text; }

            set
            {
                textBox.Text = value;
            }
        }







        /// <summary>
        /// 工具被按下的事件
        /// </summary>
        public event EventHandler Tool_MouseDown;

        private void label1_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // The null check avoids a NullReferenceException when nothing has subscribed. The
            // original sender and event args are passed on unchanged.
            if (Tool_MouseDown != null) Tool_MouseDown(sender, e);
        }



        /// <summary>
        /// 设置焦点
        /// </summary>
        public void SetFocus()
        {
            textBox.Focus();
        }
    }
}
