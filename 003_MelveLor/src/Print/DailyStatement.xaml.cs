/*
 * Shows a daily takings statement as a printable layout and lets the user pick single text labels
 * on it. The parameterless constructor only fixes the grid width. The data constructor sizes the
 * grid through PublicResources.SetPrintSize, then copies counts and amounts from an
 * inteligemetemyzd record into named TextBlocks and computes two totals on the way. Both
 * constructors pass maingrid, the AllLabel list and the three mouse handlers to
 * PublicResources.findEle. The handlers then share the chosen label through
 * PublicResources.SelectLabel, so after a click only that label keeps the grey background.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using Selvania.IBLL.Map;
using Selvania.Model.Map;
using Selvania.BLL.Map;
using Selvania.IBLL.APPSET;
using Selvania.BLL.APPSET;
using Selvania.BLL;
using MelveLor.label;
using MahApps.Metro.Controls;
using Model;
using Selvania.IBLL;

namespace MelveLor.Print
{
    public partial class DailyStatement : UserControl
    {
        public DailyStatement()
        {
            // Every named element such as maingrid is null until InitializeComponent runs, so this
            // call must come before any of them is used.
            InitializeComponent();
            this.maingrid.Width = 314.96062992125985;
            PublicResources.findEle(maingrid, AllLabel, Te_MouseEnter, Te_MouseLeave, Te_MouseDown);

        }
        /// <summary>
        /// Holds the record whose values fill the statement; it stays null when the parameterless
        /// constructor is used.
        /// </summary>
        Selvania.Model.inteligemetemyzd entity;
        /// <summary>
        /// Handed to findEle together with the handlers; Te_MouseDown walks this list to clear
        /// every highlight before marking the clicked label.
        /// </summary>
        List<TextBlock> AllLabel = new List<TextBlock>();
        public DailyStatement(Selvania.Model.inteligemetemyzd entity, string da)
        {
            this.entity = entity;
            // Storing entity before this call is harmless, but every named TextBlock written below
            // exists only after it.
            InitializeComponent();
            PublicResources.SetPrintSize(maingrid, "DailyStatement", false);
            PublicResources.findEle(maingrid, AllLabel, Te_MouseEnter, Te_MouseLeave, Te_MouseDown);
            // The date string is shown exactly as passed, while DateTimeCtrl further down shows
            // the moment of printing.
            date.Text = da;

            // With a null record every amount keeps its XAML text, but the date and the word
            // wrapping below are still applied.
            if (entity != null)
            {
                individual.Text = entity.individual + "人";
                userindividual.Text = entity.userindividual + "人";

                // F2 formats to two decimals in the current culture, so 12.5 becomes "12.50";
                // these money fields get no currency sign, while the receivables below are
                // prefixed with ¥.
                this.xmoney.Text = entity.xmoney.ToString("F2");
                wmoney.Text = entity.wmoney.ToString("F2");
                ymoney.Text = entity.ymoney.ToString("F2");
                zmoney.Text = entity.zmoney.ToString("F2");
                qxmoney.Text = entity.qxmoney.ToString("F2");

                qwxmoney.Text = entity.qwxmoney.ToString("F2");
                qymoney.Text = entity.qymoney.ToString("F2");
                qzmoney.Text = entity.qzmoney.ToString("F2");
                // Hidden, not Collapsed, keeps the live section's space in the layout, so the
                // elements around it do not move when it is empty.
                if (entity.live.Count >0)
                {
                    gridLive.Visibility = System.Windows.Visibility.Visible;
                }
                else gridLive.Visibility = System.Windows.Visibility.Hidden;


               
                szreceivable.Text = "¥" + entity.szreceivable.ToString("F2"); ;
                syreceivable.Text = "¥" +   entity.syreceivable.ToString("F2"); ;
                swreceivable.Text = "¥"+  entity.swreceivable.ToString("F2"); ;
                sxreceivable.Text = "¥" + entity.sxreceivable.ToString("F2");
                ssreceivable.Text = "¥" + entity.ssreceivable.ToString("F2");
                smreceivable.Text = "¥" + entity.smreceivable.ToString("F2");
                skreceivable.Text = "¥" + entity.skreceivable.ToString("F2");
                hy_receivable.Text = "¥" + entity.hy_receivable.ToString("F2");
                xk_receivable.Text = "¥" + entity.xk_receivable.ToString("F2");


                xreceivable.Text = "¥" + entity.xreceivable.ToString("F2"); ;
                yreceivable.Text = "¥" + entity.yreceivable.ToString("F2"); ;
                creceivable.Text = "¥" + entity.creceivable.ToString("F2");
                zreceivable.Text = "¥" + entity.zreceivable.ToString("F2"); ;
                wreceivable.Text = "¥" + entity.wreceivable.ToString("F2");
                sszreceivable.Text = "¥" + entity.sszreceivable.ToString("F2");
                mreceivable.Text = "¥" + entity.mreceivable.ToString("F2"); ;
                kreceivable.Text = "¥" + entity.kreceivable.ToString("F2");
                sreceivable.Text = "¥" + entity.sreceivable.ToString("F2"); ;

                DateTimeCtrl.Text = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                jici.Text = entity.jici + "次";
                deposit.Text = "会员总收入 ：¥" + entity.deposit.ToString("F2");
                // Adds seven s-prefixed receivables, the eight money fields and eight further
                // receivables; hy_receivable, xk_receivable, creceivable, deposit and
                // ase_expenditure_money are displayed but not part of this total.
                sum.Text = "¥" + (entity.sxreceivable + entity.swreceivable + entity.syreceivable + entity.szreceivable
                    + entity.smreceivable + entity.skreceivable + entity.ssreceivable + (entity.xmoney + entity.wmoney + entity.ymoney + entity.zmoney 
                    + entity.qxmoney +
                entity.qwxmoney + entity.qymoney + entity.qzmoney
                + entity.xreceivable
                + entity.wreceivable
                + entity.yreceivable
                + entity.zreceivable
                + entity.mreceivable
                + entity.kreceivable
                + entity.sreceivable
                + entity.sszreceivable)).ToString("F2");
                ase_expenditure_money.Text = "¥" + entity.ase_expenditure_money.ToString("F2");

                // Sums only xmoney, qxmoney, sxreceivable and xreceivable; for example 10 + 5 +
                // 2.5 + 0 shows as "¥17.50".
                surplus.Text = "¥" + (entity.xmoney + entity.qxmoney + entity.sxreceivable + entity.xreceivable).ToString("F2");


            }
           // Wrapping runs after all text is set and whether or not a record was given.
           PublicResources.WordWrap(date);
           PublicResources.WordWrap(t006);
           PublicResources.WordWrap(t0012);
           PublicResources.WordWrap(t0019);
           PublicResources.WordWrap(t9001);
           PublicResources.WordWrap(t10001);
           PublicResources.WordWrap(t21001);
           PublicResources.WordWrap(t22001);
           PublicResources.WordWrap(t23001);
           PublicResources.WordWrap(t25001);
           PublicResources.WordWrap(t27001);
        }
        /// <summary>
        /// Describes one piece of text with integer position, alignment, width and height.
        /// </summary>
        public class HeadDataList
        {
            public string Content { get; set; }

            public int XCoordinates { get; set; }

            public int YCoordinates { get; set; }

            public MelveLor.Printer.TextAlignEnum Align { get; set; }

            public int width { get; set; }

            public int height { get; set; }
        }

        #region
        /// <summary>
        /// Repaints every collected label white, stores the sender in the shared
        /// PublicResources.SelectLabel and greys only the sender, so exactly one label looks
        /// selected.
        /// </summary>
        private void Te_MouseDown(object sender, MouseButtonEventArgs e)
        {
            foreach (TextBlock item in AllLabel)
            {
                item.Background = new SolidColorBrush(Color.FromRgb(255, 255, 255));
            }
            TextBlock tb = sender as TextBlock;
            PublicResources.SelectLabel = tb;
            tb.Background = new SolidColorBrush(Color.FromRgb(200, 200, 200));
        }

        /// <summary>
        /// Leaves the grey in place on the selected label, so leaving it with the mouse does not
        /// clear the selection.
        /// </summary>
        private void Te_MouseLeave(object sender, MouseEventArgs e)
        {
            TextBlock tb = sender as TextBlock;
            if (PublicResources.SelectLabel != tb)
            {
                tb.Background = new SolidColorBrush(Color.FromRgb(255, 255, 255));
            }
        }

        /// <summary>
        /// Greys any label under the pointer, the selected one included, as a hover mark.
        /// </summary>
        private void Te_MouseEnter(object sender, MouseEventArgs e)
        {
            TextBlock tb = sender as TextBlock;
            tb.Background = new SolidColorBrush(Color.FromRgb(200, 200, 200));
        }
        #endregion
    }
}
