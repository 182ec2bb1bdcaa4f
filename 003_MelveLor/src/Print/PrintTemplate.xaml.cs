/*
 * A WPF settings panel for editing print templates. A top tab menu picks a category, and ShowMenu
 * fills the position panel with template choices, each carrying a numeric index. Clicking one
 * stores that index in label.Tag and has Muban load the matching template control into
 * Templateshow. The edit buttons act on PublicResources.SelectLabel, the TextBlock most recently
 * picked inside the shown template. Button_Click turns the placed TextBlocks in
 * PublicResources.editLabelList into HeadDataLine rows, stores them under a key chosen by
 * label.Tag, then uploads PublicResources.print_template as JSON on a background thread.
 * ProductItem is a row with a print count that is raised or lowered by image clicks.
 */
using MelveLor.Counter;
using MelveLor.Dialog;
using MelveLor.Member;
using MelveLor.Printer;
using MelveLor.View;
using MelveLor.View.Controls;
using MelveLor.ViewModel;
using Selvania.Common;
using Selvania.DAL;
using Selvania.Model;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
namespace MelveLor.Print
{
    /// <summary>
    /// 打印模板设置
    /// </summary>
    public partial class PrintTemplate : UserControl
    {
        public PrintTemplate()
        {
            InitializeComponent();
            // The subscription is to a PublicResources event, and the handler treats the sender as
            // the TextBlock to edit, so any template that raises it must pass a TextBlock.
            PublicResources.SetSelectLabel += PublicResources_SetSelectLabel;
            // The "后厨" tab exists only for catering setups, while the "标签" tab is always added;
            // ShowMenu matches these captions as exact strings.
            if (Selvania.Common.Global.Setting.IsCatering) topMenu.Add(new TabMenuItem(null, "后厨"));
            topMenu.Add(new TabMenuItem(null, "标签"));

            ChooseLable ch1 = new ChooseLable("恢复默认", 1);
            ch1.MouseDown += Ch1_MouseDown;
            TemplateEdit.Children.Add(ch1);

            ChooseLable ch3 = new ChooseLable("小号字体", 3);
            ch3.MouseDown += Ch3_MouseDown;
            TemplateEdit.Children.Add(ch3);

            ChooseLable ch4 = new ChooseLable("大号字体", 4);
            ch4.MouseDown += Ch4_MouseDown;
            TemplateEdit.Children.Add(ch4);

            ChooseLable ch5 = new ChooseLable("删除标签", 5);
            ch5.MouseDown += Ch5_MouseDown;
            TemplateEdit.Children.Add(ch5);

            // All four edit buttons share the same grey, which the loop below also sets as
            // UnSelectBackColor so a deselected button returns to this colour.
            ch1.backColor = new SolidColorBrush(Color.FromRgb(200, 200, 200));
            ch3.backColor = new SolidColorBrush(Color.FromRgb(200, 200, 200));
            ch4.backColor = new SolidColorBrush(Color.FromRgb(200, 200, 200));
            ch5.backColor = new SolidColorBrush(Color.FromRgb(200, 200, 200));
            // The cast in the foreach means every child of TemplateEdit must be a ChooseLable,
            // otherwise an InvalidCastException is thrown here.
            foreach (ChooseLable t in TemplateEdit.Children)
            {
                // Each edit button also gets Muban_MouseDown, which clears IsChoose on all of them
                // so none stays highlighted after a click.
                t.MouseDown += Muban_MouseDown;
                t.Width = 80;
                t.Height = 60;
                t.Margin = new Thickness(2, 2, 2, 2);
                t.UnSelectBackColor = Color.FromRgb(200, 200, 200);
            }
            // The control opens on the "标签" list, so the first choices shown are label templates.
            ShowMenu("标签");
        }

        /// <summary>
        /// Copies the picked label's state into the side editor: its top margin into textBox and
        /// its text into content, then shows the tempSet panel.
        /// </summary>
        void PublicResources_SetSelectLabel(object sender, EventArgs e)
        {
            // The cast throws if the event is raised with anything other than a TextBlock.
            TextBlock label = (TextBlock)sender;
            // Only the top margin is shown because textBox_TextChanged always writes the same
            // value to top and bottom.
            textBox.Text = label.Margin.Top.ToString();
            content.Text = label.Text;
            tempSet.Visibility = System.Windows.Visibility.Visible;
        }

        private void topMenu_Select(object sender, EventArgs e)
        {
            // ShowMenu compares against fixed captions, so whatever sender.ToString() returns must
            // equal one of them or the panel is left empty.
            ShowMenu(sender.ToString());
        }
        public void ShowMenu(string str)
        {
            // The panel is rebuilt from scratch on every call, and the numbers passed to
            // ChooseLable are the indexes that Muban and Button_Click switch on.
            position.RemoveAll();
            if (str == "前台")
            {
                if (Selvania.Common.Global.Setting.IsCatering)
                {
                    position.Add(new ChooseLable("宾客单", 25));
                    position.Add(new ChooseLable("小票总单", 16));
                    position.Add(new ChooseLable("外卖单", 23));
                }
                position.Add(new ChooseLable("配送单", 24));
                position.Add(new ChooseLable("结账单", 1));
                position.Add(new ChooseLable("预结单", 26));
                position.Add(new ChooseLable("充值小票", 27));
            }
            if (str == "后厨")
            {
                position.Add(new ChooseLable("厨打单", 17));
                position.Add(new ChooseLable("换台单", 20));
            }
            // For example, on a non-catering setup this tab lists only index 14 and index 28.
            if (str == "标签")
            {
                if (Selvania.Common.Global.Setting.IsCatering)
                {
                    position.Add(new ChooseLable("餐饮标签", 15));
                    position.Add(new ChooseLable("奶茶标签", 21));
                }
                position.Add(new ChooseLable("商品标签一", 14));
                position.Add(new ChooseLable("商品标签二", 28));
            }
            // Handlers are attached only to the freshly created items, so repeated calls do not
            // stack subscriptions on the same item.
            foreach (ChooseLable t in position.GetChildren())
            {
                t.MouseDown += Item_MouseDown;
                t.Width = 120;
                t.Height = 40;
                t.Margin = new Thickness(2, 2, 2, 2);
                t.UnSelectBackColor = Color.FromRgb(230, 230, 230);
                // No item starts selected, but label.Tag keeps the previous index, so the template
                // already in Templateshow stays active for saving.
                t.IsChoose = false;
            }
        }

        #region 选择标签
        /// <summary>
        /// label.Tag receives the boxed int index; Button_Click later compares its ToString()
        /// against strings such as "24", and Ch1_MouseDown converts it back with Convert.ToInt32.
        /// </summary>
        private void Item_MouseDown(object sender, MouseButtonEventArgs e)
        {
            label.Tag = (sender as ChooseLable).Index;
            label.Content = (sender as ChooseLable).label.Text;
            foreach (ChooseLable t in position.GetChildren())
            {
                t.IsChoose = false;
            }
            (sender as ChooseLable).IsChoose = true;
            // Re is false, so the stored layout for this template is kept and the control is shown
            // as last saved.
            Muban((sender as ChooseLable).Index, false);
        }
        /// <summary>
        /// Maps a template index to a template control and to the PublicResources key under which
        /// its layout is stored; these keys are the same ones Button_Click writes for each index.
        /// When Re is true, the stored entry for that key is removed before the new control is
        /// created. Any index without a branch leaves Templateshow as it was.
        /// </summary>
        private void Muban(int Index, bool Re)
        {
            // The product picker is hidden up front and shown again only for index 28.
            selectproduct.Visibility = Visibility.Collapsed;
            if (Index == 4)//交接班小票
            {
                if (Re)
                {
                    if (PublicResources.Being("Transfer"))
                    {
                        PublicResources.RemoceValue("Transfer");
                    }
                };
                // Every branch clears Templateshow before adding its control, so at most one
                // template is displayed at a time.
                Templateshow.RemoveAll();
                Templateshow.Add(new Transfer());
            }
            else if (Index == 1)//结算单（中西餐结算单）
            {
                if (Re)
                {
                    if (PublicResources.Being("PrintFk3"))
                    {
                        PublicResources.RemoceValue("PrintFk3");
                    }
                };
                Templateshow.RemoveAll();
                Templateshow.Add(new PrintFk3());
            }
            else if (Index == 13)//厨房小票
            {
                if (Re)
                {
                    if (PublicResources.Being("KitchenFk"))
                    {
                        PublicResources.RemoceValue("KitchenFk");
                    }
                };
                Templateshow.RemoveAll();
                Templateshow.Add(new KitchenFk());
            }
            else if (Index == 14)//商品标签1
            {
                if (Re)
                {
                    if (PublicResources.Being("LabelFk2"))
                    {
                        PublicResources.RemoceValue("LabelFk2");
                    }
                };
                Templateshow.RemoveAll();
                // Index 14 shows CommodityLabel but uses the key "LabelFk2", unlike the other
                // branches, where the key matches the class name.
                Templateshow.Add(new  CommodityLabel());
            }
            else if (Index == 15)//餐饮标签
            {
                if (Re)
                {
                    if (PublicResources.Being("LabelFk1"))
                    {
                        PublicResources.RemoceValue("LabelFk1");
                    }
                };
                Templateshow.RemoveAll();
                Templateshow.Add(new LabelFk1());
            }
            else if (Index == 5)//结账单小票
            {
                if (Re)
                {
                    if (PublicResources.Being("DailyStatement"))
                    {
                        PublicResources.RemoceValue("DailyStatement");
                    }
                };
                Templateshow.RemoveAll();
                Templateshow.Add(new DailyStatement());
            }
            else if (Index == 16)//总单小票
            {
                if (Re)
                {
                    if (PublicResources.Being("AlwaysSingle"))
                    {
                        PublicResources.RemoceValue("AlwaysSingle");
                    }
                };
                Templateshow.RemoveAll();
                Templateshow.Add(new AlwaysSingle());
            }
            else if (Index == 17)//加菜小票
            {
                if (Re)
                {
                    if (PublicResources.Being("AddFood"))
                    {
                        PublicResources.RemoceValue("AddFood");
                    }
                };
                Templateshow.RemoveAll();
                Templateshow.Add(new AddFood());
            }
            else if (Index == 18)//起牌小票
            {
                if (Re)
                {
                    if (PublicResources.Being("PushFood"))
                    {
                        PublicResources.RemoceValue("PushFood");
                    }
                };
                Templateshow.RemoveAll();
                Templateshow.Add(new PushFood());
            }
            else if (Index == 19)//退菜小票 
            {
                if (Re)
                {
                    if (PublicResources.Being("FoodBack"))
                    {
                        PublicResources.RemoceValue("FoodBack");
                    }
                };
                Templateshow.RemoveAll();
                Templateshow.Add(new FoodBack());
            }
            else if (Index == 20)//换台小票
            {
                if (Re)
                {
                    if (PublicResources.Being("ChangeChannels"))
                    {
                        PublicResources.RemoceValue("ChangeChannels");
                    }
                };
                Templateshow.RemoveAll();
                Templateshow.Add(new ChangeChannels());
            }
            else if (Index == 21)//奶茶标签
            {
                if (Re)
                {
                    if (PublicResources.Being("CommodityLabel2"))
                    {
                        PublicResources.RemoceValue("CommodityLabel2");
                    }
                };
                Templateshow.RemoveAll();
                Templateshow.Add(new CommodityLabel2());
            }
            else if (Index == 22)//叉菜单
            {
                if (Re)
                {
                    if (PublicResources.Being("CrossFood"))
                    {
                        PublicResources.RemoceValue("CrossFood");
                    }
                };
                Templateshow.RemoveAll();
                Templateshow.Add(new CrossFood());
            }
            else if (Index == 23)//外卖单
            {
                if (Re)
                {
                    if (PublicResources.Being("TakeOutFk"))
                    {
                        PublicResources.RemoceValue("TakeOutFk");
                    }
                };
                Templateshow.RemoveAll();
                Templateshow.Add(new TakeOutFk());
            }
            else if (Index == 24)//配送单
            {
                if (Re)
                {
                    if (PublicResources.Being("DistributionFk"))
                    {
                        PublicResources.RemoceValue("DistributionFk");
                    }
                };
                Templateshow.RemoveAll();
                Templateshow.Add(new DistributionFk());
            }
            else if (Index == 25)//宾客单
            {
                if (Re)
                {
                    if (PublicResources.Being("SingleStation"))
                    {
                        PublicResources.RemoceValue("SingleStation");
                    }
                };
                Templateshow.RemoveAll();
                Templateshow.Add(new SingleStation());
            }
            else if (Index == 26)//预结单小票
            {
                if (Re)
                {
                    if (PublicResources.Being("PreOrderSheet"))
                    {
                        PublicResources.RemoceValue("PreOrderSheet");
                    }
                };
                Templateshow.RemoveAll();
                Templateshow.Add(new PreOrderSheet());
            }
            else if (Index == 27)//充值小票
            {
                if (Re)
                {
                    if (PublicResources.Being("TopUp"))
                    {
                        PublicResources.RemoceValue("TopUp");
                    }
                };
                Templateshow.RemoveAll();
                Templateshow.Add(new TopUp());
            }
            else if (Index == 28)//商品标签
            {
                if (Re)
                {
                    if (PublicResources.Being("Clothing"))
                    {
                        PublicResources.RemoceValue("Clothing");
                    }
                };
                Templateshow.RemoveAll();
                Templateshow.Add(new Clothing());
                // Index 28 is the only template that shows the selectproduct control, which leads
                // to Print_Click.
                selectproduct.Visibility = Visibility.Visible;
            }
        }
        #endregion

        #region   

        /// <summary>
        /// 还原默认
        /// </summary>
        private void Ch1_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Resets the chosen template: clears the displayed content, then reloads it through
            // Muban with Re true so its stored layout entry is dropped first. If no template was
            // ever chosen, label.Tag is null, Convert.ToInt32 gives 0, no branch matches, and the
            // success prompt still appears.
            Templateshow.ContentPanel.Children.Clear();
            Muban(Convert.ToInt32(label.Tag), true);
            PublicResources.MainGrid.Children.Add(new TextPrompt("恢复默认，操作成功！", 1000));

        }
        /// <summary>
        /// 加粗
        /// </summary>
        private void Ch2_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Each edit action needs a label picked in the template first; without one it only
            // shows a prompt.
            if (PublicResources.SelectLabel == null)
            {
                PublicResources.MainGrid.Children.Add(new TextPrompt("请选择右边模板中的标签！", 1000));
                return;
            }
            // Toggles the weight: Bold becomes Normal, and any other weight becomes Bold.
            // Button_Click always saves bold as false, so this toggle does not reach the saved
            // layout.
            if (PublicResources.SelectLabel.FontWeight == FontWeights.Bold)
            {
                PublicResources.SelectLabel.FontWeight = FontWeights.Normal;
            }
            else
            {
                PublicResources.SelectLabel.FontWeight = FontWeights.Bold;
            }
        }
        /// <summary>
        /// 小号字体
        /// </summary>
        private void Ch3_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (PublicResources.SelectLabel == null)
            {
                PublicResources.MainGrid.Children.Add(new TextPrompt("请选择右边模板中的标签！", 1000));
                return;
            }
            // A size of exactly 1 is left alone; every other size is set to 17.
            if (PublicResources.SelectLabel.FontSize == 1)
            {
                return;
            }
            // 17 falls in the 12 to 22 band that Button_Click saves as TextFontSize 1.
            PublicResources.SelectLabel.FontSize = 17;
        }
        /// <summary>
        /// 大号字体
        /// </summary>
        private void Ch4_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (PublicResources.SelectLabel == null)
            {
                PublicResources.MainGrid.Children.Add(new TextPrompt("请选择右边模板中的标签！", 1000));
                return;
            }
            // 34 falls in the band above 29 and below 39 that Button_Click saves as TextFontSize
            // 2.
            PublicResources.SelectLabel.FontSize = 34;
        }
        /// <summary>
        /// 删除标签
        /// </summary>
        private void Ch5_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (PublicResources.SelectLabel == null)
            {
                PublicResources.MainGrid.Children.Add(new TextPrompt("请选择右边模板中的标签！", 1000));
                return;
            }
            // Deletion detaches the label from its parent panel. A detached label has a null
            // Parent, so Button_Click skips it and it drops out of the saved layout.
            if (PublicResources.SelectLabel.Parent != null)
            {
                // A non-empty string Tag names a companion element; it is found by FindName from
                // the label's parent panel and removed from its own panel along with the label.
                if (!string.IsNullOrEmpty(PublicResources.SelectLabel.Tag as string))
                {
                    FrameworkElement screen = (FrameworkElement)(PublicResources.SelectLabel.Parent as System.Windows.Controls.Panel).FindName(PublicResources.SelectLabel.Tag as string);
                    if (screen != null && screen.Parent != null && screen.Parent is System.Windows.Controls.Panel)
                    {
                        (screen.Parent as System.Windows.Controls.Panel).Children.Remove(screen);
                    }
                }
                (PublicResources.SelectLabel.Parent as System.Windows.Controls.Panel).Children.Remove(PublicResources.SelectLabel);
            }
        }
        /// <summary>
        /// 重置选择模板
        /// </summary>
        private void Muban_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Edit buttons behave as one-shot actions, so every click clears the highlight from
            // all of them.
            foreach (ChooseLable t in TemplateEdit.Children)
            {
                t.IsChoose = false;
            }
        }
        /// <summary>
        /// 判断标签是否换行
        /// </summary>
        private bool isNextRow(TextBlock item)
        {
            // Returns true when no TextBlock follows the item in its parent panel, meaning it ends
            // its row. For example, in a panel holding [A, Border, B], A gives false because B
            // follows, and B gives true. A null item or a missing parent gives false, and a parent
            // that is not a Panel gives true.
            if (item == null)
            {
                return false;
            }
            if (item.Parent == null)
            {
                return false;
            }
            if (item.Parent is System.Windows.Controls.Panel)
            {
                bool t = false;
                // t turns true once the item is passed; after that only a TextBlock sibling
                // counts, so other elements after the item are ignored.
                foreach (var n in (item.Parent as System.Windows.Controls.Panel).Children)
                {
                    if (n == item)
                    {
                        t = true;
                        continue;
                    }
                    else if (t)
                    {
                        if (n is TextBlock)
                        {
                            return false;
                        }
                    }
                }
                return true;
            }
            else
            {
                return true;
            }
        }
        /// <summary>
        /// 第几列标签
        /// </summary>
        private int islie(TextBlock item)
        {
            // Returns the item's 1-based position among the TextBlock children of its parent
            // panel. For example, in [A, Border, B], B gives 2 because the Border is not counted.
            // If the item is not found or its parent is not a Panel, it returns 1. A null item
            // throws on item.Parent.
            int i = 1;
            if (item.Parent is System.Windows.Controls.Panel)
            {
                foreach (var n in (item.Parent as System.Windows.Controls.Panel).Children)
                {
                    if (n is TextBlock)
                    {
                        if (n == item)
                        {
                            return i;
                        }
                        ++i;
                    }
                }
            }
            return 1;
        }

        #endregion
        /// <summary>
        /// 保存打印模板配置到服务器上
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Builds one HeadDataLine per placed, named TextBlock, writes the list under the key
            // for the current template index, and then uploads the whole print_template.
            List<HeadDataLine> list = new List<HeadDataLine>();
            // Nothing is saved when there is no edited label list or no template has been chosen
            // (label.Tag is null).
            if (PublicResources.editLabelList == null)
            {
                return;
            }
            if (label.Tag == null)
                return;
            foreach (TextBlock item in (PublicResources.editLabelList))
            {
                // Unnamed TextBlocks have no placeholder to bind, and a null Parent marks a label
                // removed by Ch5_MouseDown, so both are skipped.
                if (string.IsNullOrEmpty(item.Name))
                {
                    continue;
                }
                if (item.Parent == null)
                {
                    continue;
                }
                HeadDataLine dataLine = new HeadDataLine();

                dataLine.LabelName = item.Name;
                // The four alignments map directly, with Stretch saved as Left.
                if (item.HorizontalAlignment == System.Windows.HorizontalAlignment.Left)
                    dataLine.Align = TextAlignEnum.Left;
                else if (item.HorizontalAlignment == System.Windows.HorizontalAlignment.Right)
                    dataLine.Align = TextAlignEnum.Right;
                else if (item.HorizontalAlignment == System.Windows.HorizontalAlignment.Center)
                    dataLine.Align = TextAlignEnum.Center;
                else if (item.HorizontalAlignment == System.Windows.HorizontalAlignment.Stretch)
                    dataLine.Align = TextAlignEnum.Left;
                // Content rules: a name containing "label" or "tabletop" keeps its literal text.
                // The name "title" becomes "{title}". For templates 21 and 15, tableNumber and
                // everydaySerialnumber become bare placeholders. Text containing '*' becomes a
                // bare placeholder, and any other text stays as a prefix. For example, Name
                // "price" with Text "单价:" gives "单价:{price}", while Text "**" gives "{price}".
                if ((item.Name.IndexOf("label") >= 0) || item.Name.IndexOf("tabletop") >= 0)
                    dataLine.Content = item.Text;
                else
                {
                    if (item.Name.Equals("title"))
                    {
                        dataLine.Content = "{" + item.Name + "}";
                    }
                    else
                        if ((label.Tag.ToString() == "21" || label.Tag.ToString() == "15") && (item.Name == "tableNumber" || item.Name == "everydaySerialnumber"))
                        {
                            dataLine.Content = "{" + item.Name + "}";
                        }
                        else
                        {
                            if (item.Text.Contains('*'))
                            {
                                dataLine.Content = "{" + item.Name + "}";
                            }
                            else
                            {
                                dataLine.Content = item.Text + "{" + item.Name + "}";
                            }
                        }
                }

                // Templates 24, 14, 15, 28 and 21 save each label's position in its row as
                // Columns. The others set Columns to 1 only for the last TextBlock in a panel and
                // leave it unset here otherwise.
                if (label.Tag.ToString().Equals("24") || label.Tag.ToString().Equals("14") || label.Tag.ToString().Equals("15") || label.Tag.ToString().Equals("28") || label.Tag.ToString().Equals("21"))
                {
                    dataLine.Columns = islie(item);
                }
                else
                {
                    if (isNextRow(item))
                    {
                        dataLine.Columns = 1;
                    }
                }
                // For a tabletop label, the last character of its name goes to
                // PublicResources.ToInt32 (e.g. '2' from "tabletop2"). Columns is forced to 1,
                // overriding the value set above.
                if (item.Name.IndexOf("tabletop") >= 0)
                {
                    dataLine.TableTop = PublicResources.ToInt32(item.Name[item.Name.Length - 1].ToString());
                    dataLine.Columns = 1;
                }
                else dataLine.TableTop = 0;

                // The band checks amount to 29 < FontSize < 39 giving 2 and 12 <= FontSize <= 22
                // giving 1. For example, 34 gives 2, 17 gives 1, and 25 matches neither, so
                // TextFontSize is not assigned here.
                if ((item.FontSize + 5) > 34 && (item.FontSize - 5) < 34)
                {
                    dataLine.TextFontSize = 2;
                }
                else if ((item.FontSize + 5) >= 17 && (item.FontSize - 5) <= 17)
                {
                    dataLine.TextFontSize = 1;
                }

                // Every row is saved as one row, not bold, whatever the label's FontWeight.
                dataLine.RowNum = 1;
                dataLine.bold = false;
                list.Add(dataLine);
            }
            if (label.Tag == null)
                return;
            // Each index writes the list under the same key Muban uses, with SetValue if the key
            // exists and AddValue otherwise. A Tag that matches none of these stores nothing but
            // still proceeds to the upload.
            if (label.Tag.ToString() == "1")//结算单
            {
                if (PublicResources.Being("PrintFk3"))
                {
                    PublicResources.SetValue("PrintFk3", list);
                }
                else
                {
                    PublicResources.AddValue("PrintFk3", list);
                }
            }
            if (label.Tag.ToString() == "4")//交接班小票
            {
                if (PublicResources.Being("Transfer"))
                {
                    PublicResources.SetValue("Transfer", list);
                }
                else
                {
                    PublicResources.AddValue("Transfer", list);
                }
            }
            if (label.Tag.ToString() == "13")//厨房小票
            {
                if (PublicResources.Being("KitchenFk"))
                {
                    PublicResources.SetValue("KitchenFk", list);
                }
                else
                {
                    PublicResources.AddValue("KitchenFk", list);
                }
            }
            if (label.Tag.ToString() == "14")//商品标签1
            {
                if (PublicResources.Being("LabelFk2"))
                {
                    PublicResources.SetValue("LabelFk2", list);
                }
                else
                {
                    PublicResources.AddValue("LabelFk2", list);
                }
            }
            if (label.Tag.ToString() == "15")//餐饮标签
            {
                if (PublicResources.Being("LabelFk1"))
                {
                    PublicResources.SetValue("LabelFk1", list);
                }
                else
                {
                    PublicResources.AddValue("LabelFk1", list);
                }
            }
            if (label.Tag.ToString() == "5")//结账单小票
            {
                if (PublicResources.Being("DailyStatement"))
                {
                    PublicResources.SetValue("DailyStatement", list);
                }
                else
                {
                    PublicResources.AddValue("DailyStatement", list);
                }
            }
            if (label.Tag.ToString() == "16")// 总单小票
            {
                if (PublicResources.Being("AlwaysSingle"))
                {
                    PublicResources.SetValue("AlwaysSingle", list);
                }
                else
                {
                    PublicResources.AddValue("AlwaysSingle", list);
                }
            }
            if (label.Tag.ToString() == "17")// 加菜小票
            {
                if (PublicResources.Being("AddFood"))
                {
                    PublicResources.SetValue("AddFood", list);
                }
                else
                {
                    PublicResources.AddValue("AddFood", list);
                }
            }
            if (label.Tag.ToString() == "18")//起牌小票
            {
                if (PublicResources.Being("PushFood"))
                {
                    PublicResources.SetValue("PushFood", list);
                }
                else
                {
                    PublicResources.AddValue("PushFood", list);
                }
            }
            if (label.Tag.ToString() == "19")// 退菜小票 
            {
                if (PublicResources.Being("FoodBack"))
                {
                    PublicResources.SetValue("FoodBack", list);
                }
                else
                {
                    PublicResources.AddValue("FoodBack", list);
                }
            }
            if (label.Tag.ToString() == "20")//换台小票
            {
                if (PublicResources.Being("ChangeChannels"))
                {
                    PublicResources.SetValue("ChangeChannels", list);
                }
                else
                {
                    PublicResources.AddValue("ChangeChannels", list);
                }
            }
            if (label.Tag.ToString() == "21")//奶茶标签
            {
                if (PublicResources.Being("CommodityLabel2"))
                {
                    PublicResources.SetValue("CommodityLabel2", list);
                }
                else
                {
                    PublicResources.AddValue("CommodityLabel2", list);
                }
            }
            if (label.Tag.ToString() == "22")// 叉菜单
            {
                if (PublicResources.Being("CrossFood"))
                {
                    PublicResources.SetValue("CrossFood", list);
                }
                else
                {
                    PublicResources.AddValue("CrossFood", list);
                }
            }
            if (label.Tag.ToString() == "23")//外卖单
            {
                if (PublicResources.Being("TakeOutFk"))
                {
                    PublicResources.SetValue("TakeOutFk", list);
                }
                else
                {
                    PublicResources.AddValue("TakeOutFk", list);
                }
            }
            if (label.Tag.ToString() == "24")//配送单
            {
                if (PublicResources.Being("DistributionFk"))
                {
                    PublicResources.SetValue("DistributionFk", list);
                }
                else
                {
                    PublicResources.AddValue("DistributionFk", list);
                }
            }
            if (label.Tag.ToString() == "25")//宾客单
            {
                if (PublicResources.Being("SingleStation"))
                {
                    PublicResources.SetValue("SingleStation", list);
                }
                else
                {
                    PublicResources.AddValue("SingleStation", list);
                }
            }
            if (label.Tag.ToString() == "26") //预结单小票
            {
                if (PublicResources.Being("PreOrderSheet"))
                {
                    PublicResources.SetValue("PreOrderSheet", list);
                }
                else
                {
                    PublicResources.AddValue("PreOrderSheet", list);
                }
            }
            if (label.Tag.ToString() == "27") //充值小票
            {
                if (PublicResources.Being("TopUp"))
                {
                    PublicResources.SetValue("TopUp", list);
                }
                else
                {
                    PublicResources.AddValue("TopUp", list);
                }
            }
            if (label.Tag.ToString() == "28") //商品标签
            {
                if (PublicResources.Being("Clothing"))
                {
                    PublicResources.SetValue("Clothing", list);
                }
                else
                {
                    PublicResources.AddValue("Clothing", list);
                }
            }
            // The local store has already been updated at this point, so a null print_template
            // only skips the upload.
            if (PublicResources.print_template == null)
                return;

            // The Loading window stays open until the background call returns; its IsCancel flag
            // is checked afterwards.
            Loading lb = new Loading();
            lb.Show();
            ThreadHelper.CreateThread(() =>
            {
                // The whole print_template is serialized with Json.NET and sent as the
                // "PrintTheTemplate" config value, using the current login token.
                ResultInfo<bool> result = LoginService.UpdateUserConfigValue(Global.Setting.Token, "PrintTheTemplate", "PrintTheTemplate", Newtonsoft.Json.JsonConvert.SerializeObject(PublicResources.print_template));
                // UI work is marshalled back through DispatcherHelper because the prompt and the
                // Loading window must be touched on the UI thread.
                DispatcherHelper.Invoke(() =>
                {
                    // If the user cancelled the Loading window, no result prompt is shown,
                    // although the server call has already completed.
                    if (lb.IsCancel)
                        return;
                    lb.Close();
                    if (!result.IsSucc)
                    {
                        // On failure the server's message is shown as is, and the locally stored
                        // layout stays changed.
                        MelveLor.View.Controls.TextPrompt.Show(result.Msg, 1000);
                        return;
                    }
                    MelveLor.View.Controls.TextPrompt.Show("保存成功", 1000);
                });
            }); 
        }

        private void textBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            // The pattern accepts digits with at most one dot, e.g. "12.5" or "3". The empty
            // string and a lone "." also match. Input such as "1a" only shows the prompt.
            if (!Regex.IsMatch(textBox.Text, @"^\d*[.]?\d*$"))
            {
                PublicResources.MainGrid.Children.Add(new TextPrompt("上下留白只能是数字！", 1000));
                return;
            }
            // The number is checked first, so a bad value is reported even when no label is
            // picked.
            if (PublicResources.SelectLabel == null)
            {
                PublicResources.MainGrid.Children.Add(new TextPrompt("请选选择模板上的标签！", 1000));
                return;
            }
            //标签设置留白
            try
            {
                PublicResources.SelectLabel.Margin = new Thickness(0, PublicResources.ToDouble(textBox.Text), 0, PublicResources.ToDouble(textBox.Text));
            }
            catch (Exception)
            {
                PublicResources.SelectLabel.Margin = new Thickness(0);
            }
        }

        private void content_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (PublicResources.SelectLabel == null)
            {
                PublicResources.MainGrid.Children.Add(new TextPrompt("请选选择模板上的标签！", 1000));
                return;
            }
            // Text typed here is copied onto the picked label on every change.
            PublicResources.SelectLabel.Text = content.Text;
        }

        private void Print_Click(object sender, RoutedEventArgs e)
        {
            // SeleteProduct is added as an overlay on the main grid.
            PublicResources.MainGrid.Children.Add(new SeleteProduct());
        }

    }
    public partial class ProductItem : UserControl
    {
        /// <summary>
        /// The dish this row stands for, assigned by the constructor and readable by other code
        /// through this public field.
        /// </summary>
        public MelveLor.Counter.DishesItemEntity entity;
        public ProductItem(string str,MelveLor.Counter.DishesItemEntity entity)
        {
            InitializeComponent();
            name.Content = str;
            this.entity = entity;
        }

        private void Z_Button_Click(object sender, RoutedEventArgs e)
        {
            // The row hands itself to PublicResources.remove when its close button is clicked.
            PublicResources.remove(this);
        }

        private void image2_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // The count lives only as the label's content string, and is parsed with
            // PublicResources.ToInt32 and written back on each click.
            printCount.Content=(PublicResources.ToInt32(printCount.Content.ToString()) + 1)+"";
        }

        private void image2_Copy_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Decrementing from "1" gives "0", which meets the <= 0 test below, so the row hands
            // itself to PublicResources.remove instead of showing a zero or negative count.
            printCount.Content = (PublicResources.ToInt32(printCount.Content.ToString()) - 1) + "";
            if (PublicResources.ToInt32(printCount.Content.ToString()) <= 0)
            {
                PublicResources.remove(this);
            }
        }
    }
}
