/*
 * Lays out a receipt print template whose text blocks can be hovered and clicked to pick one. The
 * constructor fixes the grid width and passes the three mouse handlers to PublicResources.findEle,
 * which also fills AllLabel. Clicking a block stores it in the shared PublicResources.SelectLabel,
 * which the leave handler reads.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;

namespace MelveLor.Print {
    /// <summary>
    /// Interaction logic for PrintFk3.xaml
    /// </summary>
    public partial class PrintFk3: UserControl {


        public PrintEntity entity;


        /// <summary>
        /// Filled by PublicResources.findEle in the constructor; the mouse-down handler walks this
        /// list to clear every highlight.
        /// </summary>
        private List<TextBlock> AllLabel = new List<TextBlock>();

        #region 模板名称
        private string templateName = "PrintFk3";
        #endregion

        public PrintFk3() {
            InitializeComponent();
            maingrid.Width = 314.96062992125985;
            PublicResources.findEle(maingrid, AllLabel, Te_MouseEnter, Te_MouseLeave, Te_MouseDown);
        }
        public PrintFk3(PrintEntity r) : this() {
            
        }

        public PrintFk3(PrintEntity r,string q1,string q2) : this() {
           
        }
       

        /// <summary>
        /// Every block is reset to white before the clicked one turns grey, so at most one block in
        /// AllLabel stays highlighted. The handlers assume the sender is a TextBlock.
        /// </summary>
        private void Te_MouseDown(object sender, MouseButtonEventArgs e) {
            foreach (var x in AllLabel) {
                x.Background = new SolidColorBrush(Color.FromRgb(255, 255, 255));
            }
            TextBlock t = sender as TextBlock;
            PublicResources.SelectLabel = t;
            t.Background = new SolidColorBrush(Color.FromRgb(200, 200, 200));
        }

        /// <summary>
        /// A block restores to white on leave unless it is the selected one, so the click highlight
        /// outlasts the hover.
        /// </summary>
        private void Te_MouseLeave(object sender, MouseEventArgs e) {
            TextBlock t = sender as TextBlock;
            if (PublicResources.SelectLabel != t)
                t.Background = new SolidColorBrush(Color.FromRgb(255, 255, 255));
        }

        private void Te_MouseEnter(object sender, MouseEventArgs e) {
            TextBlock t = sender as TextBlock;
            t.Background = new SolidColorBrush(Color.FromRgb(200, 200, 200));
        }

        private bool isload = false;
    }
}
