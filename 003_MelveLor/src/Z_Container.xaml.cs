/*
 * Scrolls a single inner panel, the first child of panel, by shifting its top margin. A custom
 * cursor serves as the scrollbar, and content can be moved by mouse wheel, content drag or thumb
 * drag. Every scroll path writes the private y property, whose setter clamps the offset, moves the
 * panel and cursor, and raises PageChange. Size changes run contentList_SizeChanged, which
 * re-clamps, reports child-count changes, sizes the cursor and decides whether the scrollbar
 * shows. Mode swaps the inner panel for a new StackPanel or WrapPanel, moving the children across
 * through PublicResources fields.
 */
using MelveLor.ViewModel;
using Selvania.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Threading;

namespace MelveLor
{
    /// <summary>
    /// Z_Container.xaml 的交互逻辑
    /// </summary>
    public partial class Z_Container : UserControl
    {
        public Z_Container()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Last pointer position in window coordinates; each move uses the difference from it and
        /// then replaces it, so drags apply incremental steps.
        /// </summary>
        private Point downPoint;
        /// <summary>
        /// 获取容器
        /// </summary>
        public Panel ContentPanel
        {
            get
            {
                // Every member reads panel.Children[0], so the scrolled panel must stay the first
                // child; Mode keeps this by inserting its replacement at index 0.
                return panel.Children[0] as Panel;
            }
        }
        /// <summary>
        /// 是否有滚动条
        /// </summary>
        public bool HaveScrollbar
        {
            get
            {
                return havescrollbar;
            }

            set
            {
                havescrollbar = value;
                if (havescrollbar)
                {
                    // The scrollbar column gdt is ScrollbarWidth wide when shown and 0 when
                    // hidden.
                    gdt.Width = new GridLength(scrollbarwidth);
                }
                else
                {
                    gdt.Width = new GridLength(0);
                }
            }
        }
        /// <summary>
        /// 总页数
        /// </summary>
        public int TotalPage
        {
            // Example: content 1250 high in a control 500 high gives ceiling(2.5) = 3 pages.
            get
            {
                // 总页数=ceiling(容器ActualHeight/控件ActualHeight)
                return ((int)Math.Ceiling(ContentPanel.ActualHeight / this.ActualHeight));
            }
        }
        /// <summary>
        /// 当前页数
        /// </summary>
        public int NowPage
        {
            // Example: margin -600 in a 500-high control gives ceiling(1.2) + 1 = 3; margin 0
            // gives page 1.
            get
            {
                // 当前页数=ceiling(|margin.top|/控件ActualHeight)+1
                return ((int)Math.Ceiling(-ContentPanel.Margin.Top / this.ActualHeight)) + 1;
            }
        }

        private double scrollbarwidth = 5;
        public double ScrollbarWidth
        {
            get
            {
                return scrollbarwidth;
            }

            set
            {
                scrollbarwidth = value;
                // Setting this width sets the column even while HaveScrollbar is false.
                gdt.Width = new GridLength(scrollbarwidth);
            }
        }

        #region 显示模式
        //0——排版
        //1——环绕
        private int mode = 0;
        public int Mode
        {
            get
            {
                return mode;
            }

            set
            {
                mode = value;
                // Children are moved from a copied list, because removing items while enumerating
                // the live collection would throw. The new panel takes the old margin so the
                // scroll offset is kept, and it is inserted before the old one is removed so index
                // 0 remains the content panel.
                if(mode == 0)
                {
                    #region 创建新面板
                    PublicResources.g_pold = panel.Children[0] as Panel;
                    PublicResources.g_pnew = new StackPanel();
                    // Hooking SizeChanged on the replacement keeps scroll and cursor recalculation
                    // working after the swap.
                    PublicResources.g_pnew.SizeChanged += contentList_SizeChanged;
                    foreach (var item in PublicResources.g_pold.Children.Cast<UIElement>().ToList())
                    {
                        PublicResources.g_pold.Children.Remove(item);
                        PublicResources.g_pnew.Children.Add(item);
                    }
                    PublicResources.g_pold.Name = "contentListold";
                    PublicResources.g_pnew.Name = "contentList";
                    PublicResources.g_pnew.Margin = PublicResources.g_pold.Margin;
                    ((PublicResources.g_pold.Parent as Panel)).Children.Insert(0, PublicResources.g_pnew);
                    ((PublicResources.g_pold.Parent as Panel)).Children.Remove(PublicResources.g_pold);
                    #endregion
                }
                else if(mode == 1)
                {
                    #region 创建新面板
                    PublicResources.g_pold = panel.Children[0] as Panel;
                    PublicResources.g_wnew = new WrapPanel();
                    PublicResources.g_wnew.SizeChanged += contentList_SizeChanged;
                    foreach (var item in PublicResources.g_pold.Children.Cast<UIElement>().ToList())
                    {
                        PublicResources.g_pold.Children.Remove(item);
                        PublicResources.g_wnew.Children.Add(item);
                    }
                    PublicResources.g_pold.Name = "contentListold";
                    PublicResources.g_wnew.Name = "contentList";
                    PublicResources.g_wnew.Margin = PublicResources.g_pold.Margin;
                    ((PublicResources.g_pold.Parent as Panel)).Children.Insert(0, PublicResources.g_wnew);
                    ((PublicResources.g_pold.Parent as Panel)).Children.Remove(PublicResources.g_pold);
                    PublicResources.g_pold = null;
                    PublicResources.g_wnew = null;
                    #endregion
                }
            }
        }
        #endregion
        /// <summary>
        /// 获取容器内有几个子窗体
        /// </summary>
        /// <returns></returns>
        public int GetChildrenCount()
        {
            return (panel.Children[0] as Panel).Children.Count;
        }
        //方法
        public void NextPage()
        {
            // One page is the control's visible height; the y setter clamps, so paging past the
            // last page stops at the bottom.
            y -= GetActualHeight();
        }
        public void UpPage()
        {
            // Paging above the first page is clamped back to offset 0.
            y += GetActualHeight();
        }
        /// <summary>
        /// 获取实际显示大小
        /// </summary>
        /// <returns></returns>
        private double GetActualHeight()
        {
            return this.ActualHeight;
        }
        public void Add(UIElement ele)
        {
            (panel.Children[0] as Panel).Children.Add(ele);
        }
        public void Insert(int index, UIElement ele)
        {
            (panel.Children[0] as Panel).Children.Insert(index, ele);
        }
        public void RemoveAll()
        {
            (panel.Children[0] as Panel).Children.Clear();
            // Assigning y to itself reruns the setter, which re-clamps the offset against the
            // current content height and repositions the cursor.
            y = y;
        }

        public void Remove(UIElement ele)
        {
            (panel.Children[0] as Panel).Children.Remove(ele);
            y = y;
        }

        /// <summary>
        /// Raised with an array copy of the children as sender, not this control.
        /// </summary>
        public event EventHandler ChildrenCountChange;
        /// <summary>
        /// When false, the scrollbar stays hidden even if the content overflows.
        /// </summary>
        private bool scrollbarautoshow = true;
        public bool ScrollbarAutoShow
        {
            get
            {
                return scrollbarautoshow;
            }

            set
            {
                scrollbarautoshow = value;
            }
        }
        public UIElementCollection GetChildren()
        {
            return ((panel.Children[0] as Panel).Children);
        }
        private double coordinates = 0;
        /// <summary>
        /// Offset of the content panel's top edge: 0 at the top, negative when scrolled down.
        /// Example: content 1200 and view 500 give the range -700 to 0. Setting 100 becomes 0, and
        /// -900 becomes -700. When the content fits the view, the offset is always 0.
        /// </summary>
        private double y
        {
            get
            {
                return coordinates;
            }
            set
            {
                coordinates = value;
                if ((panel.Children[0] as Panel).ActualHeight > GetActualHeight())
                {
                    if (coordinates > 0)
                    {
                        #region 上拖到底
                        this.coordinates = 0;
                        #endregion
                    }
                    if (coordinates < -(panel.Children[0] as Panel).ActualHeight + GetActualHeight())
                    {
                        #region 下拖到底
                        this.coordinates = -(panel.Children[0] as Panel).ActualHeight + GetActualHeight();
                        #endregion
                    }
                }
                else
                {
                    this.coordinates = 0;
                }

                // When the offset lands exactly on the bottom limit, it is raised by one, so -700
                // becomes -699.
                if (this.coordinates == -(panel.Children[0] as Panel).ActualHeight + GetActualHeight())
                {
                    #region bug
                    this.coordinates++;
                    #endregion
                }
                (panel.Children[0] as Panel).Margin = new Thickness(0, this.coordinates, 0, 0);
                double margintop = 0;
                if ((panel.Children[0] as Panel).ActualHeight != GetActualHeight())
                    margintop = -y / ((panel.Children[0] as Panel).ActualHeight - GetActualHeight()) * (GetActualHeight() - cursor.Height);
                cursor.Margin = new Thickness(0, margintop, 0, 0);
                if (PageChange != null)
                    PageChange(this, null);
            }
        }

        private bool isdown = false;
        private bool scrollbarMove = false;
        private void StackPanel_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Starts a content drag; the move and release are read from the parent window, so the
            // drag continues outside this control.
            isdown = true;
            downPoint = e.GetPosition(null);
        }

        private void UserControl_MouseWheel(object sender, MouseWheelEventArgs e)
        {
            // A wheel notch of 120 scrolls 120 pixels; positive delta moves toward the top.
            y += e.Delta;
        }

        private void cursor_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Thumb drag is checked before content drag in ParentWindow_MouseMove, so it wins if
            // both flags are set.
            scrollbarMove = true;
            downPoint = e.GetPosition(null);
        }

        private DispatcherTimer timer;

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Without a ParentWindow no move, release or leave handlers are attached, so drags
            // never update the offset.
            if (PublicResources.ParentWindow != null)
            {
                PublicResources.ParentWindow.MouseLeave += ParentWindow_MouseLeave;
                PublicResources.ParentWindow.MouseMove += ParentWindow_MouseMove;
                PublicResources.ParentWindow.MouseUp += ParentWindow_MouseUp;
            }
        }

        private void ParentWindow_MouseLeave(object sender, MouseEventArgs e)
        {
            // Leaving the window ends both kinds of drag, as releasing the button does.
            isdown = false;
            scrollbarMove = false;
        }

        private void ParentWindow_MouseUp(object sender, MouseButtonEventArgs e)
        {
            isdown = false;
            scrollbarMove = false;
        }

        private void ParentWindow_MouseMove(object sender, MouseEventArgs e)
        {
            if (scrollbarMove)
            {
                Point point = e.GetPosition(null);
                double dy = point.Y - downPoint.Y;
                downPoint = point;
                // The cursor first follows the pointer, then its share of the track sets y. A top
                // of 225 on a 450 track is 0.5, giving y = -350 for range 700. The y setter then
                // rewrites the cursor margin from the clamped offset, pulling it back if it was
                // dragged past either end.
                cursor.Margin = new Thickness(0, dy + cursor.Margin.Top, 0, 0);

                double percent = cursor.Margin.Top / (GetActualHeight() - cursor.Height);
                y = -((panel.Children[0] as Panel).ActualHeight - GetActualHeight()) * percent;
            }
            else if (isdown)
            {
                Point point = e.GetPosition(null);
                // Content follows the pointer, so dragging downward raises y toward the top.
                y += point.Y - downPoint.Y;
                downPoint = point;
            }
        }

        public event EventHandler InfoSizeChange;
        public event EventHandler PageChange;
        /// <summary>
        /// Child count at the last ChildrenCountChange. It is updated only when a handler is
        /// attached, and the event fires only when the count differs.
        /// </summary>
        private int oldcount = 0;
        private void contentList_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            y = y;

            bool ischildchange = false;
            if (oldcount != (panel.Children[0] as Panel).Children.Count)
                ischildchange = true;
            else
                ischildchange = false;

            if (ChildrenCountChange != null && ischildchange == true)
            {
                #region 子窗体数量变更
                oldcount = (panel.Children[0] as Panel).Children.Count;
                var children = new UIElement[(panel.Children[0] as Panel).Children.Count];
                (panel.Children[0] as Panel).Children.CopyTo(children, 0);
                ChildrenCountChange(children, null);
                #endregion
            }

            //cursor
            if ((panel.Children[0] as Panel).ActualHeight != 0)
            {
                // Cursor height is the visible share of the track: 500/1250*500 = 200. Results
                // under 50 are raised to 50, so content 10000 high gets 50 instead of 25. Negative
                // or infinite results set the height to 0.
                double cursorheight = GetActualHeight() / (panel.Children[0] as Panel).ActualHeight * GetActualHeight();
                if ((cursorheight < 0 || Double.IsInfinity(cursorheight)))
                {
                    cursor.Height = 0;
                }
                else
                {
                    cursor.Height = cursorheight;
                    if (cursor.Height < 50)
                    {
                        cursor.Height = 50;
                    }
                }
            }
            //scrollbar
            if (scrollbarautoshow && (panel.Children[0] as Panel).ActualHeight > GetActualHeight())
            {
                HaveScrollbar = true;
            }
            else
            {
                HaveScrollbar = false;
            }

            if (InfoSizeChange != null)
                InfoSizeChange(this, null);
            // Unlike the y setter, which passes null, this call forwards the size event args.
            if (PageChange != null)
                PageChange(this, e);
        }

        private void scrollbar_MouseEnter(object sender, MouseEventArgs e)
        {
            if (!HaveScrollbar)
            {

            }
            else
            {
                // While hovered, the scrollbar shifts 10 pixels left. Any pending timer is
                // stopped, so each entry restarts the three-second countdown before the margin is
                // reset to 0.
                scrollbar.Margin = new Thickness(-10, 0, 0, 0);
                timer?.Stop();
                timer = TimerHelper.SetTimeOut(() =>
                {
                    scrollbar.Margin = new Thickness(0);
                }, TimeSpan.FromSeconds(3));
            }
        }

        private void cursor_MouseLeave(object sender, MouseEventArgs e)
        {
        }

        private void cursor_MouseEnter(object sender, MouseEventArgs e)
        {
        }

        private void UserControl_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Resizing the control changes the page height, so it runs the same recalculation as a
            // content size change.
            contentList_SizeChanged(contentList, e);
        }

        /// <summary>
        /// Starts true until the first size change sets it from the content height.
        /// </summary>
        private bool havescrollbar = true;
    }
}
