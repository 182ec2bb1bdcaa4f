/*
 * Builds a kitchen ticket layout from a PrintEntity. Header fields are filled in or removed when
 * empty, and an optional remark block is shown. Up to three cells of each TableList row become
 * WrapPanels in the table grid. Print sizing is looked up by a template name that callers can
 * override. The total of all first cells goes to countlable, and the hover and click handlers on
 * the labels in AllLabel keep one selected label in PublicResources.SelectLabel.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;

namespace MelveLor.Print
{
    /// <summary>
    /// KitchenFk.xaml 的交互逻辑
    /// </summary>
    public partial class KitchenFk : UserControl
    {
        public PrintEntity entity;
        private List<TextBlock> AllLabel = new List<TextBlock>();
        /// <summary>
        /// Template key passed to PublicResources.SetPrintSize; the constructor replaces it only
        /// when given a non-empty argument.
        /// </summary>
        private string templateName = "KitchenPlaySingle";
        /// <summary>
        /// Builds the layout without entity data: fixed grid width, handlers wired, and label2's
        /// caption chosen by Setting.IsDinner.
        /// </summary>
        public KitchenFk()
        {
            InitializeComponent();
            this.maingrid.Width = 314.96062992125985;
            PublicResources.findEle(maingrid, AllLabel, Te_MouseEnter, Te_MouseLeave, Te_MouseDown);
            label2.Text = Selvania.Common.Global.Setting.IsDinner ? "桌台号" : "牌号";
        }

        public KitchenFk(PrintEntity entity, string templateName = null, string title = null)
        {
            // Must run before SetPrintSize below, which reads this.templateName; a null or empty
            // argument keeps KitchenPlaySingle.
            if (!string.IsNullOrEmpty(templateName))
            {
                this.templateName = templateName;
            }
            InitializeComponent();

            // An empty remark removes the whole beizhugroup; this happens before findEle walks
            // maingrid to collect labels.
            if (string.IsNullOrEmpty(entity.remark))
            {
                PublicResources.remove(this.beizhugroup);
            }
            else
            {
                beizhu.Text = entity.remark;
            }
            PublicResources.findEle(maingrid, AllLabel, Te_MouseEnter, Te_MouseLeave, Te_MouseDown);
            PublicResources.SetPrintSize(maingrid, this.templateName, false);
            this.entity = entity;
            // The text is assigned first, and the label is removed only when OrderNo is null or
            // empty; TableNolable follows the same rule.
            this.OrderNolable.Text = entity.OrderNo;
            if (string.IsNullOrEmpty(entity.OrderNo))
            {
                PublicResources.remove(this.OrderNolable);
            }
            this.TableNolable.Text = entity.TableNo;
            if (string.IsNullOrEmpty(entity.TableNo))
            {
                PublicResources.remove(this.TableNolable);
            }
            this.cashierslable.Text = entity.cashiers;
            // A non-empty OrderTime is shown verbatim; otherwise the current time is formatted
            // with SellingTimeFormat, or with yyyy/MM/dd when that is empty.
            if (string.IsNullOrEmpty(entity.OrderTime))
            {
                if (string.IsNullOrEmpty(entity.SellingTimeFormat))
                {
                    date.Text = DateTime.Now.ToString("yyyy/MM/dd");
                }
                else
                {
                    date.Text = DateTime.Now.ToString(entity.SellingTimeFormat);
                }
            }
            else
            {
                this.date.Text = entity.OrderTime;
            }

            // Running total of each row's first cell; it is written to countlable only when
            // TableList has rows.
            var dk = 0d;
            if (entity.TableList == null || entity.TableList.Count == 0)
            {
            }
            else
            {

                // Data rows start at grid row 1, below the header row. Cells 0 to 2 are placed,
                // the price cell in the pPrice3 column.
                for (int rowNum = 0; rowNum < entity.TableList.Count; rowNum++)
                {
                    for (int i = 0; i < entity.TableList[rowNum].Count; i++)
                    {

                        // A row with five cells places only cells 0, 1 and 2.
                        if (i == 3)
                        {
                            break;
                        }
                        WrapPanel all = new WrapPanel();

                        var shuju = entity.TableList[rowNum][i];
                        foreach (var item in shuju)
                        {
                            TextBlock te = new TextBlock();
                            // The TextBlock joins the panel before any styling, so when a header
                            // column is missing, the continue below still leaves its unstyled text
                            // in the panel, inside a zero-width column.
                            all.Children.Add(te);
                            te.Margin = te.Padding = new Thickness(0, 0, 0, 0);
                            te.TextWrapping = TextWrapping.Wrap;
                            te.Text = item.ToString();
                            if (i == 0)
                            {
                                // g1 collapses to zero width when pCount is no longer in the
                                // visual tree.
                                if (this.pCount.Parent == null)
                                {
                                    this.g1.Width = new GridLength(0);
                                    continue;
                                }
                                te.FontSize = pCount.FontSize;
                                te.FontWeight = pCount.FontWeight;
                            }
                            if (i == 1)
                            {
                                // Cell 1 also takes pCount's font size and weight.
                                te.FontSize = pCount.FontSize;
                                te.FontWeight = pCount.FontWeight;
                            }
                            if (i == 2)
                            {
                                // Price cells follow pPrice3: when it is detached, g3 collapses;
                                // otherwise its font is copied.
                                if (this.pPrice3.Parent == null)
                                {
                                    this.g3.Width = new GridLength(0);
                                    continue;
                                }
                                te.FontSize = pPrice3.FontSize;
                                te.FontWeight = pPrice3.FontWeight;
                            }
                        }
                        // The price panel copies pPrice3's horizontal alignment once all its
                        // TextBlocks are added, and only while pPrice3 is still attached.
                        if (i == 2)
                        {
                            if (this.pPrice3.Parent != null)
                            {
                                all.HorizontalAlignment = pPrice3.HorizontalAlignment;
                            }

                        }
                        if (i == 0)
                        {
                            dk += PublicResources.ToDouble(entity.TableList[rowNum][i]);
                        }
                        this.table.Children.Add(all);
                        // Data row 0 is placed in grid row 1, and the cell index picks the column.
                        Grid.SetRow(all, rowNum + 1);
                        Grid.SetColumn(all, i);
                    }
                }

                this.countlable.Text = dk.ToString();




                foreach (var te in AllLabel)
                {
                    te.FontSize = te.FontSize;
                }
            }


        }


        private void Te_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Clears every collected label to white before greying the clicked one, so at most one
            // stays highlighted.
            for (int i = 0; i < AllLabel.Count; i++)
            {
                AllLabel[i].Background = new SolidColorBrush(Color.FromRgb(255, 255, 255));
            }

            TextBlock sd = sender as TextBlock;
            // Kept in the shared PublicResources.SelectLabel, which Te_MouseLeave checks.
            PublicResources.SelectLabel = sd;
            sd.Background = new SolidColorBrush(Color.FromRgb(200, 200, 200));
        }

        private void Te_MouseLeave(object sender, MouseEventArgs e)
        {
            TextBlock sd = sender as TextBlock;
            // Leaving a label removes its hover grey unless it is the selected label.
            if (PublicResources.SelectLabel != sd)
            {
                sd.Background = new SolidColorBrush(Color.FromRgb(255, 255, 255));
            }
        }

        private void Te_MouseEnter(object sender, MouseEventArgs e)
        {
            TextBlock sd = sender as TextBlock;
            sd.Background = new SolidColorBrush(Color.FromRgb(200, 200, 200));
        }

    }
}
