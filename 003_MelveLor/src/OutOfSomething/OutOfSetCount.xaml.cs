/*
 * A dialog for setting how many portions of a dish are selected. The entity constructor fills the
 * text box from the dish's remaining selection, and the plus and minus images step that value by
 * one. OK validates the text, writes count, remaining, date and selected flag into the entity, and
 * raises Z_Ok with the entity as sender. Cancel raises Z_CanCe. Both paths remove the dialog from
 * PublicResources.MainGrid.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace MelveLor.OutOfSomething
{
    /// <summary>
    /// OutOfSetCount.xaml 的交互逻辑
    /// </summary>
    public partial class OutOfSetCount : UserControl
    {
        public event EventHandler Z_Ok;
        public event EventHandler Z_CanCe;
        public event EventHandler Select;

        /// <summary>
        /// The dish being edited. Only the entity constructor assigns it.
        /// </summary>
        public Counter.DishesItemEntity DisEntity;

        public OutOfSetCount()
        {
            this.InitializeComponent();
        }

        public OutOfSetCount(Counter.DishesItemEntity DisEntity)
        {
            InitializeComponent();
            this.DisEntity = DisEntity;
            //待选定份数允许修改
            this.textBox.Text = DisEntity.info.sv_select_remaining < 0 ? "0" : DisEntity.info.sv_select_remaining + "";
            if (PublicResources.ToDouble(textBox.Text) == 0)
            {
                textBox.Text = "0";
            }
            this.label3.Text = DisEntity.info.sv_p_name;
            // MaxLength limits only typed input; the plus and minus images set Text in code and
            // can go past four characters.
            this.textBox.MaxLength = 4;
        }

        private void Cancel_MouseDown(object sender, MouseButtonEventArgs e)
        {
            PublicResources.MainGrid.Children.Remove(this);
            if (Z_CanCe != null)
                Z_CanCe(sender, e);
        }

        public void Ok_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Without a Z_Ok subscriber, validation and the entity updates are skipped and the
            // dialog just closes.
            if (Z_Ok != null)
            {
                // The pattern accepts digits with at most one dot and at least one digit: 0, 2,
                // 2.5, .5 and 3. pass, while an empty string, -1 and 1.2.3 fail.
                if (!Regex.IsMatch(textBox.Text, @"^(?=.*\d)\d*[.]?\d*$"))
                {
                    PublicResources.MainGrid.Children.Add(new View.Controls.TextPrompt("份数只能是大于0的数字！",1000));
                    return;
                }
                DisEntity.info.sv_select_count = Convert.ToDecimal(textBox.Text);
                // Count and remaining are both set to the entered value, so 3 gives 3 selected and
                // 3 remaining.
                DisEntity.info.sv_select_remaining = Convert.ToDecimal(textBox.Text);
                DisEntity.info.sv_select_date = System.DateTime.Now;
                DisEntity.info.sv_is_select = true;
                // The entity, not the dialog, is passed as the sender.
                Z_Ok(DisEntity, e);

            }
            PublicResources.MainGrid.Children.Remove(this);

        }

        private void textBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Only main-row and numpad digit keys leave e.Handled false; every other key is marked
            // handled.
            if (e.Key >= Key.D0 && e.Key <= Key.D9)
                e.Handled = false;
            else if (e.Key >= Key.NumPad0 && e.Key <= Key.NumPad9)
                e.Handled = false;
            else
                e.Handled = true;
        }

        private void image1_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Text that fails the pattern, including empty text, is reset to 0 before the step, so
            // abc becomes 1 and 2.5 becomes 3.5.
            if (!Regex.IsMatch(textBox.Text, @"^(?=.*\d)\d*[.]?\d*$"))
            {
                textBox.Text = "0";
            }
            if ("".Equals(textBox.Text))
                textBox.Text = "1";
            else
                textBox.Text = (Convert.ToDecimal(textBox.Text) + 1) + "";
        }

        private void image2_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (!Regex.IsMatch(textBox.Text, @"^(?=.*\d)\d*[.]?\d*$"))
            {
                textBox.Text = "0";
            }
            if ("".Equals(textBox.Text))
                textBox.Text = "0";
            else
            {
                // A value of exactly 0 stays 0, while 3 becomes 2.
                if (Convert.ToDecimal(textBox.Text) == 0)
                    return;
                textBox.Text = (Convert.ToDecimal(textBox.Text) - 1) + "";
            }

        }
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Selecting all the text lets the first keystroke replace the prefilled count.
            textBox.Focus();
            textBox.SelectAll();
        }
    }
}
