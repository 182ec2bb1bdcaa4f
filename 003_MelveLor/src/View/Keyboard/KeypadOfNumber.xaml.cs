/*
 * Amount-entry keypad shown as an overlay on the shared main grid. Show adds it and cancel removes
 * it. Confirm parses the text as a decimal, runs the optional Verify check, then removes the
 * keypad and passes the value to Confirm.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

using Selvania.Model;

namespace MelveLor.View.Keyboard
{
    /// <summary>
    /// 用于填写金额的键盘界面
    /// </summary>
    public partial class KeypadOfNumber : UserControl
    {
        public Action<decimal> Confirm { get; set; }

        public Func<decimal, ResultInfo<bool>> Verify { get; set; }

        public KeypadOfNumber()
        {
            InitializeComponent();
        }

        public KeypadOfNumber(decimal val) : this()
        {
            // The 0.## format drops trailing zeros and keeps at most two decimals, so 12.50 shows
            // as 12.5 and 3.456 as 3.46.
            textbox.Text = val.ToString("0.##");
        }
        
        public void Show()
        {
            PublicResources.MainGrid.Children.Add(this);
        }

        private void Btn_Cancel_Click(object sender, RoutedEventArgs e)
        {
            PublicResources.MainGrid.Children.Remove(this);
        }

        private void BtnConfirm_Click(object sender, RoutedEventArgs e)
        {
            decimal value;
            // On a parse or Verify failure the keypad stays open and the message is prompted, with
            // 1000 passed as the display argument.
            if (!decimal.TryParse(textbox.Text, out value)) { Controls.TextPrompt.Show("请输入数字", 1000); return; }
            if (Verify != null)
            {
                ResultInfo<bool> ret = Verify(value);
                if (!ret.IsSucc) { Controls.TextPrompt.Show(ret.Msg, 1000); return; }
            }
            // The keypad is taken off the grid before Confirm runs, so it is already gone when the
            // callback executes.
            Btn_Cancel_Click(null, null);
            Confirm?.Invoke(value);
        }
    }
}
