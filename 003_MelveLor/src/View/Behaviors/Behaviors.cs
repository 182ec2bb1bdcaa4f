/*
 * Provides WPF behaviors for dragging a ScrollViewer with a fling, stretching WrapPanel rows to
 * full width, keeping TextBox focus, filtering typed text by a pattern, and dragging an element
 * sideways inside a Canvas. The two drag behaviors share the flag Global.LockerOfDrag. Mouse down
 * starts a drag only when the flag is 0 and then sets it to 1. Release or mouse leave sets it back
 * to 0. While dragging they record timestamped positions, then use the samples from the last 30 ms
 * before release to get a speed and run a FrameAnimation that decelerates from it. Move, up and
 * leave handlers are added on mouse down and removed on release, so they only run during a drag.
 */
using MahApps.Metro.Controls;
using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Interop;
using System.Linq;
using Selvania.Common.WinApi;
using Selvania.Common;
using System.Windows.Interactivity;
using System.Collections.Generic;
using System.Windows.Media.Animation;
using MelveLor.Animation;
using System.Windows.Threading;
using System.Text.RegularExpressions;

namespace MelveLor.View.Behaviors
{
    /// <summary>
    /// Scrolls the ScrollViewer by dragging with the left mouse button, then continues with a
    /// decelerating fling after release. CanHorizontalDrag and CanVerticalDrag are read in
    /// OnAttached. If no enabled axis has a scrollbar that is not Disabled, no handler is
    /// registered and the behavior does nothing.
    /// </summary>
    public sealed class DragOnScrollViewer : Behavior<ScrollViewer>
    {
        ScrollViewer scroll;
        /// <summary>
        /// Element that receives the mouse handlers: the ScrollViewer itself, or the
        /// FlowDocumentScrollViewer whose template contains it.
        /// </summary>
        Control attachCtrl;
        RoutedEventHandler HandlerOfMouseDown;
        RoutedEventHandler HandlerOfPreviewMouseMove;
        RoutedEventHandler HandlerOfPreviewMouseLeftButtonUp;
        FrameStoryboard animation;
        /// <summary>
        /// Position and time samples of the current drag, measured relative to scroll; a new list
        /// is started on each mouse down.
        /// </summary>
        List<KeyValuePair<Point, DateTime>> points;
        public bool CanVerticalDrag { get; set; }
        public bool CanHorizontalDrag { get; set; }
        /// <summary>
        /// Deceleration of the fling in offset units per second squared.
        /// </summary>
        public double A { get; set; } = 600;//加速度

        protected override void OnAttached()
        {
            base.OnAttached();
            attachCtrl = scroll = this.AssociatedObject;
            if ((this.scroll.HorizontalScrollBarVisibility != ScrollBarVisibility.Disabled && this.CanHorizontalDrag) || (this.scroll.VerticalScrollBarVisibility != ScrollBarVisibility.Disabled && this.CanVerticalDrag))
            {
                if (scroll.TemplatedParent is FlowDocumentScrollViewer fd) attachCtrl = fd;
                this.HandlerOfMouseDown = new RoutedEventHandler(this.OnMouseDown);
                this.HandlerOfPreviewMouseMove = new RoutedEventHandler(this.OnPreviewMouseMove);
                this.HandlerOfPreviewMouseLeftButtonUp = new RoutedEventHandler(this.OnPreviewMouseLeftButtonUp);
                // handledEventsToo is true, so a drag can start even when a child control has
                // already marked the button-down event handled.
                this.attachCtrl.AddHandler(UIElement.MouseLeftButtonDownEvent, this.HandlerOfMouseDown, true);
            }
        }

        protected override void OnDetaching()
        {
            base.OnDetaching();
            // A null handler means OnAttached registered nothing, so there is nothing to remove.
            if (this.HandlerOfMouseDown != null)
                attachCtrl.RemoveHandler(Control.MouseLeftButtonDownEvent, this.HandlerOfMouseDown);
        }

        private void OnMouseDown(object sender, RoutedEventArgs e)
        {
            // Another drag, possibly from another behavior, holds the shared flag, so this press
            // is ignored.
            if (Global.LockerOfDrag != 0) return;
            Global.LockerOfDrag = 1;
            var src = e.Source as FrameworkElement;
            if (src != null)
            {
                var scrollbar = src.FindTemplatedParent<ScrollBar>();//滚动条
                if (scrollbar != null)//如果点击的是scrollbar，放弃处理
                {
                    // The flag must be released here because no up handler was registered to
                    // release it.
                    Global.LockerOfDrag = 0;
                    return;
                }
            }
            attachCtrl.AddHandler(UIElement.PreviewMouseMoveEvent, HandlerOfPreviewMouseMove, true);
            attachCtrl.MouseLeave += OnMouseLeave;
            attachCtrl.AddHandler(UIElement.PreviewMouseLeftButtonUpEvent, HandlerOfPreviewMouseLeftButtonUp, true);
            // Marking boundary feedback handled keeps WPF from shifting the window when a
            // manipulation reaches the scroll limit during the drag.
            attachCtrl.ManipulationBoundaryFeedback += OnManipulationBoundaryFeedback;
            var point = (e as MouseEventArgs).GetPosition(scroll);
            points = new List<KeyValuePair<Point, DateTime>>();
            points.Add(new KeyValuePair<Point, DateTime>(point, DateTime.Now));
            // Stops a running fling so the new drag starts from the current offset.
            animation?.Stop();
        }

        private void OnPreviewMouseMove(object sender, RoutedEventArgs e)
        {
            // The list always holds the mouse-down sample, because this handler is only added
            // after that sample is stored.
            var last = points.Last();

            var point = (e as MouseEventArgs).GetPosition(scroll);
            if (point == last.Key) return;
            points.Add(new KeyValuePair<Point, DateTime>(point, DateTime.Now));

            if (CanHorizontalDrag)
            {
                // The offset moves against the pointer. For example, X going from 100 to 120 gives
                // lenX -20, so the offset drops by 20 and the content follows the mouse.
                var lenX = last.Key.X - point.X;
                if (lenX != 0)
                {
                    e.Handled = true;
                    scroll.ScrollToHorizontalOffset(scroll.HorizontalOffset + lenX);
                }
            }
            if (CanVerticalDrag)
            {
                var lenY = last.Key.Y - point.Y;
                if (lenY != 0)
                {
                    e.Handled = true;
                    scroll.ScrollToVerticalOffset(scroll.VerticalOffset + lenY);
                }
            }
        }
        private void OnMouseLeave(object sender, RoutedEventArgs e)
        {
            OnPreviewMouseLeftButtonUp(sender, e);//强行结束
        }
        private void OnPreviewMouseLeftButtonUp(object sender, RoutedEventArgs e)
        {
            attachCtrl.RemoveHandler(UIElement.PreviewMouseMoveEvent, HandlerOfPreviewMouseMove);
            attachCtrl.MouseLeave -= OnMouseLeave;
            attachCtrl.RemoveHandler(UIElement.PreviewMouseLeftButtonUpEvent, HandlerOfPreviewMouseLeftButtonUp);
            attachCtrl.ManipulationBoundaryFeedback -= OnManipulationBoundaryFeedback;
            Global.LockerOfDrag = 0;
            // A single sample means a click without movement: handlers are removed and the flag is
            // released, but the event stays unhandled and no fling starts.
            if (points.Count == 1) return;
            e.Handled = true;
            if (Mouse.Captured != null) Mouse.Capture(null);
            var last = points.Last();
            // Only samples within 30 ms of the last one count. If the user pauses before
            // releasing, fewer than two remain and no fling starts.
            var points2 = points.Where(q => q.Value > last.Value.AddMilliseconds(-30)).ToList();
            if (points2.Count < 2) return;
            var first = points2.First();

            var time = (last.Value - first.Value).TotalSeconds;

            var lenX = first.Key.X - last.Key.X;//单次的拖动距离

            var lenY = first.Key.Y - last.Key.Y;//单次的拖动距离


            animation = new FrameStoryboard();
            if (lenX != 0 && CanHorizontalDrag)
            {
                // Fling under constant deceleration A: 30 px in 0.03 s gives speed 1000 px/s and
                // time2 = 1000/600 ≈ 1.67 s. targetOffset is the average speed, 500, so moveLen ≈
                // 833, which equals speed²/(2A).
                double speed = lenX / time;
                double time2 = Math.Abs(speed / A);
                double targetOffset = speed / 2;
                double moveLen = targetOffset * time2;
                // When the fling would pass an end, the distance is cut to reach that end, and the
                // time is rescaled at the same average speed. For example, offset 0 and
                // ScrollableWidth 400 give moveLen 400 and time2 = 400/500 = 0.8 s.
                if (moveLen + scroll.HorizontalOffset > scroll.ScrollableWidth)
                {
                    moveLen = scroll.ScrollableWidth - scroll.HorizontalOffset;
                    time2 = moveLen / targetOffset;
                }
                else if (moveLen + scroll.HorizontalOffset < 0)
                {
                    moveLen = -scroll.HorizontalOffset;
                    time2 = moveLen / targetOffset;
                }
                // Distance and duration come from the calculation above; the cubic ease-out shapes
                // the motion within that span.
                var ani = new FrameAnimation()
                {
                    From = scroll.HorizontalOffset,
                    To = scroll.HorizontalOffset + moveLen,
                    Duration = TimeSpan.FromSeconds(time2),
                    EasingFunction = new PowerEase() { EasingMode = EasingMode.EaseOut, Power = 3 },
                    NewFrame = value =>
                    {
                        scroll.ScrollToHorizontalOffset(value);
                    }
                };
                animation.Children.Add(ani);
            }

            // Same calculation as the horizontal case, clamped to ScrollableHeight.
            if (lenY != 0 && CanVerticalDrag)
            {
                double speed = lenY / time;
                double time2 = Math.Abs(speed / A);
                double targetOffset = speed / 2;
                double moveLen = targetOffset * time2;

                if (moveLen + scroll.VerticalOffset > scroll.ScrollableHeight)
                {
                    moveLen = scroll.ScrollableHeight - scroll.VerticalOffset;
                    time2 = moveLen / targetOffset;
                }
                else if (moveLen + scroll.VerticalOffset < 0)
                {
                    moveLen = -scroll.VerticalOffset;
                    time2 = moveLen / targetOffset;
                }

                var ani = new FrameAnimation()
                {
                    From = scroll.VerticalOffset,
                    To = scroll.VerticalOffset + moveLen,
                    Duration = TimeSpan.FromSeconds(time2),
                    EasingFunction = new PowerEase() { EasingMode = EasingMode.EaseOut, Power = 3 },
                    NewFrame = value =>
                    {
                        scroll.ScrollToVerticalOffset(value);
                    }
                };
                animation.Children.Add(ani);
            }



            // Both axis animations share one storyboard, so the Stop on the next mouse down halts
            // both.
            animation.Start();

        }
        private void OnManipulationBoundaryFeedback(object sender, ManipulationBoundaryFeedbackEventArgs e)
        {
            // Suppresses the window bounce for the duration of the drag; the handler is removed on
            // release.
            e.Handled = true;
        }
    }

    //WrapPanel在子Item大小设定不齐的情况下会产生空白，这里提供将空白平分的方法
    public sealed class FillBehaviorOnWrapPanel : Behavior<WrapPanel>
    {
        protected override void OnAttached()
        {
            base.OnAttached();
            this.AssociatedObject.SizeChanged += this.OnSizeChanged;
        }
        protected override void OnDetaching()
        {
            base.OnDetaching();
            this.AssociatedObject.SizeChanged -= this.OnSizeChanged;
        }
        /// <summary>
        /// Sums children's desired widths. When adding child i passes ActualWidth, children
        /// start..i-1 form a row and are arranged with widths scaled by ActualWidth over the row
        /// width. Example: width 300 and children 100, 120, 150: 370 &gt; 300, so the first two are
        /// scaled by 300/220 to about 136.4 and 163.6. Children after the last overflow keep the
        /// panel's own arrangement.
        /// </summary>
        private void OnSizeChanged(object sender, SizeChangedEventArgs e)
        {
            var wrap = this.AssociatedObject;
            double w = 0, y = 0;
            for (int i = 0, start = 0; i < wrap.Children.Count; i++)
            {
                w += wrap.Children[i].DesiredSize.Width;
                if (w > wrap.ActualWidth)
                {
                    // Takes the overflowing child back out, so w is the width of the completed
                    // row.
                    w -= wrap.Children[i].DesiredSize.Width;
                    double proportion = (double)wrap.ActualWidth / w;
                    double x = 0, rowHeight = 0;
                    for (; start < i; start++)
                    {
                        double w1 = wrap.Children[start].DesiredSize.Width * proportion;
                        wrap.Children[start].Arrange(new Rect(x, y, w1, wrap.Children[start].DesiredSize.Height));
                        // The row is as tall as its tallest child; y then advances by that height
                        // for the next row.
                        rowHeight = Math.Max(rowHeight, wrap.Children[start].DesiredSize.Height);
                        x += w1;
                    }
                    y += rowHeight;
                    // The overflowing child opens the next row's width sum.
                    w = wrap.Children[i].DesiredSize.Width;
                }
            }
        }
    }

    /// <summary>
    /// Focuses the TextBox each time it becomes visible. With IsSelectAll, its text is selected on
    /// focus. With AlwaysFocused, a shared one-second timer pulls focus back to the most recently
    /// shown TextBox unless the user is working in another input. Both flags are read once in
    /// OnAttached.
    /// </summary>
    public sealed class FocusOnTextBox : Behavior<TextBox>
    {
        public bool IsSelectAll { get; set; }
        public bool AlwaysFocused { get; set; }
        TextBox input;

        /// <summary>
        /// Static, so one timer and one list serve every instance that uses AlwaysFocused.
        /// </summary>
        static System.Windows.Threading.DispatcherTimer timer;
        static List<TextBox> inputs;

        protected override void OnAttached()
        {
            base.OnAttached();
            input = this.AssociatedObject;
            input.IsVisibleChanged += OnIsVisibleChanged_Focus;
            if (IsSelectAll) input.GotFocus += Input_GotFocus;
            if (input.Focusable && AlwaysFocused)
                input.IsVisibleChanged += OnIsVisibleChanged_Focus_Always;
        }

        private void Input_GotFocus(object sender, RoutedEventArgs e)
        {
            input.SelectAll();
        }

        protected override void OnDetaching()
        {
            base.OnDetaching();
            input.IsVisibleChanged -= OnIsVisibleChanged_Focus;
            // Removes all handlers regardless of which were added; removing a handler that was
            // never added has no effect.
            input.GotFocus -= Input_GotFocus;
            input.IsVisibleChanged -= OnIsVisibleChanged_Focus_Always;
        }

        private void OnIsVisibleChanged_Focus(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (input.IsVisible)
                input.Focus();
        }

        private void OnIsVisibleChanged_Focus_Always(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (input.IsVisible)
            {
                // The list is created lazily. Each newly visible TextBox is appended, so the last
                // one shown takes priority.
                if (inputs == null) inputs = new List<TextBox>();
                inputs.Add(input);
                // A timer is created only when none exists; CheckKeyboardFocus stops it and sets
                // it to null once no TextBox is left.
                if (timer == null)
                    timer = TimerHelper.SetInterval(new Action(CheckKeyboardFocus), TimeSpan.FromSeconds(1.0));
            }
            else
                inputs.Remove(input);
        }

        static void CheckKeyboardFocus()
        {
            // With no visible TextBox left, the list and the timer are dropped, so the next one
            // shown starts them again.
            if (inputs == null || inputs.Count == 0)
            {
                inputs = null;
                timer.Stop();
                timer = null;
                return;
            }
            var input1 = inputs.Last();
            var focused = System.Windows.Input.Keyboard.FocusedElement;

            // Nothing has keyboard focus, so the TextBox takes it.
            if (focused == null)
            {
                input1.Focus();
                return;
            }
            if (focused is TextBox tb)
            {
                // A TextBox with a selection or a caret past its start is treated as in use and
                // keeps focus.
                if (!string.IsNullOrEmpty(tb.SelectedText) || tb.SelectionStart > 0) return;
            }
            if (focused is ComboBox c)
            {
                if (c.IsDropDownOpen) return;
            }

            // Focus inside an open drop-down list is left alone.
            if (focused is System.Windows.Controls.ComboBoxItem) return;

            // A caret shown by any window of the main window's GUI thread also counts as the user
            // typing elsewhere.
            if (HasCaret) return;

            input1.Focus();
        }

        private static bool HasCaret
        {
            get
            {
                // Finds the thread that owns the main window, then asks Win32 for that thread's
                // GUI state; hwndCaret is nonzero when one of its windows shows a caret.
                IntPtr handle = new WindowInteropHelper(System.Windows.Application.Current.MainWindow).Handle;
                IntPtr pvoid = IntPtr.Zero;
                uint threadId = User32.GetWindowThreadProcessId(handle, pvoid);
                GUITHREADINFO thread_info = new GUITHREADINFO();
                // GetGUIThreadInfo requires cbSize to be set to the structure size before the
                // call.
                thread_info.cbSize = Marshal.SizeOf(thread_info);
                if (User32.GetGUIThreadInfo(threadId, ref thread_info))
                {
                    if (thread_info.hwndCaret != IntPtr.Zero)
                    {
                        return true;
                    }
                }
                return false;
            }
        }
    }

    /// <summary>
    /// Rejects typed input when the text it would produce contains no match of Reg; an empty or
    /// null Reg allows everything.
    /// </summary>
    public sealed class RegexOnTextBox : Behavior<TextBox>
    {
        public string Reg { get; set; }
        protected override void OnAttached()
        {
            base.OnAttached();
            AssociatedObject.PreviewTextInput += AssociatedObject_PreviewTextInput;
        }
        protected override void OnDetaching()
        {
            base.OnDetaching();
            AssociatedObject.PreviewTextInput -= AssociatedObject_PreviewTextInput;
        }
        /// <summary>
        /// Builds the text as it would look after the input: the selection is removed, then e.Text
        /// is inserted at SelectionStart. With text "12", caret at 2 and Reg "^\d*$", typing "a"
        /// gives "12a", which has no match, so the input is marked handled and dropped. An
        /// unanchored pattern accepts any text that contains a match.
        /// </summary>
        private void AssociatedObject_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            if (string.IsNullOrEmpty(Reg)) return;
            var text = AssociatedObject.Text;
            var selected = AssociatedObject.SelectedText;
            if (!string.IsNullOrEmpty(selected))
                text = text.Remove(AssociatedObject.SelectionStart, AssociatedObject.SelectionLength);
            text = text.Insert(AssociatedObject.SelectionStart, e.Text);
            var match = Regex.Matches(text, Reg);
            if (match.Count <= 0)
                e.Handled = true;
        }
    }

    /// <summary>
    /// Drags the element sideways inside its parent Canvas by changing Canvas.Left, flings on
    /// release, and keeps Left between 0 and minus the width by which the element exceeds the
    /// Canvas. When Columns is set, it snaps to the column nearest the target.
    /// </summary>
    public sealed class HorizontalScrollInCanvas : Behavior<UIElement>
    {
        Canvas Canvas;
        RoutedEventHandler MouseDownHandler;
        RoutedEventHandler MouseMoveHandler;
        RoutedEventHandler PreviewMouseUpHandler;
        List<KeyValuePair<Point, DateTime>> points;
        /// <summary>
        /// Column positions as positive offsets; snapping sets Left to the negated value, and
        /// IndexOfColumn records the chosen entry.
        /// </summary>
        public List<double> Columns { get; set; }
        public int IndexOfColumn { get; set; }
        FrameAnimation ani;
        double acceleration = 600;
        public HorizontalScrollInCanvas()
        {
            MouseDownHandler = new RoutedEventHandler(OnMouseDown);
            MouseMoveHandler = new RoutedEventHandler(OnMouseMove);
            PreviewMouseUpHandler = new RoutedEventHandler(OnPreviewMouseUp);
        }
        protected override void OnAttached()
        {
            base.OnAttached();
            // Works only when the logical parent is a Canvas; otherwise nothing is registered and
            // OnDetaching returns at once.
            Canvas = LogicalTreeHelper.GetParent(this.AssociatedObject) as Canvas;
            if (Canvas == null) return;
            // Left is NaN while unset, so it is set to 0 to make the drag and animation arithmetic
            // valid.
            if (double.IsNaN(Canvas.GetLeft(this.AssociatedObject)))
                Canvas.SetLeft(this.AssociatedObject, 0);
            this.AssociatedObject.AddHandler(UIElement.MouseDownEvent, this.MouseDownHandler, true);
        }
        protected override void OnDetaching()
        {
            base.OnDetaching();
            if (Canvas == null) return;
            base.AssociatedObject.RemoveHandler(UIElement.MouseDownEvent, this.MouseDownHandler);
        }
        void OnMouseDown(object sender, RoutedEventArgs e)
        {
            if (Global.LockerOfDrag != 0) return;
            Global.LockerOfDrag = 1;
            AssociatedObject.AddHandler(UIElement.MouseMoveEvent, MouseMoveHandler, true);
            AssociatedObject.MouseLeave += OnMouseLeave;
            AssociatedObject.AddHandler(UIElement.PreviewMouseUpEvent, PreviewMouseUpHandler, true);
            AssociatedObject.AddHandler(UIElement.MouseLeaveEvent, PreviewMouseUpHandler);
            Point p = (e as MouseEventArgs).GetPosition(Canvas);
            points = new List<KeyValuePair<Point, DateTime>>();
            points.Add(new KeyValuePair<Point, DateTime>(p, DateTime.Now));
            ani?.Stop();
        }
        void OnMouseMove(object sender, RoutedEventArgs e)
        {
            var last = points.Last();
            Point q = (e as MouseEventArgs).GetPosition(Canvas);
            double x;
            // Only horizontal movement counts; a move with no X change is neither recorded nor
            // applied.
            if ((x = q.X - last.Key.X) == 0) return;
            e.Handled = true;
            points.Add(new KeyValuePair<Point, DateTime>(q, DateTime.Now));
            // The position is measured against the Canvas, which does not move, so each delta is
            // the real pointer movement.
            double left = Canvas.GetLeft(AssociatedObject);
            Canvas.SetLeft(AssociatedObject, left + x);
        }
        void OnMouseLeave(object sender, MouseEventArgs e)
        {
            OnPreviewMouseUp(sender, e);//强行结束
        }
        void OnPreviewMouseUp(object sender, RoutedEventArgs e)
        {
            AssociatedObject.RemoveHandler(UIElement.MouseMoveEvent, MouseMoveHandler);
            AssociatedObject.MouseLeave -= OnMouseLeave;
            AssociatedObject.RemoveHandler(UIElement.PreviewMouseUpEvent, PreviewMouseUpHandler);
            AssociatedObject.RemoveHandler(UIElement.MouseLeaveEvent, PreviewMouseUpHandler);
            Global.LockerOfDrag = 0;
            if (points.Count == 1) return;
            e.Handled = true;
            if (Mouse.Captured != null) Mouse.Capture(null);
            var last = points.Last();
            var points2 = points.Where(q => q.Value > last.Value.AddMilliseconds(-30)).ToList();
            // Even without a fling, Move(0) settles the element back inside its limits and onto
            // the nearest column.
            if (points2.Count < 2)
            {
                this.Move(0);
                return;
            }
            var first = points2.First();
            var time = (last.Value - first.Value).TotalSeconds;
            // Unlike the ScrollViewer case, the sign follows the pointer, because Left moves with
            // the content.
            var lenX = last.Key.X - first.Key.X;//单次的拖动距离
            var speed = lenX / time;
            double time2 = Math.Abs(speed / acceleration);
            double targetOffset = speed / 2;
            double moveLen = targetOffset * time2;
            Move(moveLen, time2);
        }
        /// <summary>
        /// Animates Left from its current value toward from + len, capped at 0.6 s. A target beyond
        /// an end is clamped with a BackEase overshoot; otherwise the motion eases out cubically.
        /// Example: Canvas 400 wide and element 1000 give a minimum Left of -600, so a target of
        /// -700 becomes -600.
        /// </summary>
        public void Move(double len, double dueTime = 0.3)
        {
            ani?.Stop();
            var from = Canvas.GetLeft(AssociatedObject);
            ani = new FrameAnimation()
            {
                Duration = TimeSpan.FromSeconds(Math.Min(0.6, dueTime)),
                From = from,
                To = from + len,
                NewFrame = value =>
                {
                    Canvas.SetLeft(AssociatedObject, value);
                }
            };
            if (ani.To > 0)
            {
                ani.EasingFunction = new BackEase() { EasingMode = EasingMode.EaseOut };
                ani.To = 0;
            }
            else if (AssociatedObject.RenderSize.Width > Canvas.ActualWidth && ani.To < -(AssociatedObject.RenderSize.Width - Canvas.ActualWidth))
            {
                ani.EasingFunction = new BackEase() { EasingMode = EasingMode.EaseOut };
                ani.To = -(AssociatedObject.RenderSize.Width - Canvas.ActualWidth);
            }
            else
                ani.EasingFunction = new CubicEase() { EasingMode = EasingMode.EaseOut };

            //当内部容器比外部小时强制设为0
            if (AssociatedObject.RenderSize.Width <= Canvas.ActualWidth)
                ani.To = 0;
            // Snaps to the column whose negated position is nearest the clamped target. With
            // Columns {0, 300, 600} and target -420, the distances are 420, 120 and 180, so index
            // 1 is chosen and To becomes -300.
            if (Columns != null && Columns.Count > 0)
            {
                int index = 0;
                double t = Math.Abs(-Columns[0] - ani.To);
                for (int i = 1; i < Columns.Count; i++)
                {
                    double t2 = Math.Abs(-Columns[i] - ani.To);
                    if (t2 < t)
                    {
                        t = t2;
                        index = i;
                    }
                }
                ani.To = -Columns[index];
                IndexOfColumn = index;
            }

            ani.Start();

        }

        public void Next()
        {
            // Next and Prev go through MoveTo, which ignores an index outside Columns.
            this.MoveTo(this.IndexOfColumn + 1);
        }
        public void Prev()
        {
            this.MoveTo(this.IndexOfColumn - 1);
        }

        public void MoveTo(int index, double dueTime = 0.3)
        {
            // Nothing moves for a negative or out-of-range index, the current index, or when no
            // Columns are set.
            if (index < 0 || this.IndexOfColumn == index || this.Columns == null || this.Columns.Count - 1 < index) return;
            var x = -this.Columns[index];
            var left = Canvas.GetLeft(AssociatedObject);
            var len = x - left;
            this.Move(len, dueTime);
        }
    }

}
