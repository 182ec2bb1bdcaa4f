/*
 * Code-behind for a labelled drop-down row. ListItemObject binds a collection of items to the
 * selector named textbox, and InputValue reads or sets the selection through each item's Value.
 * IsRequired toggles a marker label, as in the other AddMemberItem rows.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Collections.ObjectModel;

using MelveLor.Counter;
using MelveLor;

using Selvania.BLL;
using Selvania.Model;
using Selvania.Common;
using Selvania.IBLL;

namespace MelveLor.Member
{
    /// <summary>
    /// AddMemberItem2.xaml 的交互逻辑
    /// </summary>
    public partial class AddMemberItem2 : UserControl
    {
        public AddMemberItem2()
        {
            InitializeComponent();
            // Hidden until IsRequired is set to true, matching the default isRequired of false.
            label1.Visibility = Visibility.Hidden;
        }





        private bool isRequired = false;
        /// <summary>
        /// 是否是必填
        /// </summary>
        public  bool IsRequired
        {
            get { return isRequired; }
            set
            {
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



        private ObservableCollection<MelveLor.Counter.ItemObject> listItemObject;

        public ObservableCollection<MelveLor.Counter.ItemObject> ListItemObject
        {
            get { return listItemObject; }
            set
            {
                listItemObject = value;
                ///绑定枚举项
                textbox.ItemsSource = value;
                // These paths are resolved by name at runtime, so items must expose properties
                // named Value and Text. Renaming those properties breaks selection and display
                // without any compile error.
                textbox.SelectedValuePath = "Value";
                textbox.DisplayMemberPath = "Text";
            }
        }

        /// <summary>
        /// 输入框的值
        /// </summary>
        public String InputValue
        {
            // Returns an empty string, not null, when nothing is selected, so callers only need to
            // test for "".
            get { return textbox.SelectedValue == null ? "" : textbox.SelectedValue.ToString(); }

            set
            {
                textbox.SelectedValue = value;
            }
        }


        public int SelectedIndex
        {
            get { return textbox.SelectedIndex; }
            // An index of -1 means no selection, and then InputValue yields "".
            set { textbox.SelectedIndex = value; }
        }

        /// <summary>
        /// 设置焦点
        /// </summary>
        public void SetFocus()
        {
            textbox.Focus();
        }





    }
}
