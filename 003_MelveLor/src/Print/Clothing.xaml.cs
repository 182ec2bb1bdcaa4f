/*
 * Builds the product-label preview at a narrower fixed width than the ticket previews, then hands
 * maingrid, AllLabel and the base mouse handlers to PublicResources.findEle.
 */
namespace MelveLor.Print
{
    /// <summary>
    /// 商品标签模板预览
    /// </summary>
    public partial class Clothing : TemplatePreview
    {
        public Clothing()
        {
            InitializeComponent();
            this.maingrid.Width = 226.77165354330708;
            PublicResources.findEle(maingrid, AllLabel, Te_MouseEnter, Te_MouseLeave, Te_MouseDown);
        }
    }
}
