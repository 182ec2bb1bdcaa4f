/*
 * Hosts the label print-template editor, bound to a controller built from the template type, and
 * reruns its RefreshCommand when a TextBox's text has changed since that box got focus. The change
 * is caught either by pressing Return or by the box losing focus. The input and text fields carry
 * the focused box and its original text between the handlers.
 */
using System.Windows.Controls;
using System.Windows;
using System.Windows.Input;
using Selvania.Model;
using MelveLor.ViewModel.Print;

namespace MelveLor.View.Print
{
    /// <summary>
    /// PrintTemplateOfLabel.xaml 的交互逻辑
    /// </summary>
    public partial class PrintTemplateOfLabel : UserControl
    {
        PrintTemplateOfLabelController controller;
        TextBox input;
        string text;

        public PrintTemplateOfLabel(PrinterTemplateType type)
        {
            InitializeComponent();
            DataContext = controller = new PrintTemplateOfLabelController(type);
        }

        private void RefreshExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            controller.RefreshCommand.Execute(null);
        }

        /// <summary>
        /// Records which box is being edited and its current text, then hooks Return handling onto
        /// that box.
        /// </summary>
        private void OnTextBoxGotFocus(object sender, RoutedEventArgs e)
        {
            if (e.OriginalSource is TextBox txt)
            {
                txt.KeyDown -= OnTextBoxKeyDown;  // 防止重复添加
                input = txt;
                text = txt.Text;
                txt.KeyDown += OnTextBoxKeyDown;
            }
        }

        private void OnTextBoxLostFocus(object sender, RoutedEventArgs e)
        {
            // Refreshes only if the box that lost focus is the recorded one and its text differs
            // from the snapshot.
            if (e.OriginalSource == input && input.Text != text)
                controller.RefreshCommand.Execute(null);
        }

        private void OnTextBoxKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return && input.Text != text)
            {
                // The snapshot is updated before refreshing, so repeated Returns or a later
                // LostFocus with the same text cause no extra refresh.
                text = input.Text;
                controller.RefreshCommand.Execute(null);
            }
        }
    }
}
