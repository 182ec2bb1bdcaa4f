/*
 * Lays out a food-delivery print ticket as a WPF user control and lets its labels be picked with
 * the mouse. The parameterless constructor fixes the grid width and sets the number caption from
 * the dinner setting. The entity constructor fills the header from a PrintEntity, builds an item
 * table one character per TextBlock, totals the first column and zeroes the count or price column
 * when its template is detached. The mouse handlers share AllLabel and PublicResources.SelectLabel
 * so that only one label stays grey. RevisedLabel holds label settings with defaults.
 */
using Selvania.Common;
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
    /// PushFood.xaml 的交互逻辑
    /// </summary>
    public partial class PushFood : UserControl
    {
        /// <summary>
        /// PublicResources.findEle fills this list along with the three handlers, and Te_MouseDown
        /// walks it to clear every highlight.
        /// </summary>
        List<TextBlock> AllLabel = new List<TextBlock>();
        public PrintEntity entity;
        public PushFood()
        {
            InitializeComponent();

            maingrid.Width = 314.96062992125985;
            PublicResources.findEle(maingrid, AllLabel, Te_MouseEnter, Te_MouseLeave, Te_MouseDown);
            // Chooses the caption by Global.Setting.IsDinner: the table-number text when true,
            // otherwise the plate-number text.
            label2.Text = Selvania.Common.Global.Setting.IsDinner ? "桌台号" : "牌号";
        }

        public PushFood(PrintEntity entity)
        {
            InitializeComponent();

            // Hidden, unlike Collapsed, still keeps the control's layout space in WPF.
            this.Visibility = Visibility.Hidden;

            PublicResources.findEle(maingrid, AllLabel, Te_MouseEnter, Te_MouseLeave, Te_MouseDown);
            PublicResources.SetPrintSize(maingrid, "PushFood", false);

            this.entity = entity;


            OrderNolable.Text = entity.OrderNo;
            if (string.IsNullOrEmpty(entity.OrderNo))
            {
                PublicResources.remove(OrderNolable);
            }
            TableNolable.Text = entity.TableNo;
            if (string.IsNullOrEmpty(entity.TableNo))
            {
                PublicResources.remove(TableNolable);
            }
            cashierslable.Text = entity.cashiers;
            // A non-empty OrderTime is shown as given. Otherwise the current time is formatted
            // with SellingTimeFormat, or with yyyy/MM/dd if that is empty.
            if (string.IsNullOrEmpty(entity.OrderTime))
            {

                if (string.IsNullOrEmpty(entity.SellingTimeFormat))
                    date.Text = DateTime.Now.ToString("yyyy/MM/dd");
                else
                    date.Text = DateTime.Now.ToString(entity.SellingTimeFormat);
            }
            else
            {
                date.Text = entity.OrderTime;
            }


            // Running total of column 0 of every row, shown in countlable after the loop.
            double count = 0;
            // With no rows, the method returns before countlable is set and before the g1 and g3
            // widths are changed.
            if (entity.TableList == null || entity.TableList.Count == 0)
                return;
            for (int i = 0; i < entity.TableList.Count; i++)
            {
                for (int j = 0; j < entity.TableList[i].Count; j++)
                {
                    // Only the first three cells of a row are laid out, and any further cells are
                    // ignored.
                    if (j == 3)
                    {
                        break;
                    }
                    // Each cell gets its own WrapPanel of one-character TextBlocks, so long text
                    // can wrap after any character.
                    WrapPanel pan = new WrapPanel();

                    string txtvalue = entity.TableList[i][j];
                    for (int c = 0; c < txtvalue.Length; c++)
                    {
                        Char ch = txtvalue[c];
                        TextBlock te = new TextBlock();
                        te.Padding = new Thickness(0, 0, 0, 0);
                        te.TextWrapping = TextWrapping.Wrap;

                        te.Text = ch.ToString();

                        if (j == 0)
                        {
                            // If pCount has no parent, column 0 characters are skipped. The empty
                            // panel is still added and the value is still summed.
                            if (pCount.Parent == null)
                            {
                                continue;
                            }
                            te.FontSize = pCount.FontSize;
                            te.FontWeight = pCount.FontWeight;
                        }
                        // Column 1 also borrows pCount's font and does not depend on whether
                        // pCount is attached.
                        if (j == 1)
                        {
                            te.FontSize = pCount.FontSize;
                            te.FontWeight = pCount.FontWeight;
                        }

                        if (j == 2)
                        {
                            if (pPrice.Parent == null)
                            {
                                continue;
                            }

                            te.FontSize = pPrice.FontSize;
                            te.FontWeight = pPrice.FontWeight;

                            // Price cells are right-aligned within their column.
                            pan.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
                        }

                        pan.Children.Add(te);
                    }

                    if (j == 0)
                    {
                        // Example: rows ["2","Rice","10"] and ["1","Soup","5"] give a count of 3.
                        count += PublicResources.ToDouble(entity.TableList[i][j]);
                    }
                    table.Children.Add(pan);
                    // Row i goes to grid row i+1, so TableList[0] appears in row 1.
                    Grid.SetRow(pan, i + 1);
                    Grid.SetColumn(pan, j);
                }
            }
            countlable.Text = count.ToString();

            // A detached pCount or pPrice template collapses g1 or g3 respectively to zero width.
            if (pCount.Parent == null)
            {
                g1.Width = new GridLength(0);
            }
            if (pPrice.Parent == null)
            {
                g3.Width = new GridLength(0);
            }
        }
        /// <summary>
        /// Clears the highlight on every label in AllLabel, then records the clicked label as
        /// SelectLabel and greys it, so only one label shows as selected.
        /// </summary>
        private void Te_MouseDown(object sender, MouseButtonEventArgs e)
        {


            foreach (TextBlock item in AllLabel)
            {
                item.Background = new SolidColorBrush(Color.FromRgb(255, 255, 255));
            }
            var l = sender as TextBlock;
            PublicResources.SelectLabel = l;
            l.Background = new SolidColorBrush(Color.FromRgb(200, 200, 200));
        }

        private void Te_MouseLeave(object sender, MouseEventArgs e)
        {
            var l = sender as TextBlock;
            // The selected label keeps its grey when the pointer leaves, and other labels go back
            // to white.
            if (PublicResources.SelectLabel != l)
                l.Background = new SolidColorBrush(Color.FromRgb(255, 255, 255));
        }

        /// <summary>
        /// Greys any label on hover, whether or not it is selected.
        /// </summary>
        private void Te_MouseEnter(object sender, MouseEventArgs e)
        {
            var l = sender as TextBlock;
            l.Background = new SolidColorBrush(Color.FromRgb(200, 200, 200));
        }
    }

    public class RevisedLabel
    {


        /// <summary>
        /// Margin stays 0 and Text stays null, because the constructor does not set them.
        /// </summary>
        public RevisedLabel()
        {
            Name = "";
            Size = 16;
            Delete = false;
            Tag = "";
        }


        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 尺寸
        /// </summary>
        public double Size { get; set; }
        /// <summary>
        /// 是否删除
        /// </summary>
        public bool Delete { get; set; }
        /// <summary>
        /// 左边距
        /// </summary>
        public double Margin { get; set; }
        /// <summary>
        /// 标签
        /// </summary>
        public string Tag { get; set; }
        /// <summary>
        /// 文本
        /// </summary>
        public string Text { get; set; }
    }
}
