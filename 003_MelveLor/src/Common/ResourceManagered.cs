/*
 * Defines an attached boolean that limits a TextBox to digit input. Turning it on hooks typed text
 * and pasting and switches off the input method. Turning it off removes the same two handlers and
 * switches the input method back on.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace MelveLor.Common.ResourceManager
{
    /// <summary>
    /// 附加属性
    /// </summary>
    public static class ResourceManagered
    {
        /// <summary>
        /// 文本框只能输入数字
        /// </summary>
        public static readonly DependencyProperty AsDigitalOnlyProperty =
            DependencyProperty.RegisterAttached("AsDigitalOnly", typeof(bool), typeof(ResourceManagered), new PropertyMetadata(false, OnAsDigitalOnlyChanged));

        public static bool GetAsDigitalOnly(DependencyObject obj)
        {
            return (bool)obj.GetValue(AsDigitalOnlyProperty);
        }

        public static void SetAsDigitalOnly(DependencyObject obj, bool value)
        {
            obj.SetValue(AsDigitalOnlyProperty, value);
        }

        private static void OnAsDigitalOnlyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var textBox = d as TextBox;
            // Only TextBox targets react; on any other element the value is stored but does
            // nothing.
            if (textBox == null) return;
            if ((bool)e.NewValue)
            {
                textBox.PreviewTextInput += OnPreviewTextInput;
                DataObject.AddPastingHandler(textBox, OnPasting);
                InputMethod.SetIsInputMethodEnabled(textBox, false);
            }
            else
            {
                textBox.PreviewTextInput -= OnPreviewTextInput;
                DataObject.RemovePastingHandler(textBox, OnPasting);
                InputMethod.SetIsInputMethodEnabled(textBox, true);
            }
        }

        private static void OnPreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Setting Handled to true drops the typed text; char.IsDigit accepts Unicode decimal
            // digits only, so a sign or decimal point is refused, e.g. "1.5" never gets in.
            e.Handled = !e.Text.All(char.IsDigit);
        }

        private static void OnPasting(object sender, DataObjectPastingEventArgs e)
        {
            var text = e.DataObject.GetData(typeof(string)) as string;
            // The paste is cancelled unless the data offers string text made only of digits.
            if (text == null || !text.All(char.IsDigit)) e.CancelCommand();
        }
    }
}
