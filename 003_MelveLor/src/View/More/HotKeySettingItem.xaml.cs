/*
 * One hotkey row: the constructor wraps the input element in a new controller, gives it the label
 * and optional key text, keeps it in the public field and binds to it.
 */
using MelveLor.ViewModel.More;
using System.Windows;
using System.Windows.Controls;

namespace MelveLor.View.More
{
    public partial class HotKeySettingItem : UserControl
    {
        public HotKeySettingItemController controller;
        public HotKeySettingItem(string name, string key = null)
        {
            InitializeComponent();
            var ctl = controller = new HotKeySettingItemController(input)
            {
                Label = name,
                KeysStr = key
            };
            DataContext = ctl;
        }
    }
}
