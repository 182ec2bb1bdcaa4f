/*
 * Lets the user tick which dishes in a Z_Container list have sv_is_rouse set, shown as a paged
 * grid of ChooseLable items. Loading builds one item for each PItem with a nonzero product_id and
 * uses the child's position in contentList as the item's Index. Confirming writes each tick state
 * back to that PItem, redraws it, and updates the matching entry in
 * PublicResources.orderList.prlist. Cancel and the close area only remove the control and leave
 * the flags unchanged.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Selvania.Model;

namespace MelveLor.Counter
{
    /// <summary>
    /// SuchAsall.xaml 的交互逻辑
    /// </summary>
    public partial class SuchAsall
    {
        private Z_Container _parList; //只有名称的菜品集合
        private readonly List<ChooseLable> listChooseLable = new List<ChooseLable>(); //存储编辑后的链接菜品 

        public SuchAsall(Z_Container parList)
        {
            InitializeComponent();
            _parList = parList;//赋值实时加载的只有名称的菜品集合
        }

        /// <summary>
        /// 确定链联编辑
        /// </summary>
        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            foreach (ChooseLable chooseLable in listChooseLable)//遍历链接列表
            {
                // Index is the child's position at load time, so contentList must not be reordered
                // while this control is open. A child that is not a PItem gives null, and its
                // update is skipped.
                var pItem = _parList.contentList.Children[chooseLable.Index] as PItem;//pItems列表中的链接菜品的索引
                if (pItem != null)
                {
                    pItem.entity.orderProduct.sv_is_rouse = chooseLable.IsChoose ? 1 : 0;//编辑完后是否选择链接
                    pItem.Redraw();
                }
                // Scans the whole order list for each option and sets the flag on any entry equal
                // to this PItem's order product. A null pItem updates nothing.
                foreach (order_product op in PublicResources.orderList.prlist)
                {
                    if (pItem != null && op == pItem.entity.orderProduct)
                    {
                        op.sv_is_rouse = chooseLable.IsChoose ? 1 : 0;
                    }
                }
            }

            PublicResources.remove(this);//从画面上删除链联窗口
        }


        private void Grid_MouseDown(object sender, MouseButtonEventArgs e)
        {
            PublicResources.remove(this);
        }

        /// <summary>
        /// 取消修改链联关系
        /// </summary>
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            PublicResources.remove(this);
        }

        /// <summary>
        /// 链联菜品弹出窗口加载时由后台绑定菜品
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            for (int i = 0; i < _parList.contentList.Children.Count; i++)
            {
                if (_parList.contentList.Children[i] is PItem)
                {
                    var pItem = _parList.contentList.Children[i] as PItem; //将链接列表中的菜品转换一下给pItem

                    // Children with product_id 0 get no option, so their flag cannot be changed
                    // here.
                    if (pItem.entity.orderProduct.product_id != 0)
                    {
                        //给len添加菜品名称/GridView中的菜品名称
                        var len = new ChooseLable(pItem.entity.orderProduct.product_name, i)
                            {
                                ToolTip = pItem.entity.orderProduct.product_name,
                                Width = 205,
                                Height = 50,
                                IsChoose = pItem.entity.orderProduct.sv_is_rouse == 1//后台绑定，判断从链接列表中返回的信息是否选中链接菜品的选中框,链接菜品为1 
                            };

                        // Each option goes into both the display grid and listChooseLable. Confirm
                        // walks only listChooseLable, so every shown option is written back
                        // whether or not it changed.
                        gridView.Add(len);//将链接菜品的菜品名称放到菜品列表中
                        listChooseLable.Add(len);//将链接菜品名称列表中的菜品名称添加到编辑后的菜品列表，点击底部确定按钮判断哪些菜品被修改更改后放在pItem中
                    }
                }
            }
        }

        /// <summary>
        /// 上翻页
        /// </summary>
        private void Grid_MouseUp(object sender, MouseButtonEventArgs e)
        {
            ((Panel) sender).Background = new SolidColorBrush(Color.FromRgb(255, 255, 255));
            // Resets the background to white, undoing the darkening applied on mouse down, before
            // moving to the previous page.
            gridView.UpPage();
        }

        /// <summary>
        /// 按下时，背景变暗
        /// </summary>
        private void Previous_Page_MouseDown(object sender, MouseButtonEventArgs e)
        {
            ((Panel) sender).Background = new SolidColorBrush(
                PublicResources.GetDark(((SolidColorBrush) ((Panel) sender).Background).Color, 30));
        }

        /// <summary>
        /// 按下时，背景变暗
        /// </summary>
        private void Next_Page_MouseDown(object sender, MouseButtonEventArgs e)
        {
            ((Panel) sender).Background = new SolidColorBrush(
                PublicResources.GetDark(((SolidColorBrush) ((Panel) sender).Background).Color, 30));
        }

        /// <summary>
        /// 下翻页
        /// </summary>
        private void Grid_MouseUp_1(object sender, MouseButtonEventArgs e)
        {
            ((Panel) sender).Background = new SolidColorBrush(Color.FromRgb(255, 255, 255));
            // Like the previous-page handler, this resets the background from its pressed shade
            // before moving forward a page.
            gridView.NextPage();
        }

        /// <summary>
        /// 动态修改Label显示，显示当前菜界面翻页
        /// </summary>
        private void gridView_PageChange(object sender, EventArgs e)
        {
            // Shows text like "2/5" for page 2 of 5 each time gridView reports a page change.
            label99.Text = gridView.NowPage + "/" + gridView.TotalPage;
        }
    }
}
