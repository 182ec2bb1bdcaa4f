using System;
using System.Windows;

namespace Selvania.Common
{
    /// <summary>
    /// 更新确认 (继续 / 取消)
    /// </summary>
    /// <remarks>
    /// 仅供更新程序 (UpDate) 使用, 以免与收银程序的 Confirm 控件同名冲突.
    /// </remarks>
    internal partial class Confirm : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// 点击继续
        /// </summary>
        public event Action continueFun;

        /// <summary>
        /// 点击取消
        /// </summary>
        public event Action canceFun;

        public Confirm()
        {
            InitializeComponent();
        }

        private void BtnContinue_Click(object sender, RoutedEventArgs e)
        {
            continueFun?.Invoke();
        }

        private void BtnCancel_Click(object sender, RoutedEventArgs e)
        {
            canceFun?.Invoke();
        }
    }
}
