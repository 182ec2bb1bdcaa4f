/*
 * Stretches each full row of a WrapPanel so that its children fill the panel's width while keeping
 * their width ratios. Every size change queues Calulate through DispatcherHelper.RunInSystemIdle
 * under a name built from this instance's hash code. Calulate then re-arranges the children
 * directly.
 */
using System;
using System.Windows.Interactivity;
using System.Windows.Controls;
using System.Windows;


namespace MelveLor.View.Behaviors
{
    /// <summary>
    /// 约束WrapPanel,对于下方的子元素根据自身宽度倍数关系以及自身宽度瓜分WrapPanel的宽度
    /// </summary>
    public sealed class FillOnWrapPanel : Behavior<WrapPanel>
    {
        protected override void OnAttached()
        {
            base.OnAttached();
            AssociatedObject.SizeChanged += AssociatedObject_SizeChanged;
        }

        protected override void OnDetaching()
        {
            base.OnDetaching();
            AssociatedObject.SizeChanged -= AssociatedObject_SizeChanged;
        }

        void AssociatedObject_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            Selvania.Common.DispatcherHelper.RunInSystemIdle(
                 new Selvania.Model.DelegateInfo
                 {
                     Name = "WrapPanel自动填充" + GetHashCode().ToString(),
                     Task = new System.Action(Calulate),
                 });
        }

        public void Calulate()
        {
            var wp = AssociatedObject;
            // A panel that has not been laid out yet has zero width, so there is nothing to scale
            // rows against.
            if (wp.ActualWidth == 0)
                return;

            var width = 0.0;
            var y = 0.0;

            //当前行在控件列表中的首个索引
            for (int i = 0, hang = 0; i < wp.Children.Count; i++)
            {
                width += wp.Children[i].DesiredSize.Width;

                //超过了WrapPanel的宽度，重新测量当前行
                if (width > wp.ActualWidth)
                {
                    width -= wp.Children[i].DesiredSize.Width;

                    //当前行需要的实际宽度*percent=wp.ActualWidth
                    var percent = (wp.ActualWidth) / width;

                    //第一个元素的左边距是0
                    var x = 0.0;
                    var rowHeight = 0.0;

                    for (; hang < i; hang++)
                    {
                        var h = wp.Children[hang].DesiredSize.Width * percent;
                        wp.Children[hang].Arrange(new Rect(x, y, h, wp.Children[hang].DesiredSize.Height));
                        rowHeight = Math.Max(rowHeight, wp.Children[hang].DesiredSize.Height);

                        x += h;
                    }

                    // The next row starts below this row's tallest child, and child i opens it.
                    y += rowHeight;
                    width = wp.Children[i].DesiredSize.Width;
                }
            }
        }
    }
}
