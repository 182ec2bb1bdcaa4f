/*
 * Panel for creating a product. Show overlays it on PublicResources.MainGrid and Close removes it.
 * The constructor gives NewProductController this view and passes onMinqing, false by default, as
 * IsMinqing. Completed holds an Action taking a Product.
 */
using Selvania.Common;
using Selvania.DAL;
using Selvania.Model;
using System.Windows.Controls;

namespace MelveLor.View.Counter
{
    /// <summary>
    /// NewProduct.xaml 的交互逻辑
    /// </summary>
    public partial class NewProduct : UserControl
    {
        public NewProduct(bool onMinqing = false)
        {
            this.InitializeComponent();
            this.DataContext = new ViewModel.Counter.NewProductController(this)
            {
                IsMinqing = onMinqing
            };
        }

        public void Show()
        {
            PublicResources.MainGrid.Children.Add(this);
        }

        public void Close()
        {
            PublicResources.MainGrid.Children.Remove(this);
        }

        public System.Action<Product> Completed { set; get; }
    }
}
