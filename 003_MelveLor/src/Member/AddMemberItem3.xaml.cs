/*
 * Code-behind for a labelled date row that wraps the control named date. InputValue passes a
 * string straight to and from date.TimeValue. The year, month and day visibility flags and the
 * short-format flag are stored locally and copied onto date when they are set. IsRequired toggles
 * a marker label in the same way as the other AddMemberItem rows.
 */
using System;
using System.Windows;
using System.Windows.Controls;

using MelveLor.Counter;
using MelveLor;

using Selvania.BLL;
using Selvania.Model;
using Selvania.Common;
using Selvania.IBLL;

namespace MelveLor.Member
{
    /// <summary>
    /// AddMemberItem3.xaml 的交互逻辑
    /// </summary>
    public partial class AddMemberItem3 : UserControl
    {
        public AddMemberItem3()
        {
            InitializeComponent();
            // Hidden until IsRequired is set to true.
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


        /// <summary>
        /// 输入框的值
        /// </summary>
        public String InputValue
        {
            // No local copy is kept, so the string is whatever date.TimeValue currently returns.
            get { return date.TimeValue; }

            set
            {
                date.TimeValue = value;
            }
        }






        /// <summary>
        /// 设置年是否显示
        /// </summary>
        private bool yearVisibility;

        /// <summary>
        /// The getter returns the last value assigned through this property, not a value read back
        /// from date.
        /// </summary>
        public bool YearVisibility
        {
            get { return yearVisibility; }
            set 
            { 
                yearVisibility = value;
                // Forwarding on each set keeps date in step. A flag that is never set here leaves
                // date at its own default.
                date.YearVisibility = value;
            }
        }

        /// <summary>
        /// 设置月是否显示
        /// </summary>
        private bool mothVisibility;

        public bool MothVisibility
        {
            get { return mothVisibility; }
            set 
            { 
                mothVisibility = value;
                date.MothVisibility = value;
            }
        }

        /// <summary>
        /// 设置日是否显示
        /// </summary>
        private bool dayVisibility;

        public bool DayVisibility
        {
            get { return dayVisibility; }
            set 
            {
                dayVisibility = value;
                date.DayVisibility = value;
            }
        }

        /// <summary>
        /// 是否是短时间格式
        /// </summary>
        private bool isShortDate;

        public bool IsShortDate
        {
            get { return isShortDate; }
            set 
            {
                isShortDate = value;
                // Follows the same forwarding pattern as the visibility flags.
                date.IsShortDate = value;
            }
        }


        /// <summary>
        /// 设置焦点
        /// </summary>
        public void SetFocus()
        {
            // Focus goes to the inner date control rather than to the row itself.
            date.Focus();
        }






    }
}
