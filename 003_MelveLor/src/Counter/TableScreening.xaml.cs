/*
 * Runs a filter bar of table-status buttons. SetCount writes counts into the button captions. A
 * click raises Select, then repaints the buttons so only the clicked one is highlighted. Each
 * button is a Grid inside the `from` panel holding text and a pair of images: a plain one and one
 * whose name contains "Copy". The click swaps which image of the pair shows.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace MelveLor.Counter
{
    /// <summary>
    /// TableScreening.xaml 的交互逻辑
    /// </summary>
    public partial class TableScreening : UserControl
    {
        public TableScreening()
        {
            InitializeComponent();
        }
        public event EventHandler Select;

        /// <summary>
        /// 设置台位统计
        /// </summary>
        /// <param name="c1">全部台</param>
        /// <param name="c2">空台</param>
        /// <param name="c3">已开台</param>
        /// <param name="c4">已下单</param>
        /// <param name="c5">已预打</param>
        /// <param name="c6">待接单</param>
        public void SetCount(int? c1, int? c2, int? c3, int? c4, int? c5, int? c6, int? c7)
        {
            // A null count leaves that caption unchanged, so callers can update single counts. For
            // example, c2 = 3 gives 空台(3).
            if (c1 != null)
            {
                label.Text = "全部(" + c1 + ")";
            }
            if (c2 != null)
            {
                label1.Text = "空台(" + c2 + ")";
            }
            if (c3 != null)
            {
                label2.Text = "已开台(" + c3 + ")";
            }
            if (c4 != null)
            {
                label3.Text = "已下单(" + c4 + ")";
            }
            if (c5 != null)
            {
                label4.Text = "已预打(" + c5 + ")";
            }
            if (c6 != null)
            {
                label5.Text = "待接单(" + c6 + ")";
            }
        }
        private void Grid_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // The handler receives the clicked Grid as sender and runs before the highlight
            // changes.
            if (Select != null)
            {
                Select(sender, e);
            }
            // The reset pass covers all buttons, so every child of `from` must be a Grid. Text
            // turns black, plain images become visible and Copy images are pushed down out of
            // view.
            foreach (Grid item in from.Children)
            {
                item.Background = new SolidColorBrush(Color.FromRgb(0xff, 0xff, 0xff));
                foreach (var x in item.Children)
                {
                    if (x is TextBlock)
                    {
                        ((TextBlock)x).Foreground = new SolidColorBrush(Color.FromRgb(0x00, 0x00, 0x00));
                    }
                    // t is created anew for each child, so a Copy image only ever sees zero here
                    // and its margin becomes (0, 1000, 0, 0).
                    Thickness t = new Thickness(0, 0, 0, 0);
                    if (x is Image)
                    {
                        if (((Image)x).Name.IndexOf("Copy") == -1)
                        {
                            t = ((Image)x).Margin;
                            ((Image)x).Visibility = Visibility.Visible;
                        }
                        if (((Image)x).Name.IndexOf("Copy") > -1)
                        {
                            ((Image)x).Margin = new Thickness(t.Left, 1000,
                                t.Right, t.Bottom);
                        }
                    }
                }
            }


            (sender as Grid).Background = new SolidColorBrush(Color.FromRgb(0xff, 0x66, 0x66));

            // The clicked button reverses the reset. Its text turns white and its plain images are
            // hidden. Its Copy images get t, which is zero for them, so they return to margin 0.
            foreach (var x in (sender as Grid).Children)
            {
                if (x is TextBlock)
                {
                    ((TextBlock)x).Foreground = new SolidColorBrush(Color.FromRgb(0xff, 0xff, 0xff));
                }
                Thickness t = new Thickness(0, 0, 0, 0);
                if (x is Image)
                {
                    if (((Image)x).Name.IndexOf("Copy") == -1)
                    {
                        t = ((Image)x).Margin;
                        ((Image)x).Visibility = Visibility.Hidden;
                    }
                    if (((Image)x).Name.IndexOf("Copy") > -1)
                    {
                        ((Image)x).Margin = t;
                    }
                }
            }
        }
    }
}
