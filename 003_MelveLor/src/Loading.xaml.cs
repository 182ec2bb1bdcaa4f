/*
 * Overlay control that adds itself to the shared main grid to show progress text. Closing removes
 * it and sets IsCancel, which background callbacks check before updating the UI.
 */
namespace MelveLor
{
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// 加载过渡窗口 ————big
    /// </summary>
    public partial class Loading : System.Windows.Controls.UserControl
    {
        public Loading()
        {
            InitializeComponent();
        }

        public Loading(string txt) : this()
        {
            if (!string.IsNullOrEmpty(txt))
                this.txt.Text = txt;
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        public void Show()
        {
            // The parent check avoids adding the same element to a panel twice, which WPF rejects.
            if (this.Parent == null)
                PublicResources.MainGrid?.Children.Add(this);
        }

        public void Close()
        {
            PublicResources.MainGrid?.Children.Remove(this);
            IsCancel = true;
        }

        public bool IsCancel { get; private set; }
    }
}
