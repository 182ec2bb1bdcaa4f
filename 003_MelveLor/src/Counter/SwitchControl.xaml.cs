/*
 * Provides a sliding on/off switch whose knob (`grid`) moves horizontally inside the control. A
 * click toggles it, either directly or after a Confirm dialog when IsAlertConfirmation is set.
 * FunContinue or the IsChecked setter picks a direction, raises UpdateChange, sets the knob's
 * background and loads the distance to travel into yi. animation then slides the knob step by step
 * on a background thread, marshalling each step onto the UI thread. isrun blocks new clicks while
 * a slide is running.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

using Action = System.Action;


using Selvania.Common;
using MelveLor.View.Controls;
using System.Threading;

namespace MelveLor.Counter
{
    /// <summary>
    /// SwitchControl.xaml 的交互逻辑
    /// </summary>
    public partial class SwitchControl : UserControl
    {
        private string title;
        private string msg;
        /// <summary>
        /// Background used while the switch is on; it can be replaced through OpenBrush before the
        /// next toggle.
        /// </summary>
        private Brush open = new SolidColorBrush(Color.FromRgb(0xff, 0x66, 0x66));
        /// <summary>
        /// Set while the slide thread runs; FunContinue returns early until it is cleared again.
        /// </summary>
        private bool isrun = false;
        /// <summary>
        /// Signed distance the knob still has to travel: positive slides right toward on, negative
        /// slides left toward off.
        /// </summary>
        private double yi = 0;
        private bool ischecked;
        public SwitchControl()
        {
            InitializeComponent();
            TetxInfo.Children.Clear();


            if (Width > 0)
            {
                grid.Width = this.ActualWidth/2;
            }
        }
        public bool IsAlertConfirmation
        {
            get; set;
        }
        public string Title
        {
            get { return title; }
            set { title = value; }
        }
        public string Msg
        {
            get { return msg; }
            set { msg = value; }
        }
        public Brush OpenBrush
        {
            get { return open; }
            set { open = value; }
        }


        public string Content
        {
            set
            {
                // Null or empty input is ignored and the current lines stay. Otherwise each
                // comma-separated piece becomes its own wrapped white TextBlock, so "a,b" gives
                // two lines.
                if (!string.IsNullOrEmpty(value))
                {
                    TetxInfo.Children.Clear();
                    String[] xx = value.Split(',');
                    foreach (var x in xx)
                    {
                        var tb = new TextBlock();
                        tb.TextWrapping = TextWrapping.Wrap;
                        tb.Padding = new Thickness(0);
                        tb.Margin = new Thickness(0);
                        tb.Text = x;
                        tb.Foreground = new SolidColorBrush(Color.FromRgb(0xff, 0xff, 0xff));
                        TetxInfo.Children.Add(tb);
                    }
                }
            }
        }

        public delegate void Change(bool isOpen);
        public event Change UpdateChange;

        public void Grid_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // With confirmation on, the toggle runs only from the dialog's Confirmed callback. A
            // call with a null e skips the dialog and toggles at once.
            if (IsAlertConfirmation && e != null)
            {
                Confirm confirm = new Confirm();
                confirm.Titel = title;
                confirm.Msg = msg;
                confirm.Confirmed = new Action(Confirm_continueFun2);
                confirm.Show();
            }
            else
            {
                FunContinue();
            }
        }


        private void FunContinue()
        {
            if (isrun) return;
            yi = 0;
            // A left margin under 10 means the knob is on the off side, so this click turns the
            // switch on. UpdateChange fires before the slide starts.
            if (grid.Margin.Left < 10)
            {
                if (UpdateChange != null)
                {
                    UpdateChange(true);
                }
                ischecked = true;
                // The travel is half the rendered width, which is the distance from the left edge
                // to the on position.
                yi += this.ActualWidth/2;
                grid.Background = open;
            }
            else
            {
                if (UpdateChange != null)
                {
                    UpdateChange(false);
                }
                ischecked = false;

                yi -= this.ActualWidth/2;
                grid.Background = new SolidColorBrush(Color.FromRgb(0x3c, 0x46, 0x47));
            }
            animation();
        }


        void Confirm_continueFun2()
        {
            FunContinue();
        }
        void animation()
        {


            ThreadHelper.CreateThread(() =>
            {
                isrun = true;
                // Each step moves the knob by a fifth of the remaining distance and shrinks that
                // distance by the same amount, which eases the slide out. With yi = 50 the knob
                // moves 10, leaving 40, then 8, leaving 32. After 18 steps yi is about 0.9 and the
                // loop stops, having moved about 49 pixels.
                while (yi != 0)
                {
                    this.Dispatcher.Invoke(new Action(() =>
                    {

                        grid.Margin = new Thickness(grid.Margin.Left + yi * 0.2, 0, 0, 0);
                        yi -= yi * 0.2;
                    }));
                    if (Math.Abs(yi) < 1) break;


                    // Roughly 60 steps per second.
                    Thread.Sleep(16);
                }
                isrun = false;

            }, ThreadPriority.Normal);


        }


        public bool IsChecked
        {
            get
            {
                return ischecked;
            }
            set
            {
                ischecked = value;
                // Assigning false only stores the flag; the knob, background and event are left as
                // they are.
                if (value == false)
                    return;
                yi = 0;
                if (value)
                {
                    // The distance is measured from the current margin to half of Width. A knob
                    // already at the on position gets yi = 0, so the loop does no step, but
                    // UpdateChange(true) still fires.
                    yi += this.Width / 2 - grid.Margin.Left;
                    grid.Background = open;
                    if (UpdateChange != null) UpdateChange(true);
                }
                else
                {
                    yi -= this.Width / 2 - grid.Margin.Left;

                    grid.Background = new SolidColorBrush(Color.FromRgb(0x3c, 0x46, 0x47));
                    if (UpdateChange != null) UpdateChange(false);
                }
                animation();

            }
        }

        private void Grid_Loaded(object sender, RoutedEventArgs e)
        {
            // Only with an explicit Width is the knob pinned to the top left, given the full
            // height and half the width. This matches the half-width travel used by the slide.
            if (Width > 0)
            {
                grid.HorizontalAlignment = HorizontalAlignment.Left;
                grid.VerticalAlignment = VerticalAlignment.Top;
                grid.Height = this.ActualHeight;
                grid.Width = this.Width / 2;
            }
        }
    }
}
