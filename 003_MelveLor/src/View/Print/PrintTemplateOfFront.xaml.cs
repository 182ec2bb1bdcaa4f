/*
 * Hosts the front print-template editor, bound to a controller built from the template type, and
 * reruns the controller's RefreshCommand when an edited TextBox's text has really changed, either
 * on Return or when the box loses focus. The fields input and text hold the box focused last and
 * its text at that moment, and all three TextBox handlers share them.
 */
using Selvania.Model;
using MelveLor.ViewModel.Print;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace MelveLor.View.Print
{
    /// <summary>
    /// PrintTemplateOfFront.xaml 的交互逻辑
    /// </summary>
    public partial class PrintTemplateOfFront : UserControl
    {
        PrintTemplateOfFrontController controller;
        TextBox input;
        string text;

        public PrintTemplateOfFront(PrinterTemplateType type)
        {
            InitializeComponent();
            DataContext = controller = new PrintTemplateOfFrontController(type);
            // GotFocus and LostFocus are routed events, so handlers on this control catch them as
            // they bubble up from every TextBox inside it, and e.OriginalSource gives the actual
            // box.
            AddHandler(GotFocusEvent, new RoutedEventHandler(OnTextBoxGotFocus));
            AddHandler(LostFocusEvent, new RoutedEventHandler(OnTextBoxLostFocus));
        }

        private void RefreshExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            controller.RefreshCommand.Execute(null);
        }

        private void OnTextBoxGotFocus(object sender, RoutedEventArgs e)
        {
            if (e.OriginalSource is TextBox txt)
            {
                txt.KeyDown -= OnTextBoxKeyDown;  // 防止重复添加
                input = txt;
                // This snapshot is the baseline that both LostFocus and Return compare against.
                text = txt.Text;
                txt.KeyDown += OnTextBoxKeyDown;
            }
        }

        private void OnTextBoxLostFocus(object sender, RoutedEventArgs e)
        {
            // Only the box recorded at focus time counts: changing "10" to "12" and tabbing away
            // refreshes, while leaving the box unchanged does not.
            if (e.OriginalSource == input && input.Text != text)
                controller.RefreshCommand.Execute(null);
        }

        private void OnTextBoxKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return && input.Text != text)
            {
                // Moving the baseline first means a second Return, or the later LostFocus, with no
                // new edits does not refresh again.
                text = input.Text;
                controller.RefreshCommand.Execute(null);
            }
        }
    }
}
