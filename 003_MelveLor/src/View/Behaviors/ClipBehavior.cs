/*
 * Clips the attached element to a rounded rectangle whose corners come from CornerRadius, and
 * rebuilds that shape on every size change. OnAttached keeps the element's existing Clip so that
 * OnDetaching can put it back, and OnDetaching also removes the SizeChanged handler. Each corner
 * is drawn as a quadratic curve whose control point is the element's square corner.
 */
using System.Windows.Interactivity;
using System.Windows;
using System.Windows.Media;

namespace MelveLor.View.Behaviors
{
    /// <summary>
    /// 为控件指定圆角
    /// </summary>
    public sealed class ClipBehavior : Behavior<FrameworkElement>
    {
        /// <summary>
        /// The element's Clip as it was before attaching; OnDetaching restores it.
        /// </summary>
        System.Windows.Media.Geometry clip;
        FrameworkElement element;

        /// <summary>
        /// 圆角大小
        /// </summary>
        public CornerRadius CornerRadius { get; set; }

        protected override void OnAttached()
        {
            base.OnAttached();

            element = AssociatedObject;
            clip = element.Clip;

            element.SizeChanged +=OnSizeChanged;
        }

        protected override void OnDetaching()
        {
            base.OnDetaching();

            element.Clip = clip;
            element.SizeChanged -= OnSizeChanged;
        }

        void OnSizeChanged(object sender, SizeChangedEventArgs e)
        {
            // If two radii on one edge add up to more than that edge's length, no clip is built
            // and the previous clip stays; e.g. at height 50, TopLeft 30 plus BottomLeft 30 gives
            // 60, so nothing changes.
            if (CornerRadius.TopLeft + CornerRadius.BottomLeft > element.ActualHeight ||
                CornerRadius.TopLeft + CornerRadius.TopRight > element.ActualWidth ||
                CornerRadius.TopRight + CornerRadius.BottomRight > element.ActualHeight ||
                CornerRadius.BottomRight + CornerRadius.BottomLeft > element.ActualWidth)
                return;

            StreamGeometry geometry = new StreamGeometry();

            using (StreamGeometryContext c = geometry.Open())
            {
                // For a 100x50 element with all radii 10, the closed figure runs (0,10), (10,0),
                // (90,0), (100,10), (100,40), (90,50), (10,50), (0,40).
                c.BeginFigure(new Point(0, CornerRadius.TopLeft), true, true);
                c.QuadraticBezierTo(new Point(0, 0), new Point(CornerRadius.TopLeft, 0), false, false);

                c.LineTo(new Point(element.ActualWidth - CornerRadius.TopRight, 0), false, false);
                c.QuadraticBezierTo(new Point(element.ActualWidth, 0), new Point(element.ActualWidth, CornerRadius.TopRight), false, false);

                c.LineTo(new Point(element.ActualWidth, element.ActualHeight - CornerRadius.BottomRight), false, false);
                c.QuadraticBezierTo(new Point(element.ActualWidth, element.ActualHeight), new Point(element.ActualWidth - CornerRadius.BottomRight, element.ActualHeight), false, false);

                c.LineTo(new Point(CornerRadius.BottomLeft, element.ActualHeight), false, false);
                c.QuadraticBezierTo(new Point(0, element.ActualHeight), new Point(0, element.ActualHeight - CornerRadius.BottomLeft), false, false);
            }

            // Freezing makes the finished geometry unmodifiable before it is assigned.
            geometry.Freeze();

            element.Clip = geometry;
        }
    }
}
