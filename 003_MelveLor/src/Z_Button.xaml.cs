/*
 * Clickable label control. A mouse-down anywhere on it raises Click, with the control as sender
 * and null event args. The Lbl properties expose the label's text, font size and colour. Hovering
 * darkens the background by 30 on enter and passes -30 on leave to reverse it.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace MelveLor
{
    /// <summary>
    /// Z_Button.xaml 的交互逻辑
    /// </summary>
    public partial class Z_Button : UserControl
    {
        public event RoutedEventHandler Click;
        public Z_Button()
        {
            InitializeComponent();
        }
        private void UserControl_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Handlers receive null RoutedEventArgs, so they must not read e; kai_Click in
            // Shortcuts is also called directly with null.
            if (Click != null) Click(this, null);
        }

        
        public string LblContent
        {
            get
            {
                return lblContent.Text.ToString();
            }
            set
            {
                lblContent.Text = value;
            }
        }
        public double LblFontSize
        {
            get
            {
                return lblContent.FontSize;
            }
            set
            {
                lblContent.FontSize = value;
            }
        }

        public Brush LblForeground
        {
            get
            {
                return lblContent.Foreground;
            }
            set
            {
                lblContent.Foreground = value;
            }
        }
        private void UserControl_MouseEnter(object sender, MouseEventArgs e)
        {
            // Background must be a SolidColorBrush. Each call builds a new brush from the current
            // colour, so enter and leave must come in pairs to return to the starting colour.
            this.Background = new SolidColorBrush(PublicResources.GetDark(((this.Background) as SolidColorBrush).Color, 30));
        }

        private void UserControl_MouseLeave(object sender, MouseEventArgs e)
        {
            this.Background = new SolidColorBrush(PublicResources.GetDark(((this.Background) as SolidColorBrush).Color, -30));
       
        }



        private void UserControl_MouseUp(object sender, MouseButtonEventArgs e)
        {
   
        }
    }
}
