/*
 * Attached CornerRadius property that, by reflection, copies each new value onto the element's own
 * public CornerRadius property when it has one of type CornerRadius; elements without such a
 * property are left unchanged.
 */
using System.Windows;

namespace MelveLor.View.Helper
{
    public static class UIElementService
    {
        public static readonly DependencyProperty CornerRadiusProperty = DependencyProperty.RegisterAttached("CornerRadius", typeof(CornerRadius), typeof(UIElementService), new PropertyMetadata(OnCornerRadiusChanged));

        public static CornerRadius GetCornerRadius(DependencyObject obj)
        {
            return (CornerRadius)obj.GetValue(CornerRadiusProperty);
        }

        public static void SetCornerRadius(DependencyObject obj, CornerRadius value)
        {
            obj.SetValue(CornerRadiusProperty, value);
        }

        private static void OnCornerRadiusChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            System.Reflection.PropertyInfo pinfo = d.GetType().GetProperty("CornerRadius");
            // The type check stops SetValue from being called on a same-named property that holds
            // another type.
            if (pinfo != null && pinfo.PropertyType == typeof(CornerRadius)) pinfo.SetValue(d, e.NewValue, null);
        }
    }
}
