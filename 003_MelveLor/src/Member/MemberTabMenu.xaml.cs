/*
 * Hosts tab item controls in a grid and keeps one of them selected. Each item's Select event goes
 * to MemberTabMenu_Select, which clears every item, marks the sender, raises Select with the
 * item's name, and sizes the cursor to that item. Items come from the constructor list when the
 * grid loads, or from Add.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;

namespace MelveLor.Member
{
    /// <summary>
    /// MemberTabMenu.xaml 的交互逻辑
    /// </summary>
    public partial class MemberTabMenu : UserControl
    {

        public event EventHandler Select;
        public MemberTabMenu()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Null when the parameterless constructor is used, so only Add supplies items then.
        /// </summary>
        List<UserControl> list;
        public MemberTabMenu(List<UserControl> list)
        {
            InitializeComponent();
            this.list = list;
        }

        private void Grid_Loaded(object sender, RoutedEventArgs e)
        {
            if (list != null && list.Count > 0)
            {
                foreach (UserControl item in list)
                {
                    grid.Children.Add(item);
                    (item as ITabMenuItem).Select += MemberTabMenu_Select;
                }

            }
        }
        double x = 0;
        /// <summary>
        /// Cleared by the first Add, so only that first element sets the cursor width before any
        /// selection.
        /// </summary>
        bool first = true;
        public void Add(UserControl element)
        {
            if (first)
            {
                first = false;
                cursor.Width = element.ActualWidth;
            }
            grid.Children.Add(element);
            (element as ITabMenuItem).Select += MemberTabMenu_Select;
        }

        public void MemberTabMenu_Select(object sender, EventArgs e)
        {
            // Every grid child is cast here, so anything added to the grid must implement
            // ITabMenuItem.
            foreach (ITabMenuItem item in grid.Children)
            {
                item.Set_Un_Select();
            }
            (sender as ITabMenuItem).Set_Select();
            Select((sender as ITabMenuItem).Get_Name(), e);
            cursor.Width = (sender as UserControl).ActualWidth;
            // Both points are measured from the window origin, so subtracting them gives the
            // item's X inside TabMenuGrid. For example, a grid at 100 and an item at 250 give 150.
            Window window = Window.GetWindow(TabMenuGrid);
            Point relativePoint = TabMenuGrid.TransformToAncestor(window).Transform(new Point(0, 0));
            window = Window.GetWindow((sender as UserControl));
            Point relativePoint1 = (sender as UserControl).TransformToAncestor(window).Transform(new Point(0, 0));

            SetPosition(relativePoint1.X - relativePoint.X );
        }
        double ka = 0;
        public void SetPosition(double x)
        {
            // This is the distance the cursor must travel from its current left margin. For
            // example, a target of 150 with a margin of 40 gives 110.
            ka = x-cursor.Margin.Left;
            yidong();
        }
        private void yidong()
        {
        }
    }
}
