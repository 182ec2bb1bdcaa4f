/*
 * Lets an element be dragged inside its parent Canvas by changing its Canvas.Left and Canvas.Top.
 * A press starts a drag only when the parent is a Canvas and the shared Global.LockerOfDrag flag
 * is 0. The drag then sets the flag to 1 and subscribes the move, mouse-up and leave handlers.
 * Each move shifts the element by the pointer's change since the last recorded point and reports
 * the new position through MoveCallback. Mouse up, or leaving the element, unsubscribes those
 * handlers and sets the flag back to 0.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Interactivity;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Input;
using Selvania.Common;
using Selvania.Model;


namespace MelveLor.View.Behaviors
{
    /// <summary>
    /// 使之能够在Canvas中拖动
    /// </summary>
    public sealed class DragInCanvas : Behavior<FrameworkElement>
    {
        /// <summary>
        /// 控件所在的Canvas
        /// </summary>
        Canvas Canvas;

        FrameworkElement element;

        /// <summary>
        /// 鼠标左键按下处理
        /// </summary>
        RoutedEventHandler MouseDownHandler;

        /// <summary>
        /// 鼠标移动处理
        /// </summary>
        RoutedEventHandler MouseMoveHandler;

        /// <summary>
        /// 预鼠标捕获释放处理
        /// </summary>
        RoutedEventHandler PreviewMouseUpHandler;

        /// <summary>
        /// 拖动过程中记录的位置及时间
        /// </summary>
        List<KeyValuePair<Point, DateTime>> points;

        /// <summary>
        /// 移动后回调
        /// X，Y：移动后在Canvas中的位置
        /// </summary>
        public Action<double, double> MoveCallback { get; set; }

        /// <summary>
        /// ctor
        /// </summary>
        public DragInCanvas()
        {
            // The delegates are created once so that the same instances go to both AddHandler and
            // RemoveHandler.
            MouseDownHandler = new RoutedEventHandler(OnMouseDown);
            MouseMoveHandler = new RoutedEventHandler(OnMouseMove);
            PreviewMouseUpHandler = new RoutedEventHandler(OnPreviewMouseUp);
        }

        /// <summary>
        /// 附加
        /// </summary>
        protected override void OnAttached()
        {
            base.OnAttached();

            element = AssociatedObject;
            element.Loaded += Element_Loaded;

            // An unset Left or Top reads as NaN, and OnMouseMove cannot add an offset to NaN, so
            // an unset value is set to 0.
            if (double.IsNaN(Canvas.GetLeft(element)))
                Canvas.SetLeft(element, 0.0);

            if (double.IsNaN(Canvas.GetTop(element)))
                Canvas.SetTop(element, 0.0);

            // Registered with handledEventsToo, so a press still starts a drag after a child
            // element has handled it.
            element.AddHandler(FrameworkElement.MouseDownEvent, MouseDownHandler, true);
        }

        /// <summary>
        /// 分离
        /// </summary>
        protected override void OnDetaching()
        {
            base.OnDetaching();

            element.Loaded -= Element_Loaded;
            element.RemoveHandler(FrameworkElement.MouseDownEvent, MouseDownHandler);
        }

        void Element_Loaded(object sender, RoutedEventArgs e)
        {
            // Only a direct Canvas parent is taken. For any other parent Canvas stays null and
            // presses are ignored.
            Canvas = element.Parent as Canvas;
        }

        void OnMouseDown(object sender, RoutedEventArgs e)
        {
            //Canvas是控件的父级Canvas
            if (Canvas == null)
                return;

            if(Global.LockerOfDrag !=0)
                return;

            Global.LockerOfDrag = 1;

            AssociatedObject.AddHandler(FrameworkElement.MouseMoveEvent, MouseMoveHandler, true);
            AssociatedObject.MouseLeave += OnMouseLeave;
            AssociatedObject.AddHandler(FrameworkElement.PreviewMouseUpEvent, PreviewMouseUpHandler, true);
            // Leaving the element also ends the drag, both through OnMouseLeave and through this
            // routed handler.
            AssociatedObject.AddHandler(FrameworkElement.MouseLeaveEvent, PreviewMouseUpHandler);

            //相对Canvas的位置
            var point = (e as MouseEventArgs).GetPosition(Canvas);
            // Each drag starts a new list holding the press position, which OnMouseMove uses as
            // its first reference point.
            points = new List<KeyValuePair<Point, DateTime>>();
            points.Add(new KeyValuePair<Point, DateTime>(point, DateTime.Now));
        }

        void OnMouseMove(object sender, RoutedEventArgs e)
        {
            e.Handled = true;

            var last = points.Last();

            var point = (e as MouseEventArgs).GetPosition(Canvas);

            points.Add(new KeyValuePair<Point, DateTime>(point, DateTime.Now));

            // Positions are measured relative to the Canvas, so moving the element does not shift
            // them; e.g. a last point of (50,20) and a current point of (53,18) move the element 3
            // right and 2 up.
            var df = point.X - last.Key.X;
            var dfy = point.Y - last.Key.Y;

            var left = Canvas.GetLeft(element) + df;
            Canvas.SetLeft(element, left);
            var top = Canvas.GetTop(element) + dfy;
            Canvas.SetTop(element, top);

            if (MoveCallback != null)
                MoveCallback(left, top);
        }

        void OnMouseLeave(object sender, MouseEventArgs e)
        {
            OnPreviewMouseUp(sender, e);
        }

        void OnPreviewMouseUp(object sender, RoutedEventArgs e)
        {
            AssociatedObject.RemoveHandler(FrameworkElement.MouseMoveEvent, MouseMoveHandler);
            AssociatedObject.MouseLeave -= OnMouseLeave;
            AssociatedObject.RemoveHandler(FrameworkElement.PreviewMouseUpEvent, PreviewMouseUpHandler);
            AssociatedObject.RemoveHandler(FrameworkElement.MouseLeaveEvent, PreviewMouseUpHandler);

            Global.LockerOfDrag = 0;

            // With only the press point recorded, the pointer never moved, so the event stays
            // unhandled and passes on as an ordinary click. After a real drag the event is marked
            // handled and any mouse capture is released.
            if (points.Count == 1)
                return;

            e.Handled = true;

            if (Mouse.Captured != null)
                Mouse.Capture(null);
        }
    }
}
