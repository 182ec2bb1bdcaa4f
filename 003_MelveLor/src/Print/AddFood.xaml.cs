/*
 * Builds the add-dish ticket preview at a fixed grid width. After InitializeComponent creates
 * maingrid, it hands the grid, AllLabel and the base mouse handlers to PublicResources.findEle.
 */
namespace MelveLor.Print
{
    /// <summary>
    /// 加菜小票模板预览
    /// </summary>
    public partial class AddFood : TemplatePreview
    {
        public AddFood()
        {
            InitializeComponent();
            this.maingrid.Width = 314.96062992125985;
            PublicResources.findEle(maingrid, AllLabel, Te_MouseEnter, Te_MouseLeave, Te_MouseDown);
        }
    }
}
