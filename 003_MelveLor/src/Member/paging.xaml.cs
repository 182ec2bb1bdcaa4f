/*
 * Lays out square number cells for pages 1 to TotalPage inside the list panel and keeps the
 * current page in NowPage. Each cell's side equals the panel height h. show() rebuilds every cell:
 * it puts the current page at the centre, later pages to its right and earlier ones to its left,
 * then shifts and hides cells to fit the width. move() re-centres the existing row on one cell
 * without rebuilding. Clicking a cell or the previous/next grids updates NowPage, raises Select
 * and calls move().
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace MelveLor.Member
{
    /// <summary>
    /// paging.xaml 的交互逻辑
    /// </summary>
    public partial class paging : UserControl
    {
        /// <summary>
        /// Number of pages. At 0, show() creates no cells.
        /// </summary>
        private int totalPage = 0;

        /// <summary>
        /// 1-based and public. A caller may set it before assigning TotalPage, and the rebuild then
        /// centres on it.
        /// </summary>
        public int NowPage = 1;

        /// <summary>
        /// The sender carries the page: a string when a cell is clicked, a boxed int from the
        /// previous/next grids.
        /// </summary>
        public event EventHandler Select;

        public paging()
        {
            InitializeComponent();
        }

        public int TotalPage
        {
            get { return totalPage; }
            set 
            {
                // An unchanged count skips the rebuild, so reassigning the same total does not
                // redraw.
                if (totalPage == value)
                    return;
                totalPage = value;
                show();
            }
        }

        public void SysAdd(UserControl e)
        {
            list.Children.Add(e);
        }

        public void show()
        {
            // A new search with fewer pages loads its page 1.
            if (NowPage > totalPage && totalPage > 0)
                NowPage = 1;

            // label greys (RGB 200) when there is no earlier page, and label1 greys when there is
            // no later one. move() applies the same rule.
            if(NowPage <=1)
                label.Foreground = new SolidColorBrush(Color.FromRgb(200, 200, 200));
            else
                label.Foreground = new SolidColorBrush(Color.FromRgb(0, 0, 0));

            if (NowPage >= totalPage)
                label1.Foreground = new SolidColorBrush(Color.FromRgb(200, 200, 200));
            else
                label1.Foreground = new SolidColorBrush(Color.FromRgb(0, 0, 0));

            list.Children.Clear();
            int i = 0;
            // Cells are positioned by left margin only. The current page starts at width/2 - h/2
            // and each later page one h further right. For example, width 300, h 30 and page 3 of
            // 5 put pages 3, 4 and 5 at 135, 165 and 195.
            for (int now = NowPage; now <= totalPage; now++)
            {
                number n = new number(now);
                n.Select += N_Select;
                n.Width = list.ActualHeight;
                n.Height = list.ActualHeight;
                n.Margin = new Thickness(list.ActualWidth / 2 - n.Width / 2 + i * n.Width, 0, 0, 0);
                i++;
                SysAdd(n);

                if (now == NowPage)
                {
                    n.SetChoose();
                }
            }

            i = 1;
            // Earlier pages go leftwards starting at i = 1, so in that example pages 2 and 1 land
            // at 105 and 75.
            for (int now = NowPage - 1; now > 0; now--)
            {
                number n = new number(now);
                n.Select += N_Select;
                n.Width = list.ActualHeight;
                n.Height = list.ActualHeight;
                n.Margin = new Thickness(list.ActualWidth / 2 - n.Width / 2 - i * n.Width, 0, 0, 0);
                i++;
                SysAdd(n);
            }

            #region 刷新控件
            // When all cells fit, the row is centred: the smallest margin y (1000 is just its
            // starting value) is moved to (width - h*total)/2. With page 1 of 5 in a 300-wide
            // panel, cells at 135..255 move to 75..195.
            if(list.ActualHeight * totalPage < list.ActualWidth)//当宽度大于控件时
            {
                double x = (list.ActualWidth - list.ActualHeight * totalPage) / 2;

                double y = 1000;

                foreach (number c in list.Children)
                {
                    if (y > c.Margin.Left)
                    {
                        y = c.Margin.Left;
                    }
                }

                x = x - y;

                foreach (number c in list.Children)
                {
                    c.Margin = new Thickness(c.Margin.Left + x, 0, 0, 0);
                }
            }
            else//当总页数大于控件大小的时候
            {
                //取最小值
                double min = 1000;
                foreach (UserControl u in list.Children)
                {
                    if (u.Margin.Left < min)
                        min = u.Margin.Left;
                }
                //大于大
                if (min > 0)
                {
                    // The first cell starts right of 0, so the whole row is pulled left until it
                    // touches the edge.
                    foreach (UserControl u in list.Children)
                    {
                        u.Margin = new Thickness(u.Margin.Left - min, 0, 0, 0);
                    }
                }
                else if (min < 0)//小于0
                {
                    double max = -1000;//取最大值和大小
                    double mwidth = 0;
                    foreach (UserControl u in list.Children)
                    {
                        if (u.Margin.Left > max)
                        {
                            max = u.Margin.Left;
                            mwidth = u.Width;
                        }
                    }
                    // If the last cell would end before the right edge, the row is pushed right so
                    // that cell ends exactly there. Cells then left of 0 are hidden.
                    if (max < list.ActualWidth - mwidth)
                    {
                        foreach (UserControl u in list.Children)
                        {
                            double a = list.ActualWidth - mwidth - max;
                            u.Margin = new Thickness(u.Margin.Left + a, 0, 0, 0);
                        }
                    }
                    foreach (UserControl u in list.Children)
                    {
                        if (u.Margin.Left < 0)
                            u.Visibility = Visibility.Hidden;
                    }
                }

                double max1 = -1000;
                foreach (UserControl u in list.Children)
                {
                    if (u.Margin.Left > max1)
                    {
                        max1 = u.Margin.Left;
                    }
                }
                // Only when some cell starts beyond the panel are cells past width - h hidden. For
                // example, width 100, h 20 and page 1 of 10 give margins 0..180, which hides pages
                // 6 to 10.
                if (max1 > this.list.ActualWidth)
                {
                    foreach (UserControl u in list.Children)
                    {
                        if (u.Margin.Left > this.list.ActualWidth - this.list.ActualHeight)
                        {
                            u.Visibility = Visibility.Hidden;
                        }
                    }
                }
            }
            #endregion
        }

        #region 方法
        /// <summary>
        /// 选中时
        /// </summary>
        private void N_Select(object sender, EventArgs e)
        {
            // The page comes from the clicked cell's label, so the sender must be a number cell
            // with numeric text.
            NowPage = Convert.ToInt32((sender as number).label.Text);
            if (Select != null)
            {
                Select((sender as number).label.Text,e);
            }
            move(sender);
        }

        /// <summary>
        /// 大小改变
        /// </summary>
        private void UserControl_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Margins derive from ActualWidth and ActualHeight, which are 0 until WPF lays the
            // panel out, so resizing rebuilds them.
            show();
        }


        /// <summary>
        /// 向前
        /// </summary>
        private void Grid_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // At page 1 the click is ignored. Otherwise Select fires with the new page before the
            // matching cell is found and centred.
            if (NowPage <= 1)
                return;
            NowPage--;
            
            if (Select != null)
            {
                Select(NowPage, e);
            }
            foreach (number n in this.list.Children)
            {
                if (NowPage.ToString().Equals(n.label.Text))
                {
                    move(n);
                    break;
                }
            }
        }


        /// <summary>
        /// 向后
        /// </summary>
        private void Grid_MouseDown_1(object sender, MouseButtonEventArgs e)
        {
            // Same as the previous-page handler, stopping at totalPage.
            if (NowPage >= totalPage)
                return;
            NowPage++;
            if (Select != null)
            {
                Select(NowPage, e);
            }

            foreach (number n in this.list.Children)
            {
                if (NowPage.ToString().Equals(n.label.Text))
                {
                    move(n);
                    break;
                }
            }
        }



        private void move(object sender)
        {
            #region 页数控制
            if (NowPage <= 1)
                this.label.Foreground = new SolidColorBrush(Color.FromRgb(200, 200, 200));
            else
                this.label.Foreground = new SolidColorBrush(Color.FromRgb(0, 0, 0));

            if (NowPage >= totalPage)
                this.label1.Foreground = new SolidColorBrush(Color.FromRgb(200, 200, 200));
            else
                label1.Foreground = new SolidColorBrush(Color.FromRgb(0, 0, 0));
            #endregion

            // x is the margin that centres the target, and every cell moves by the same distance
            // so the spacing is kept.
            double x = this.list.ActualWidth / 2 - (sender as number).Width / 2;//计算中值
            // Continuing the 100-wide example from margins 0..180: clicking page 5 at 80 gives
            // distance -40 and margins -40..140. No correction branch applies, so page 5 sits
            // centred at 40, with pages 1, 2 and 8 to 10 hidden.
            double distance = x - (sender as number).Margin.Left;//所偏移的距离

            #region 移动
            double max = 1000;//取最小值
            double max1 = -1000;//去最大值

            // Every cell is unselected here and only the target is selected at the end, so the old
            // highlight is cleared.
            foreach (number n in this.list.Children)
            {
                n.SetUnChoose();

                n.Margin = new Thickness(n.Margin.Left + distance, 0, 0, 0);

                // A cell is visible only with its margin inside 0..width - h. Despite the names,
                // max tracks the smallest margin and max1 the largest.
                if (n.Margin.Left < 0)
                {
                    n.Visibility = Visibility.Hidden;
                }
                //如果显示控件大于弹窗控件大
                else if (n.Margin.Left > this.list.ActualWidth - this.list.ActualHeight)
                {
                    n.Visibility = Visibility.Hidden;
                }
                else
                {
                    n.Visibility = Visibility.Visible;
                }

                if (n.Margin.Left > max1)
                {
                    max1 = n.Margin.Left;
                }

                if (n.Margin.Left < max)
                {
                    max = n.Margin.Left;
                }
            }
            #endregion

            #region 刷新
            //两处都不为空
            if (max > 0 && max1 < this.list.ActualWidth)
            {
            }
            else if (max > 0)//右侧为空
            {
                // A positive smallest margin means there is space before the first cell, so the
                // row is pulled back until page 1 starts at 0.
                foreach (number n in this.list.Children)
                {
                    n.Margin = new Thickness(n.Margin.Left - max, 0, 0, 0);

                    if (n.Margin.Left < 0)
                    {
                        n.Visibility = Visibility.Hidden;
                    }
                    else if (n.Margin.Left > this.list.ActualWidth - this.list.ActualHeight)
                    {
                        n.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        n.Visibility = Visibility.Visible;
                    }
                }
            }
            else if (max1 < this.list.ActualWidth)//左侧为空
            {
                // Here there is space after the last cell. From margins 0..180 with 20-wide cells,
                // clicking page 10 shifts them to -140..40, and this step adds 100 - 40 - 20 = 40,
                // so page 10 ends at the right edge.
                foreach (number n in this.list.Children)
                {
                    n.Margin = new Thickness(n.Margin.Left + this.list.ActualWidth - max1 - n.ActualWidth, 0, 0, 0);
                    if (n.Margin.Left < 0)
                    {
                        n.Visibility = Visibility.Hidden;
                    }
                    else if (n.Margin.Left > this.list.ActualWidth - this.list.ActualHeight)
                    {
                        n.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        n.Visibility = Visibility.Visible;
                    }
                }
            }
            #endregion
            (sender as number).SetChoose();
        }
        #endregion
    }
}
