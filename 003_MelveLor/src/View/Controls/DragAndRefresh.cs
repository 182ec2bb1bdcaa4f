/*
 * Puts content in a scroll viewer that runs Refresh when the user drags down from the top and
 * LoadMore when scrolling reaches the bottom. Both go through Begin, which uses isBusy to allow
 * one load at a time and runs the delegate on a worker thread. It then returns to the UI thread to
 * hide the status text and copy the result tuple's second item into IsEnd. Once IsEnd is true,
 * LoadMore stops until a successful refresh clears it again.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using Selvania.Common;
using Selvania.Model;

namespace MelveLor.View.Controls
{
    /// <summary>
    /// 下拉刷新、滚到底部加载更多的容器
    /// </summary>
    /// <remarks>
    /// Refresh / LoadMore 在后台线程执行, 返回 Data = (本次加载的条数, 是否已全部加载).
    /// </remarks>
    [ContentProperty("Display")]
    public class DragAndRefresh : UserControl
    {
        /// <summary>
        /// OnDisplayChanged copies each new value into the scroll viewer. ContentProperty makes
        /// XAML children set Display instead of replacing the control's own content.
        /// </summary>
        public static readonly DependencyProperty DisplayProperty =
            DependencyProperty.Register("Display", typeof(FrameworkElement), typeof(DragAndRefresh), new PropertyMetadata(null, OnDisplayChanged));

        private readonly ScrollViewer scroll;
        private readonly TextBlock state;
        private bool isBusy;
        /// <summary>
        /// Holds the pointer position of a press made at the top of the scroll; null means the next
        /// release won't refresh.
        /// </summary>
        private Point? dragStart;

        public DragAndRefresh()
        {
            scroll = new ScrollViewer { VerticalScrollBarVisibility = ScrollBarVisibility.Hidden, PanningMode = PanningMode.VerticalOnly };
            state = new TextBlock { HorizontalAlignment = HorizontalAlignment.Center, VerticalAlignment = VerticalAlignment.Bottom, Margin = new Thickness(0, 0, 0, 5), Visibility = Visibility.Collapsed };
            var grid = new Grid();
            grid.Children.Add(scroll);
            grid.Children.Add(state);
            // The status text is layered over the bottom of the scroll viewer in the same grid
            // cell.
            base.Content = grid;

            scroll.ScrollChanged += (s, e) =>
            {
                // Only a downward change that reaches the end of content taller than the viewport
                // counts. A ScrollableHeight of 0 means everything fits, so load more is never
                // triggered by scrolling.
                if (e.VerticalChange > 0 && scroll.ScrollableHeight > 0 && scroll.VerticalOffset >= scroll.ScrollableHeight)
                    BeginLoadMore();
            };
            scroll.PreviewMouseDown += (s, e) =>
            {
                // A drag start is recorded only when the press happens while already scrolled to
                // the very top.
                dragStart = scroll.VerticalOffset <= 0 ? e.GetPosition(this) : (Point?)null;
            };
            scroll.PreviewMouseUp += (s, e) =>
            {
                // 在顶部向下拖动超过 60 像素时刷新
                if (dragStart.HasValue && e.GetPosition(this).Y - dragStart.Value.Y > 60)
                    BeginRefresh();
                // The start point is cleared on every release, so an old press can't trigger a
                // later refresh.
                dragStart = null;
            };
        }

        /// <summary>
        /// 显示的内容
        /// </summary>
        public FrameworkElement Display
        {
            get { return (FrameworkElement)GetValue(DisplayProperty); }
            set { SetValue(DisplayProperty, value); }
        }

        private static void OnDisplayChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((DragAndRefresh)d).scroll.Content = e.NewValue;
        }

        /// <summary>
        /// 刷新 (后台线程执行)
        /// </summary>
        public Func<ResultInfo<Tuple<int, bool>>> Refresh { get; set; }

        /// <summary>
        /// 加载更多 (后台线程执行)
        /// </summary>
        public Func<ResultInfo<Tuple<int, bool>>> LoadMore { get; set; }

        /// <summary>
        /// 是否已全部加载
        /// </summary>
        public bool IsEnd { get; private set; }

        /// <summary>
        /// 开始刷新
        /// </summary>
        public void BeginRefresh()
        {
            if (Refresh == null) return;
            // A refresh runs even when IsEnd is true, because its result can reset IsEnd.
            Begin(Refresh, "正在刷新...", true);
        }

        /// <summary>
        /// 开始加载更多
        /// </summary>
        public void BeginLoadMore()
        {
            if (LoadMore == null || IsEnd) return;
            Begin(LoadMore, "正在加载...", false);
        }

        private void Begin(Func<ResultInfo<Tuple<int, bool>>> load, string text, bool isRefresh)
        {
            // A request made while another load is running is dropped, not queued, so refresh and
            // load more never overlap.
            if (isBusy) return;
            isBusy = true;
            state.Text = text;
            state.Visibility = Visibility.Visible;
            ThreadHelper.CreateThread(() =>
            {
                // The result stays null when the delegate throws, so a failure only hides the
                // status text and keeps IsEnd and the scroll position.
                ResultInfo<Tuple<int, bool>> result = null;
                try
                {
                    result = load();
                }
                catch (Exception ex)
                {
                    AppLogger.Error(text, ex);
                }
                // The load runs off the UI thread, so isBusy, the status text and the scroll
                // viewer are updated back through DispatcherHelper.
                DispatcherHelper.Invoke(() =>
                {
                    isBusy = false;
                    state.Visibility = Visibility.Collapsed;
                    // A failed result or null Data leaves IsEnd unchanged. Item1, the loaded
                    // count, is not read here.
                    if (result != null && result.IsSucc && result.Data != null)
                    {
                        IsEnd = result.Data.Item2;
                        // Only a successful refresh scrolls back to the top; load more keeps the
                        // position.
                        if (isRefresh) scroll.ScrollToTop();
                    }
                });
            });
        }
    }
}
