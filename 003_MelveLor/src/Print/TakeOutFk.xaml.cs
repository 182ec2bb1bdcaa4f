/*
 * Builds the takeout ticket preview at a fixed grid width. After InitializeComponent, it hands
 * maingrid, AllLabel and the base mouse handlers to PublicResources.findEle.
 */
namespace MelveLor.Print
{
    /// <summary>
    /// 外卖单模板预览
    /// </summary>
    public partial class TakeOutFk : TemplatePreview
    {
        public TakeOutFk()
        {
            InitializeComponent();
            this.maingrid.Width = 314.96062992125985;
            PublicResources.findEle(maingrid, AllLabel, Te_MouseEnter, Te_MouseLeave, Te_MouseDown);
        }
    }
}
