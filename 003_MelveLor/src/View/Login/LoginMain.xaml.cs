using MahApps.Metro.Controls;
using System.Windows;
using System.Windows.Controls;

using Selvania.Common;
using Selvania.Model;

namespace MelveLor.View.Login
{
    /// <summary>
    /// LoginMain.xaml 的交互逻辑
    /// </summary>
    public partial class LoginMain : MetroWindow
    {
        public LoginMain()
        {
            InitializeComponent();
            Title = Selvania.Common.Global.Title;
            // Supermarket and electric share one login view. Every other type, including values
            // not listed, falls through to the catering view.
            switch (Selvania.Common.Global.IndustryType)
            {
                case Selvania.Model.IndustryType.Supermarket:
                case Selvania.Model.IndustryType.Electric:
                    Content = new LoadOfSupermarket();
                    break;
                case Selvania.Model.IndustryType.Food:
                case Selvania.Model.IndustryType.Clothings:
                case Selvania.Model.IndustryType.Pharmacy:
                default:
                    Content = new LoadOfCatering();
                    break;
            }
        }
    }
}
