/*
 * Attached boolean property that turns drag-to-scroll on or off for a ScrollViewer. The change
 * handler keeps one DragOnScrollViewer per ScrollViewer in its Tag. It detaches that behavior when
 * the value stops being true and attaches it again when the value becomes true.
 */
using MelveLor.View.Behaviors;
using System.Windows;
using System.Windows.Controls;

namespace MelveLor.View.Helper
{
    public static class ScrollViewerHelper
    {
        public static readonly DependencyProperty IsSupportSlidingProperty =
           DependencyProperty.RegisterAttached(
               "IsSupportSliding", typeof(bool), typeof(ScrollViewerHelper),
               new PropertyMetadata(OnIsSupportSlidingChanged));

        public static bool GetIsSupportSliding(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsSupportSlidingProperty);
        }
        public static void SetIsSupportSliding(DependencyObject obj, bool value)
        {
            obj.SetValue(IsSupportSlidingProperty, value);
        }


        private static void OnIsSupportSlidingChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ScrollViewer sv = d as ScrollViewer;
            // Reading the behavior back from Tag means toggling false and then true reattaches the
            // same instance instead of building a new one.
            DragOnScrollViewer behavior = sv.Tag as DragOnScrollViewer;

            if (e.OldValue != null && (bool)e.OldValue && behavior != null) behavior.Detach();

            if ((bool)e.NewValue)
            {
                if (behavior == null)
                {
                    // Drag directions are fixed only when the behavior is first created, from the
                    // scroll bar visibilities at that moment; a Disabled bar turns off dragging on
                    // that axis.
                    behavior = new DragOnScrollViewer() { CanHorizontalDrag = sv.HorizontalScrollBarVisibility != ScrollBarVisibility.Disabled, CanVerticalDrag = sv.VerticalScrollBarVisibility != ScrollBarVisibility.Disabled };
                    sv.Tag = behavior;
                }
                behavior.Attach(sv);
            }
        }
    }
}
