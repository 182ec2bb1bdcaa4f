/*
 * Builds the guest-bill ticket preview at a fixed grid width. After InitializeComponent creates
 * maingrid, it hands the grid, AllLabel and the base mouse handlers to PublicResources.findEle.
 */
namespace MelveLor.Print
{
    /// <summary>
    /// 宾客单模板预览
    /// </summary>
    public partial class SingleStation : TemplatePreview
    {
        public SingleStation()
        {
            InitializeComponent();
            this.maingrid.Width = 314.96062992125985;
            PublicResources.findEle(maingrid, AllLabel, Te_MouseEnter, Te_MouseLeave, Te_MouseDown);
        }
    }
}
