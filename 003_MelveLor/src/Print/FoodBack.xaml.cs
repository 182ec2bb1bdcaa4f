/*
 * Builds a printable receipt layout from a PrintEntity. Header fields are filled in, or removed
 * when their value is empty. Each row of entity.TableList becomes up to three WrapPanels placed in
 * the table grid, and the sum of every row's first cell is written to countlable. Every TextBlock
 * that PublicResources.findEle collects into AllLabel gets hover and click handlers, and the
 * clicked one is kept in PublicResources.SelectLabel so that only it stays highlighted.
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
    /// FoodBack.xaml 的交互逻辑
    /// </summary>
    public partial class FoodBack : UserControl
    {
        public PrintEntity entity;
        /// <summary>
        /// Filled by PublicResources.findEle with the labels that get the mouse handlers;
        /// Te_MouseDown walks this list to clear the previous highlight.
        /// </summary>
        private List<TextBlock> AllLabel = new List<TextBlock>();
        /// <summary>
        /// Builds the layout without entity data: fixed grid width, handlers wired, and label2's
        /// caption chosen by Setting.IsDinner between two captions.
        /// </summary>
        public FoodBack()
        {
            InitializeComponent();
            this.maingrid.Width = 314.96062992125985;
            PublicResources.findEle(maingrid, AllLabel, Te_MouseEnter, Te_MouseLeave, Te_MouseDown);
            label2.Text = Selvania.Common.Global.Setting.IsDinner ? "桌台号" : "牌号";

        }
        public FoodBack(PrintEntity entity)
        {
            InitializeComponent();
            PublicResources.findEle(maingrid, AllLabel, Te_MouseEnter, Te_MouseLeave, Te_MouseDown);
            // The later Parent checks on pCount and pPrice read whatever state the layout is in
            // after this sizing call for the FoodBack template.
            PublicResources.SetPrintSize(maingrid, "FoodBack", false);
            this.entity = entity;
            // The text is assigned first, and the label is removed only when OrderNo is null or
            // empty; TableNolable below follows the same rule.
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
            // with SellingTimeFormat, or with yyyy/MM/dd when that is empty too.
            if (string.IsNullOrEmpty(entity.OrderTime))
            {
                if (string.IsNullOrEmpty(entity.SellingTimeFormat))
                {
                    date.Text = DateTime.Now.ToString("yyyy/MM/dd");
                }
                else {
                    date.Text = DateTime.Now.ToString(entity.SellingTimeFormat);
                }
            }
            else {
                this.date.Text = entity.OrderTime;
            }

            // Running total of each row's first cell; when TableList is null or empty, countlable
            // keeps its markup text.
            var dk = 0d;
            if (entity.TableList == null || entity.TableList.Count == 0)
            {
            }
            else {

                for (int rowNum = 0; rowNum < entity.TableList.Count; rowNum++)
                {
                    for (int i = 0; i < entity.TableList[rowNum].Count; i++)
                    {

                        // Only cells 0 to 2 are placed; for a row with five cells, cells 3 and 4
                        // are ignored.
                        if (i == 3)
                        {
                            break;
                        }
                        WrapPanel all = new WrapPanel();

                        var shuju = entity.TableList[rowNum][i];
                        // Every element of the cell value gets its own wrapped TextBlock, so the
                        // content flows inside the column's WrapPanel.
                        foreach (var item in shuju)
                        {
                            TextBlock te = new TextBlock();
                            te.Padding = new Thickness(0, 0, 0, 0);
                            te.TextWrapping = TextWrapping.Wrap;
                            te.Text = item.ToString();
                            if (i == 0)
                            {
                                // When the pCount header is no longer in the visual tree, column
                                // g1 is collapsed to zero width and the text is not added, though
                                // the empty panel is still placed.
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
                                // A missing pPrice header collapses g3 the same way g1 is
                                // collapsed; otherwise the price panel is right-aligned in its
                                // column.
                                if (this.pPrice.Parent == null)
                                {
                                    this.g3.Width = new GridLength(0);
                                    continue;
                                }
                                te.FontSize = pPrice.FontSize;
                                te.FontWeight = pPrice.FontWeight;

                                all.HorizontalAlignment = HorizontalAlignment.Right;
                            }


                            all.Children.Add(te);
                        }

                        if (i == 0)
                        {
                            dk += PublicResources.ToDouble(entity.TableList[rowNum][i]);
                        }
                        this.table.Children.Add(all);
                        // The row index is shifted by one, so data row 0 lands in grid row 1,
                        // under the header row.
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
            // label stays highlighted.
            for (int i = 0; i < AllLabel.Count; i++)
            {
                AllLabel[i].Background = new SolidColorBrush(Color.FromRgb(255, 255, 255));
            }

            TextBlock sd = sender as TextBlock;
            // Stored in the shared PublicResources.SelectLabel, which Te_MouseLeave checks to keep
            // the selection grey.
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
