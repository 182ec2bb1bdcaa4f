/*
 * Builds an order label from a PrintEntity showing the order number, table number, cashier, date
 * and an item grid. In the item grid, each character of a cell becomes its own TextBlock inside a
 * WrapPanel. The entity constructor first registers labels through PublicResources.findEle and
 * applies the "CrossFood" print size. It then fills the header fields, builds the grid rows and
 * writes the sum of the first column into countlable. Mouse handlers share the selected TextBlock
 * through PublicResources.SelectLabel, the same way the other labels do.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace MelveLor.Print
{
    /// <summary>
    /// 点菜标签
    /// </summary>
    public partial class CrossFood : UserControl
    {
        public PrintEntity entity;
        List<TextBlock> AllLabel = new List<TextBlock>();
        /// <summary>
        /// The design-time form sets a fixed width and registers the labels, but applies no print
        /// size and no data.
        /// </summary>
        public CrossFood()
        {
            InitializeComponent();
            maingrid.Width = 314.96062992125985;
            PublicResources.findEle(this.maingrid, AllLabel, Te_MouseEnter, Te_MouseLeave, Te_MouseDown);
        }

        public CrossFood(PrintEntity entity)
        {
            InitializeComponent();
            PublicResources.findEle(this.maingrid, AllLabel, Te_MouseEnter, Te_MouseLeave, Te_MouseDown);
            // Applied after findEle and before any text is set, so the registered labels take the
            // stored size.
            PublicResources.SetPrintSize(this.maingrid, "CrossFood", false);
            this.entity = entity;

            OrderNolable.Text = entity.OrderNo;
            if (string.IsNullOrEmpty(entity.OrderNo))
            {
                // An empty order number removes the label through PublicResources.remove instead
                // of leaving a blank field.
                PublicResources.remove(OrderNolable);
            }
            

            TableNolable.Text = entity.TableNo;
            if (string.IsNullOrEmpty(entity.TableNo))
            {
                PublicResources.remove(TableNolable);
            }

            salesclerk.Text = entity.cashiers;
            // OrderTime is shown as given. Without it, the current time is formatted with
            // SellingTimeFormat, or with "yyyy/MM/dd" when that is empty, so a format of "HH:mm"
            // shows something like "14:05".
            if (string.IsNullOrEmpty(entity.OrderTime)) {
                if (string.IsNullOrEmpty(entity.SellingTimeFormat))
                {
                    date.Text = DateTime.Now.ToString("yyyy/MM/dd");
                }
                else
                {
                    date.Text = DateTime.Now.ToString(entity.SellingTimeFormat);
                }
                
            }
            else {
                date.Text = entity.OrderTime;
            }

            double sum = 0;
            // An empty or null TableList returns early, so countlable keeps its markup text.
            if (entity.TableList == null || entity.TableList.Count == 0)
            { return; }
            // Row i of the data goes to grid row i+1, and only the first three cells of each row
            // are used.
            for (int i = 0; i < entity.TableList.Count; i++)
            {
                for (int j = 0; j < entity.TableList[i].Count; j++)
                {
                    if(j==3)
                    {
                        break;
                    }
                    WrapPanel w = new WrapPanel();
                    string ss = entity.TableList[i][j];
                    // One TextBlock per character lets the WrapPanel break long text at any
                    // character.
                    for (int q = 0; q < ss.Length; q++)
                    {
                        char c = ss[q];

                        TextBlock t = new TextBlock();
                        t.Padding = new Thickness(0, 0, 0, 0);
                        t.TextWrapping= TextWrapping.Wrap;
                        t.Text = c+"";
                        if (j==0)
                        {
                            // When pCount has been detached from the layout, column 0 is collapsed
                            // to zero width and its characters are skipped. The empty WrapPanel is
                            // still added.
                            if (pCount.Parent == null)
                            {
                                g1.Width = new GridLength(0);
                                continue;
                            }
                            t.FontSize = pCount.FontSize;
                            t.FontWeight = pCount.FontWeight;
                        }

                        if (j == 1)
                        {
                            t.FontSize = pCount.FontSize;
                            t.FontWeight = pCount.FontWeight;
                        }

                        // The price column copies pPrice's font and aligns to the right, and it
                        // collapses column g3 when pPrice is detached.
                        if (j == 2)
                        {
                            if (pPrice.Parent == null)
                            {
                                g3.Width = new GridLength(0);
                                continue;
                            }
                            t.FontSize = pPrice.FontSize;
                            t.FontWeight = pPrice.FontWeight;
                            w.HorizontalAlignment = HorizontalAlignment.Right;
                        }
                        w.Children.Add(t);
                    }
                    // Column 0 is summed even when its column is collapsed. For example, rows
                    // starting "2" and "1.5" give countlable "3.5".
                    if (j == 0)
                    {
                        sum += PublicResources.ToDouble(entity.TableList[i][j]);
                    }
                    table.Children.Add(w);
                    Grid.SetRow(w, i+1);
                    Grid.SetColumn(w, j);
                    
                }
            }
            countlable.Text = sum.ToString();
            foreach (TextBlock item in AllLabel)
            {
                item.FontSize = item.FontSize;
            }
        }

        /// <summary>
        /// Whitens every registered label, then stores the sender as the shared selection and
        /// shades it grey.
        /// </summary>
        private void Te_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            foreach (TextBlock t in AllLabel)
            {
                t.Background = new SolidColorBrush(Color.FromRgb(255, 255, 255));
            }
            TextBlock s = sender as TextBlock;
            PublicResources.SelectLabel = s;
            s.Background = new SolidColorBrush(Color.FromRgb(200, 200, 200));
        }
        private void Te_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            TextBlock t = sender as TextBlock;
            // Only labels that are not selected lose their hover shade.
            if (PublicResources.SelectLabel != t)
            {
                t.Background = new SolidColorBrush(Color.FromRgb(255, 255, 255));
            }

        }
        private void Te_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            TextBlock t = sender as TextBlock;
            t.Background = new SolidColorBrush(Color.FromRgb(200, 200, 200));
        }
    }
}
