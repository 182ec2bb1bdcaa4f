/*
 * Builds the shift-handover ticket preview at a fixed grid width. After InitializeComponent, it
 * hands maingrid, AllLabel and the base mouse handlers to PublicResources.findEle.
 */
namespace MelveLor.Print
{
    /// <summary>
    /// 交接班小票模板预览
    /// </summary>
    public partial class Transfer : TemplatePreview
    {
        public Transfer()
        {
            InitializeComponent();
            this.maingrid.Width = 314.96062992125985;
            PublicResources.findEle(maingrid, AllLabel, Te_MouseEnter, Te_MouseLeave, Te_MouseDown);
        }
    }
}
