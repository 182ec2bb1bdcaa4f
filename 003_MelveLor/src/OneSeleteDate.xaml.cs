/*
 * A user control that shows a date string in a label and lets the user pick a new one from a
 * popup. Setting TimeValue runs a change callback that copies the value into the label. Clicking
 * the image builds a SelectAdate picker, passes it IsShortDate, seeds it from the label text and
 * adds it to PublicResources.MainGrid. When the picker raises Z_OK, the chosen value is written
 * back to TimeValue, which refreshes the label through the same callback. The year, month and day
 * flags are only stored here.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace MelveLor
{
    /// <summary>
    /// OneSeleteDate.xaml 的交互逻辑
    /// </summary>
    public partial class OneSeleteDate : UserControl
    {
        public OneSeleteDate()
        {
            InitializeComponent();
        }
        /// <summary>
        /// The change callback is the only thing that writes the label, so code should set
        /// TimeValue and not the label directly.
        /// </summary>
        public static DependencyProperty TimeValueProperty = DependencyProperty.Register("TimeValue", typeof(string), typeof(OneSeleteDate), new UIPropertyMetadata(OnTimeValueChanged));

        public string TimeValue
        {
            get { return (string)this.GetValue(TimeValueProperty); }
            set { this.SetValue(TimeValueProperty, value); }
        }
        private static void OnTimeValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            OneSeleteDate o = d as OneSeleteDate;
            o.label.Content = o.TimeValue; 
        }

        #region private
        private bool yearVisibility;
        public bool YearVisibility
        {
            get
            {
                return yearVisibility;
            }

            set
            {
                yearVisibility = value;
            }
        }

        private bool mothVisibility;

        public bool MothVisibility
        {
            get
            {
                return mothVisibility;
            }

            set
            {
                mothVisibility = value;
            }
        }

        private bool dayVisibility;

        public bool DayVisibility
        {
            get
            {
                return dayVisibility;
            }

            set
            {
                dayVisibility = value;
            }
        }
        private bool isShortDate;

        /// <summary>
        /// 是否是精简版时间
        /// </summary>
        public bool IsShortDate
        {
            get
            {
                return isShortDate;
            }
            set
            {
                isShortDate = value;
            }
        }
        #endregion

        private void Image_MouseDown(object sender, MouseButtonEventArgs e)
        {
            SelectAdate selectTime = new SelectAdate();
            selectTime.IsShortDate = this.IsShortDate;
            string str = label.Content.ToString();
            // An empty label opens the picker on the current date. Any other text must parse as a
            // date, or Convert.ToDateTime throws.
            selectTime.TimeValue = string.IsNullOrEmpty(str) ? DateTime.Now : Convert.ToDateTime(str);
            selectTime.Z_OK +=new EventHandler(SelectAdate_Z_OK);
            // The picker is laid over the main grid and is not removed by this control.
            PublicResources.MainGrid.Children.Add(selectTime);
        }

        private void SelectAdate_Z_OK(object sender, EventArgs e)
        {
            // The chosen date comes in as the sender. If the sender is not a string, TimeValue
            // becomes null.
            TimeValue = sender as string;
        }
    }
}
