/*
 * On-screen keyboard whose key borders, found in grids under fromGrid, are styled and wired at
 * load; each press forwards a key name through SendMessageHelp. The panel can be dragged by its
 * grid and resized from the size handle. Both gestures track the mouse on the parent window and on
 * release write width, height, left and top to KeyboardConfiguration.txt, which the next load
 * reads back when weizhi is true. Any size change rescales key fonts and margins from a 336-unit
 * base height.
 */
namespace MelveLor
{
    using System;
    using System.Windows;
    using System.Windows.Input;
    using System.Windows.Media;
    using System.Windows.Controls;

    /// <summary>
    /// 屏幕键盘
    /// </summary>
    public partial class keyboard : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// With weizhi true, loading restores the last saved size and position; with false the
        /// panel is centered at the bottom of its parent.
        /// </summary>
        public keyboard(bool weizhi = true)
        {
            this.weizhi = weizhi;
            InitializeComponent();
        }
        /// <summary>
        /// Last mouse position, in window coordinates, during a drag of the panel.
        /// </summary>
        Point p;
        private bool weizhi = true;
     
        private void Border_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            ((Border)sender).Background = new SolidColorBrush(Color.FromRgb(170, 170, 170));
            // The caption of the pressed key decides what is sent; the key stays gray until
            // MouseUp or MouseLeave restores the dark background.
            string s = (((Border)sender).Child as TextBlock).Text.ToString();

            // The case key relabels every key, its own caption flipping between ABC and abc along
            // with the letters, and both states send the key name ABC. Each child of fromGrid must
            // be a Grid and each grid child a Border, or the typed foreach throws
            // InvalidCastException.
            if ("ABC".Equals(s))
            {
                //全部变成小写
                foreach (Grid grid in fromGrid.Children)
                {
                    foreach (Border border in grid.Children)
                    {
                        (border.Child as TextBlock).Text = (border.Child as TextBlock).Text.ToString().ToLower();
                    }
                }
                SendKey("ABC");
            }
            else if ("abc".Equals(s))
            {
                //全部变成大写
                foreach (Grid grid in fromGrid.Children)
                {
                    foreach (Border border in grid.Children)
                    {
                        (border.Child as TextBlock).Text = (border.Child as TextBlock).Text.ToString().ToUpper();
                    }
                }
                SendKey("ABC");
            }
            else if ("空格".Equals(s))
            {
                // The space and confirm captions map to SPACEBAR and ENTER, the comma sends
                // LESSTHAN, and any other caption is sent as written.
                SendKey("SPACEBAR");
            }
            else if ("确定".Equals(s))
            {
                SendKey("ENTER");
            }
            else if (",".Equals(s))
            {
                SendKey("LESSTHAN");
            }
            else if (".".Equals(s))
            {
                SendKey(".");
            }
            else
            {
                SendKey(s);
            }
        }

        public void SendKey(string str)
        {
            SendMessageHelp.SendMess("SendKey", str);
        }
        /// <summary>
        /// Raised by none_MouseDown.
        /// </summary>
        public event EventHandler Close;

        private void Grid_Loaded(object sender, RoutedEventArgs e)
        {
            //加载键盘位置
            if (PublicResources.ParentWindow != null)
            {
                // Tracking move and release on the parent window keeps a drag going after the
                // pointer leaves the panel.
                PublicResources.ParentWindow.MouseMove += new MouseEventHandler(Grid_MouseMove);
                PublicResources.ParentWindow.MouseUp += new MouseButtonEventHandler(Grid_MouseUp);
            }
            System.IO.StreamReader StrR = null;
            try
            {
                if(weizhi)
                {
                    // The file holds width,height,left,top separated by commas, e.g.
                    // "800,336,120,400". A missing file, fewer than four values or a fractional
                    // width such as 800.5, which Convert.ToInt32 rejects, falls into the catch.
                    StrR = new System.IO.StreamReader("KeyboardConfiguration.txt");//或是设置读取的档名 
                    string strConnect = StrR.ReadToEnd();//读取出所有内容 
                    StrR.Close(); //执行完关闭档案
                    string[] s = strConnect.Split(',');
                    fromGrid.Width = Convert.ToInt32(s[0]);
                    fromGrid.Height = Convert.ToInt32(s[1]);
                    fromGrid.Margin = new Thickness(PublicResources.ToDouble(s[2]), PublicResources.ToDouble(s[3]), 0, 0);
                }
                else
                {
                    // Centers horizontally and aligns to the bottom: in a 1024x768 parent an
                    // 800x336 panel gets x 112 and y 432.
                    double y = ((Panel)this.Parent).ActualHeight - fromGrid.Height;
                    double x = ((Panel)this.Parent).ActualWidth / 2 - fromGrid.Width / 2;
                    fromGrid.Margin = new Thickness(x, y, 0, 0);
                }
            }
            catch
            {
                double y = ((Panel)this.Parent).ActualHeight - fromGrid.Height;
                double x = ((Panel)this.Parent).ActualWidth / 2 - fromGrid.Width / 2;
                fromGrid.Margin = new Thickness(x, y, 0, 0);
            }


            // Closes the reader when an exception skipped the close inside the try; closing twice
            // is harmless.
            if (StrR != null)
            {
                StrR.Close(); //执行完关闭档案
            }
            //给按钮赋鼠标落下时间和升起时间
            foreach (var v in fromGrid.Children)
            {
                if (v is Grid)
                {
                    foreach (Border border in ((Grid)v).Children)
                    {
                        // Borders named none are neither restyled nor wired as keys.
                        if ("none".Equals(border.Name))
                        {
                            continue;
                        }
                        else
                        {
                            (border.Child as TextBlock).FontSize = 20;
                            (border.Child as TextBlock).Padding = new Thickness(0, 0, 0, 0);
                            (border.Child as TextBlock).Foreground = new SolidColorBrush(Color.FromRgb(187, 237, 50));
                            border.Background = new SolidColorBrush(Color.FromRgb(48, 46, 54));
                            // MouseUp and MouseLeave both restore this dark background, undoing
                            // the gray from Border_MouseDown.
                            border.MouseDown += new MouseButtonEventHandler(Border_MouseDown);
                            border.MouseLeave += new MouseEventHandler(Border_MouseLeave);
                            border.MouseUp += new MouseButtonEventHandler(Border_MouseUp);
                        }
                    }
                }
            }
        }


        private bool ismove = false;
        //页面移动
        private void Grid_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            ismove = true;
            // Window-root coordinates match those used by Grid_MouseMove.
            p = e.GetPosition(null);
        }
        private void Grid_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
           if(ismove)
            {
                // Only a drag that started on the grid is saved; the file is overwritten with the
                // rendered size and current margin.
                System.IO.StreamWriter StrR = new System.IO.StreamWriter("KeyboardConfiguration.txt");//或是设置写入的档名 
                string config = fromGrid.ActualWidth + "," + fromGrid.ActualHeight + "," + fromGrid.Margin.Left + "," + fromGrid.Margin.Top;
                StrR.Write(config);//输出內容 
                StrR.Close(); //执行完关闭档案
            }
            ismove = false;
        }
        private void Grid_MouseMove(object sender, System.Windows.Input.MouseEventArgs e)
        {
            if (ismove)
            {
                Point newP = e.GetPosition(null);
                // Shifts the margin by the pointer delta: a move from (100,100) to (110,95) moves
                // the panel 10 right and 5 up. Advancing p makes each move add only its own delta.
                fromGrid.Margin = new Thickness(fromGrid.Margin.Left + newP.X - p.X, fromGrid.Margin.Top + newP.Y - p.Y, 0, 0);
                p = newP;
            }
        }

        private void Border_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            (sender as Border).Background = new SolidColorBrush(Color.FromRgb(48, 46, 54));
        }

        private void Border_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            (sender as Border).Background = new SolidColorBrush(Color.FromRgb(48, 46, 54));
        }


        public void none_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Listeners run first, then the keyboard passes itself to PublicResources.remove.
            if (Close != null)
                Close(this, e);
            PublicResources.remove(this);
        }

        private void size_Loaded(object sender, RoutedEventArgs e)
        {
            if (PublicResources.ParentWindow != null)
            {
                PublicResources.ParentWindow.MouseMove += new MouseEventHandler(ParentWindow_MouseMove);
                PublicResources.ParentWindow.MouseUp += new MouseButtonEventHandler(ParentWindow_MouseUp);
                // The hand cursor is set under the same condition that enables resize tracking.
                size.Cursor = Cursors.Hand;
            }
        }

        private void ParentWindow_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // Saves like Grid_MouseUp, but only after a resize that began on the size handle.
            if (isDown)
            {
                System.IO.StreamWriter StrR = new System.IO.StreamWriter("KeyboardConfiguration.txt");//或是设置写入的档名 
                string config = fromGrid.ActualWidth + "," + fromGrid.ActualHeight + "," + fromGrid.Margin.Left + "," + fromGrid.Margin.Top;
                StrR.Write(config);//输出內容 
                StrR.Close(); //执行完关闭档案
            }
            isDown = false;
        }
        private Point downp = new System.Windows.Point(0, 0);
        private bool isDown = false;//鼠标按下
        private void ParentWindow_MouseMove(object sender, MouseEventArgs e)
        {
            if (isDown)
            {
                // While the handle is held, size changes by the pointer movement since the
                // previous move, e.g. (500,300) to (520,290) adds 20 to the width and takes 10
                // from the height.
                Point newP = new System.Windows.Point(e.GetPosition(null).X, e.GetPosition(null).Y);
                try
                {
                    // A size WPF rejects, such as a negative width, throws and is ignored, so the
                    // previous size is kept.
                    fromGrid.Width = fromGrid.Width + newP.X - downp.X;
                    fromGrid.Height = fromGrid.Height + newP.Y - downp.Y;
                }
                catch (Exception)
                {

                }
            }
            // downp updates on every move, pressed or not, so the first resize step measures from
            // the last position seen before the press.
            downp = new System.Windows.Point(e.GetPosition(null).X, e.GetPosition(null).Y);
        }

        private void size_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Only the flag is set; the starting point is the downp already kept by
            // ParentWindow_MouseMove.
            isDown = true;
        }

        private void fromGrid_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            //获取该控件的高度,根据该高度设置按钮大小以及字体大小
            foreach (var v in fromGrid.Children)
            {
                if (v is Grid)
                {
                    foreach (Border border in ((Grid)v).Children)
                    {
                        (border.Child as TextBlock).FontSize = (fromGrid.Height / 336) * 20;
                        double jia = (fromGrid.Height / 336) * 5;
                        border.Margin = new Thickness(jia, jia, jia, jia);
                    }
                }
            }
        }
    }
}
