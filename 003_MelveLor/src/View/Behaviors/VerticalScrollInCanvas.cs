/*
 * Lets a child of a Canvas be dragged vertically and flicked by changing its Canvas.Top. A
 * mouse-down claims a shared drag lock and attaches the move and release handlers for that gesture
 * only. Each move shifts the element by the vertical delta. Release or leaving the element frees
 * the lock, detaches those handlers, and runs a frame animation that coasts the element onward,
 * springing back if it passes the top or bottom limit.
 */
using MelveLor.Animation;
using Selvania.Common;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interactivity;
using System.Windows.Media.Animation;

namespace MelveLor.View.Behaviors
{
    public sealed class VerticalScrollInCanvas : Behavior<UIElement>
    {
        private Canvas Canvas;
        private RoutedEventHandler MouseDownHandler;
        private RoutedEventHandler MouseMoveHandler;
        private RoutedEventHandler PreviewMouseUpHandler;

        private Point StartPoint;
        private Point LastPoint;
        private Point CurrentPoint;
        private double Speed;
        private double Distance;
        private DateTime LastTime;
        private DateTime CurrentTime;

        public VerticalScrollInCanvas()
        {
            MouseDownHandler = new RoutedEventHandler(OnMouseDown);
            MouseMoveHandler = new RoutedEventHandler(OnMouseMove);
            PreviewMouseUpHandler = new RoutedEventHandler(OnPreviewMouseUp);
        }

        protected override void OnAttached()
        {
            base.OnAttached();
            // Only a logical parent that is a Canvas is supported; otherwise nothing is hooked,
            // and OnDetaching also returns early.
            Canvas = LogicalTreeHelper.GetParent(AssociatedObject) as Canvas;
            if (Canvas == null)
                return;

            // An unset Top reads as NaN, which would make every later addition NaN, so it starts
            // at 0.
            if (double.IsNaN(Canvas.GetTop(AssociatedObject)))
                Canvas.SetTop(AssociatedObject, 0);
            // Passing true lets the drag start even when a child element has already handled the
            // press.
            AssociatedObject.AddHandler(UIElement.MouseDownEvent, MouseDownHandler, true);
        }

        protected override void OnDetaching()
        {
            base.OnDetaching();
            if (Canvas == null)
                return;

            AssociatedObject.RemoveHandler(UIElement.MouseDownEvent, MouseDownHandler);
            AssociatedObject.RemoveHandler(UIElement.MouseMoveEvent, MouseMoveHandler);
            AssociatedObject.RemoveHandler(UIElement.PreviewMouseUpEvent, PreviewMouseUpHandler);
            AssociatedObject.RemoveHandler(UIElement.MouseLeaveEvent, PreviewMouseUpHandler);
        }

        private void OnMouseDown(object sender, RoutedEventArgs e)
        {
            // Any nonzero value blocks this press; this behavior sets 1 here and resets it to 0 on
            // release.
            if (Global.LockerOfDrag != 0) return;
            else Global.LockerOfDrag = 1;
            
            CurrentPoint = StartPoint = LastPoint = (e as MouseEventArgs).GetPosition(Canvas);
            CurrentTime = LastTime = DateTime.Now;
            AssociatedObject.AddHandler(UIElement.MouseMoveEvent, MouseMoveHandler, true);
            AssociatedObject.AddHandler(UIElement.PreviewMouseUpEvent, PreviewMouseUpHandler);
            // Leaving the element ends the gesture the same way a release does, so the lock is
            // freed.
            AssociatedObject.AddHandler(UIElement.MouseLeaveEvent, PreviewMouseUpHandler);
        }

        private void OnMouseMove(object sender, RoutedEventArgs e)
        {
            CurrentPoint = (e as MouseEventArgs).GetPosition(Canvas);
            double delta = double.NaN;
            // Steps under one pixel return before LastPoint moves, so slow motion accumulates
            // until it reaches a full pixel.
            if (Math.Abs(delta = CurrentPoint.Y - LastPoint.Y) < 1)
                return;
            Distance = delta;
            LastPoint = CurrentPoint;
            // LastTime becomes the time of the previous accepted step, and Distance keeps only the
            // latest step. Release divides by the time from that previous step until the release.
            LastTime = CurrentTime;
            CurrentTime = DateTime.Now;
            double value = Canvas.GetTop(AssociatedObject);
            Canvas.SetTop(AssociatedObject, value + delta);
        }

        private void OnPreviewMouseUp(object sender, RoutedEventArgs e)
        {
            Global.LockerOfDrag = 0;
            AssociatedObject.RemoveHandler(UIElement.MouseMoveEvent, MouseMoveHandler);
            AssociatedObject.RemoveHandler(UIElement.PreviewMouseUpEvent, PreviewMouseUpHandler);

            AssociatedObject.RemoveHandler(UIElement.MouseLeaveEvent, PreviewMouseUpHandler);
            // A press with no vertical movement leaves the event unhandled and starts no
            // animation.
            if (CurrentPoint.Y == StartPoint.Y)
                return;
            e.Handled = true;

            if (Mouse.Captured != null)
                Mouse.Capture(null);

            double deltaTotalSeconds = (DateTime.Now - LastTime).TotalSeconds;
            // Example: the last step is 12 px and the previous step was 0.02 s before release, so
            // Speed is 600 px/s.
            Speed = Distance / deltaTotalSeconds;

            // At 600 px/s, seconds is 1 and To is start + 600. The duration is capped at 0.6 s,
            // but To still uses the uncapped seconds.
            double seconds = Math.Abs(Speed) / 600;
            double start = Canvas.GetTop(AssociatedObject);
            FrameAnimation animation = new FrameAnimation()
            {
                Rate = 64,
                Duration = TimeSpan.FromSeconds(Math.Min(0.6, seconds)),
                From = start,
                To = start + Speed * seconds,
                NewFrame = value => Canvas.SetTop(AssociatedObject, value)
            };
            // A positive Top means the element's top sits below the canvas top, so it eases back
            // to 0 with a BackEase overshoot.
            if (animation.To > 0)
            {
                animation.EasingFunction = new BackEase() { EasingMode = EasingMode.EaseOut };
                animation.To = 0;
            }
            else if (AssociatedObject.RenderSize.Height > Canvas.ActualHeight && animation.To < -(AssociatedObject.RenderSize.Height - Canvas.ActualHeight))
            {
                animation.EasingFunction = new BackEase() { EasingMode = EasingMode.EaseOut };
                // This is the lowest Top that keeps the element's bottom at the canvas bottom. For
                // example, a 1000 px element in a 400 px canvas gives -600.
                animation.To = -(AssociatedObject.RenderSize.Height - Canvas.ActualHeight);
            }
            else
                animation.EasingFunction = new CubicEase() { EasingMode = EasingMode.EaseOut };
            // An element no taller than the canvas always settles at 0.
            if (AssociatedObject.RenderSize.Height <= Canvas.ActualHeight)
                animation.To = 0;
            animation.Start();
        }
    }
}
