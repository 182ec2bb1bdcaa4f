/*
 * Builds a column of category buttons. Add creates a ClassificationItem that holds a reference to
 * this menu. ItemClick records the chosen item's title and id and raises ChooseItem with that
 * ClassMenuInfo as sender instead of the menu.
 */
using System;
using System.Windows.Controls;
using System.Windows.Media;

namespace MelveLor.Counter
{
    /// <summary>
    /// ClassMenu.xaml 的交互逻辑（分类菜单：商品分类、桌台区域）
    /// </summary>
    public partial class ClassMenu : UserControl
    {
        /// <summary>
        /// 当前选中的分类，未选中时为 null
        /// </summary>
        public ClassMenuInfo classMenuInfo { get; set; }

        /// <summary>
        /// 选中分类事件，sender 为选中项的 ClassMenuInfo
        /// </summary>
        public event EventHandler ChooseItem;

        public ClassMenu()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 添加分类项
        /// </summary>
        /// <param name="name">名称</param>
        /// <param name="categoryid">分类Id（区域Id）</param>
        /// <param name="cateringRegionModel">桌台区域，商品分类时为 null</param>
        public void Add(string name, int categoryid, Selvania.Model.CateringRegionModel cateringRegionModel = null)
        {
            var item = new ClassificationItem(name, categoryid);
            // cm gives the item a reference back to this menu, which it needs to reach the public
            // ItemClick.
            item.cm = this;
            item.cateringRegionModel = cateringRegionModel;
            item.Width = 130;
            item.MinHeight = 40;
            item.Margin = new System.Windows.Thickness(1);
            // Selected items get a red-toned background with white text; unselected items get a
            // white background with black text.
            item.BgSelectColor = new SolidColorBrush(Color.FromRgb(0xff, 0x66, 0x66));
            item.BgDisSelectColor = new SolidColorBrush(Color.FromRgb(0xff, 0xff, 0xff));
            item.WordSelectColor = new SolidColorBrush(Color.FromRgb(0xff, 0xff, 0xff));
            item.WordDisSelectColor = new SolidColorBrush(Color.FromRgb(0x00, 0x00, 0x00));
            panel.Children.Add(item);
        }

        /// <summary>
        /// 清空分类项
        /// </summary>
        public void RemoveAll()
        {
            // Clearing the panel does not reset classMenuInfo; callers that need it cleared set it
            // to null themselves.
            panel.Children.Clear();
        }

        /// <summary>
        /// 分类项被点中
        /// </summary>
        /// <param name="item"></param>
        public void ItemClick(ClassificationItem item)
        {
            // A new ClassMenuInfo is built on every click, so clicking the same item twice raises
            // ChooseItem both times.
            classMenuInfo = new ClassMenuInfo(item.title, item.productcategory_id);
            if (ChooseItem != null)
                ChooseItem(classMenuInfo, EventArgs.Empty);
        }
    }
}
