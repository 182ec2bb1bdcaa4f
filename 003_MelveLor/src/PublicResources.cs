/*
 * Static helpers shared across the ordering and cashier client: cart quantity checks, a keyed
 * store of print header templates, visual-tree searches and restyling, small number and colour
 * parsers, and a Socket.IO client that turns pushed events into printed slips. Most members read
 * or write shared static state such as CounterMain's cart, Global.Setting, print_template,
 * SelectLabel and socket, so CounterMain, MainGrid and ParentWindow must be assigned before the
 * methods that use them run. InitSocket must run before SendSocket does anything, and its connect
 * handler registers the event listeners. Order events fetch orders through OderBLL and build
 * comma-separated rows grouped per printer. Kitchen slips print on background threads, while
 * template pages and labels are handed to the UI dispatcher.
 */
using MelveLor.PublicView;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using Selvania.Model;
using Selvania.Common;
using Selvania.Model.Enums.Product;
using System.Windows.Controls;
using Selvania.BLL;
using Selvania.Model.Enums.Print;
using Selvania.Model.SalesMan;
using MelveLor.View;
using MelveLor.View.Controls;
using Selvania.IBLL;
using Selvania.Enums;
using System.Net;
using System.Windows.Media;
using MelveLor.Print;
using Quobject.SocketIoClientDotNet.Client;
using MelveLor.Counter;
using System.Threading;
using Selvania.Model.Enums;
using MelveLor.Controls;
using Microsoft.CSharp;
using MelveLor.NegativeScreen;
using Model.Product;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace MelveLor
{
    /// <summary>
    /// Holds only static members, so every window sees the same cart reference, socket, template
    /// list and selected label; a value set by one screen stays until something overwrites it.
    /// </summary>
    public static class PublicResources
    {
        /// <summary>
        /// 定义Dic类存储key-value
        /// </summary>
        /// <typeparam name="S">键类型</typeparam>
        /// <typeparam name="T">值类型</typeparam>
        public class Dic<S, T>
        {
            public S key;
            public T value;

            public Dic() { }

            public Dic(S key, T value)
            {
                this.key = key;
                this.value = value;
            }
        }

        /// <summary>
        /// One business-layer instance shared for the whole process; ReportExport is its only user
        /// in this class.
        /// </summary>
        private static IintelligentBLL intelligentBLL = new IntelligentBLL();

        public static string sv_p_artno = string.Empty;
/// <summary>
/// Ordered list of (template key, header lines) pairs. Being and SetValue search it linearly and
/// act on the first equal key; RemoceValue swaps in a new list object, so code still holding the
/// old reference keeps seeing the removed pairs.
/// </summary>
public static List<PublicResources.Dic<string, List<MelveLor.Printer.HeadDataLine>>> print_template = new List<PublicResources.Dic<string, List<MelveLor.Printer.HeadDataLine>>>();
/// <summary>
/// Points at whichever list the most recent findEle call was given or created, not at a copy, so
/// later additions to that list show up here.
/// </summary>
public static List<System.Windows.Controls.TextBlock> editLabelList = new List<System.Windows.Controls.TextBlock>();
        private static TextBlock select_label;

        /// <summary>
        /// Raised by the SelectLabel setter with the new label as sender and null event args, even
        /// when the value is unchanged or null.
        /// </summary>
        public static event EventHandler SetSelectLabel;

        /// <summary>
        /// 当前编辑的文本框
        /// </summary>
        public static TextBlock SelectLabel
        {
            get
            {
                return select_label;
            }
            set
            {
                // The field is written before the event fires, so handlers that read SelectLabel
                // already see the new label.
                select_label = value;
                if (SetSelectLabel != null)
                    SetSelectLabel(select_label, null);
            }
        }

        /// <summary>
        /// Created by InitSocket and null until then, which is what SendSocket checks before
        /// emitting.
        /// </summary>
        public static Socket socket;

        /// <summary>
        /// Host panel that ReportExport adds its TextPrompt messages to, so it must be set before
        /// an export runs.
        /// </summary>
        public static System.Windows.Controls.Grid MainGrid;
        
        /// <summary>
        /// The socket handlers cast this to MainWindow to play notification sounds, so it must hold
        /// a MainWindow before order events arrive.
        /// </summary>
        public static Window ParentWindow;
        /// <summary>
        /// 首页台桌选择列表
        /// </summary>
        public static HomePageTable homePageTable;

        /// <summary>
        /// 收银台页面
        /// </summary>
        public static CounterMain CounterMain;

        /// <summary>
        /// 是否可以添加商品
        /// </summary>
        /// <param name="productId"></param>
        /// <returns></returns>
        public static ResultInfo<decimal?> CanAddProduct(int productId, double num = 0)
        {
            // Checks whether num more of a product can go into the cart. The requested num is
            // added to the quantity of each cart line for the same product and, for combo lines,
            // to line quantity × the product's count inside the combo. The total is compared with
            // the sold-out quantity when the product is marked sold-out, otherwise with stock.
            // Example: num 1, two plain lines of 2, and one combo line of 3 holding 2 each gives
            // 1+2+2+3×2 = 11, so a stock of 10 fails.
            var result = new ResultInfo<decimal?>();
            // Products for which DataHelper.CanMinqing is false skip the whole check and succeed
            // with Data left unset.
            if (!DataHelper.CanMinqing(productId))
            {
                result.IsSucc = true;
                return result;
            }
            // The product is looked up by OnlineId and used without a null check, so productId
            // must exist in Global.Setting.Products.
            Product product = Global.Setting.Products.FirstOrDefault(q => q.OnlineId == productId);
            double count = num;
            // The explicit cast in foreach expects every child of carlist to be a PItem.
            foreach (PItem pItem in CounterMain.carlist.GetChildren())
            {
                if (pItem.entity.orderProduct.product_id == product.OnlineId)
                    count += pItem.entity.orderProduct.product_num;
                //如果当前商品是套餐，折算套餐内这个商品的数量
                if (pItem.entity.orderProduct.sv_product_type == 2 && !string.IsNullOrEmpty(pItem.entity.orderProduct.combination_new))
                {
                    // combination_new holds a JSON array of combo components; each component whose
                    // product_list_id matches adds line quantity × product_number, so 3 combos
                    // with 2 of the item each add 6.
                    List<sv_combination_barcode> activityCombinations =
                        JsonConvert.DeserializeObject<List<sv_combination_barcode>>(pItem.entity.orderProduct
                            .combination_new);
                    foreach (var combinationItem in activityCombinations)
                    {
                        //如果套餐中有当前沽清商品
                        if (combinationItem.product_list_id == product.OnlineId)
                        {
                            count += pItem.entity.orderProduct.product_num * combinationItem.product_number;
                        }
                    }
                }
            }
            // Data reports whichever limit was used so callers can show it; on failure only Msg is
            // filled and IsSucc is not set to true.
            if (product.IsMinqing)
            {
                result.Data = product.QuantityOfMinqing;
                // The comparison fails only when count exceeds the limit; reaching it exactly
                // still passes, so a stock of 10 allows a total of 10.
                if (product.QuantityOfMinqing - count.ToObject<decimal>() < 0)
                {
                    result.Msg = "不能大于沽清数量：" + product.QuantityOfMinqing;
                    return result;
                }
            }
            else
            {
                result.Data = product.QuantityOfStock;
                if (product.QuantityOfStock - count.ToObject<decimal>() < 0)
                {
                    result.Msg = "不能大于库存数量：" + product.QuantityOfStock;
                    return result;
                }
            }
            result.IsSucc = true;
            return result;
        }

        /// <summary>
        /// Rebuilds Global.Setting.ProductsOfShopping as a map from product OnlineId to total
        /// quantity in the cart. Non-PItem children, lines with quantity 0 and products missing
        /// from Global.Setting.Products are skipped, and several lines of one product add up, so
        /// lines of 2 and 3 give 5. Combo contents are not expanded here, unlike in CanAddProduct.
        /// </summary>
        public static void CalulateMinqing()
        {
            Dictionary<int, decimal> Products = new Dictionary<int, decimal>();
            foreach (var child in CounterMain.carlist.GetChildren())
            {
                PItem pItem = child as PItem;
                if (pItem == null) continue;
                order_product product = pItem.entity.orderProduct;
                var num = product.product_num.ToObject<decimal>();
                if (num == 0)
                {
                    continue;
                }
                var mProduct = Global.Setting.Products.FirstOrDefault(q => q.OnlineId == product.product_id);
                if (mProduct == null)
                {
                    continue;
                }
                if (Products.ContainsKey(mProduct.OnlineId))
                    Products[mProduct.OnlineId] += num;
                else
                    Products.Add(mProduct.OnlineId, num);
            }
            // The map is replaced as a whole rather than edited, so an empty cart leaves an empty
            // dictionary instead of stale counts.
            Global.Setting.ProductsOfShopping = Products;
        }

        /// <summary>
        /// Maps a numeric record type to its Chinese display label; codes -2 through 5 are covered,
        /// and any other code falls through to the empty string.
        /// </summary>
        public static string GetType(int type)
        {
            /*1、扣费 2、订单消费 3、订单退款 4、会员开卡消费*/
            string result = string.Empty;
            switch (type)
            {
                case -1:
                    return "扣费退款";
                case -2:
                    return "储值退款";
                case 0:
                    return "充值";
                case 1:
                    return "扣费";
                case 2:
                    return "订单消费";
                case 3:
                    return "订单退款";
                case 4:
                    return "开卡充值";
                case 5:
                    return "退还";

                default:
                    break;
            }
            return result;

        }

        /// <summary>
        /// Asks the business layer to export list as the given report type, then downloads the
        /// returned file into a folder the user picks. The result is split on '/' and its last
        /// segment becomes the file name, so a result ending in a/b/report.xlsx is saved as
        /// report.xlsx in the chosen folder. An empty result shows a failure prompt before any
        /// dialog opens; cancelling the dialog shows no prompt.
        /// </summary>
        public static void ReportExport<T>(List<T> list, int type)
        {
            string result = intelligentBLL.ReportExport(list, type);
            if (string.IsNullOrEmpty(result))
            {

                PublicResources.MainGrid.Children.Add(new TextPrompt("导出失败", 1000));
                return;
            }
            var dialog = new System.Windows.Forms.FolderBrowserDialog();
            var r = dialog.ShowDialog();
            if (r == System.Windows.Forms.DialogResult.OK && !string.IsNullOrEmpty(result))
            {
                string[] Strarr = result.Split('/');
                // DownloadFile returns an error text, where empty means success, and that text
                // decides which prompt is shown.
                var error = FormUpload.DownloadFile(result, dialog.SelectedPath + "\\" + Strarr[Strarr.Length - 1]);
                if (!string.IsNullOrEmpty(error))
                {
                    PublicResources.MainGrid.Children.Add(new TextPrompt("导出失败:" + error, 1000));
                }
                else
                    PublicResources.MainGrid.Children.Add(new TextPrompt("导出成功", 1000));

            }
        }

        /// <summary>
        /// Replaces tb with a WrapPanel holding one TextBlock per character, copying font size,
        /// weight and horizontal alignment, so the text can wrap between any two characters.
        /// tb.Parent must be a Panel, and the new panel takes tb's place in the layout order.
        /// </summary>
        public static void WordWrap(TextBlock tb)
        {
            WrapPanel wp = new WrapPanel();
            wp.HorizontalAlignment = tb.HorizontalAlignment;
            foreach (char item in tb.Text)
            {
                TextBlock t = new TextBlock();
                t.Padding = new System.Windows.Thickness(0, 0, 0, 0);
                t.Text = item.ToString();
                t.FontSize = tb.FontSize;
                t.FontWeight = tb.FontWeight;
                wp.Children.Add(t);
            }
            int index = 0;
            // The position is found by walking the parent's children; the loop breaks right after
            // inserting because the collection it enumerates has just changed.
            foreach (UIElement item in (tb.Parent as Panel).Children)
            {
                if (item == tb)
                {
                    (tb.Parent as Panel).Children.Insert(index, wp);
                    // Insert put wp just before tb, so once remove detaches tb on the dispatcher,
                    // wp sits at tb's old index.
                    remove(tb);
                    break;
                }
                index++;
            }
        }



        /// <summary>
        /// Detaches ele from its parent through DispatcherHelper.Invoke so it can be called from
        /// other threads. A null element, an element with no parent and one whose parent is not a
        /// Panel are all left as they are.
        /// </summary>
        public static void remove(FrameworkElement ele)
        {
            if (ele == null) return;
            DispatcherHelper.Invoke(() =>
            {
                var parent = ele.Parent as Panel;
                parent?.Children.Remove(ele);
            }, System.Windows.Threading.DispatcherPriority.Normal);
        }

        /// <summary>
        /// Removes ele from its parent panel, and when ele carries a non-empty string Tag it first
        /// removes a partner element as well. The partner is looked up by name with SelectLabel's
        /// Tag inside SelectLabel's parent panel, so SelectLabel must be set and sit in a Panel
        /// whenever a tagged element is removed.
        /// </summary>
        public static void MuBanRemove(FrameworkElement ele)
        {
            if (ele != null)
            {
                if (ele.Tag != null)
                {
                    if (!string.IsNullOrEmpty(ele.Tag as string))
                    {
                        FrameworkElement name = (FrameworkElement)((SelectLabel.Parent) as Panel).FindName(SelectLabel.Tag as string);
                        if (name != null)
                        {
                            (name.Parent as Panel).Children.Remove(name);
                        }
                    }
                }
                // The removal runs synchronously on ele's own dispatcher; an element that is
                // already detached is skipped.
                ele.Dispatcher.Invoke(new Action(() =>
                {
                    if (ele == null)
                    {
                        return;
                    }
                    if (ele.Parent == null)
                    {
                        return;
                    }
                    (ele.Parent as Panel).Children.Remove(ele);
                }));
            }
        }
        /// <summary>
        /// 解析数字
        /// </summary>
        /// <param name="number"></param>
        /// <returns></returns>
        public static double ToDouble(string number)
        {
            // Reads the leading numeric part of a string, stopping at the first character that is
            // not a digit or '.'. An optional leading '-' is kept, and a character with code 165
            // is skipped wherever it appears instead of ending the scan. Examples: "12.5kg" builds
            // "012.5" and returns 12.5; "-3a" builds "-03" and returns -3; "abc" builds "0" and
            // returns 0. The leading "0" also lets ".5" parse as 0.5.
            if (string.IsNullOrEmpty(number)) return 0;
            var result = "0";
            var start = 0;
            if (number[0] == '-')
            {
                result = "-0";
                start = 1;
            }
            foreach (char item in number.Substring(start))
            {
                if (item == 165) continue;
                if ("0".Equals(item.ToString()) || "1".Equals(item.ToString()) || "2".Equals(item.ToString()) || "3".Equals(item.ToString()) || "4".Equals(item.ToString()) || "5".Equals(item.ToString()) || "6".Equals(item.ToString()) || "7".Equals(item.ToString()) || "8".Equals(item.ToString()) || "9".Equals(item.ToString()) || ".".Equals(item.ToString()))
                    result += item.ToString();
                else
                    break;
            }
            return Convert.ToDouble(result);
        }

        /// <summary>
        /// 录入数字
        /// </summary>
        /// <param name="number"></param>
        /// <returns></returns>
        public static int ToInt32(string number)
        {
            if (string.IsNullOrEmpty(number)) return 0;
            var result = "0";
            var start = 0;
            if (number[0] == '-')
            {
                result = "-0";
                start = 1;
            }
            foreach (char item in number.Substring(start))
            {
                if ("0".Equals(item.ToString()) || "1".Equals(item.ToString()) || "2".Equals(item.ToString()) || "3".Equals(item.ToString()) || "4".Equals(item.ToString()) || "5".Equals(item.ToString()) || "6".Equals(item.ToString()) || "7".Equals(item.ToString()) || "8".Equals(item.ToString()) || "9".Equals(item.ToString()))
                    result += item.ToString();
                else
                    break;
            }
            return Convert.ToInt32(result);
        }


        /// <summary>
        /// Removes every template pair whose key equals key, duplicates included, by copying the
        /// others into a new list and swapping the static reference. key must not be null, because
        /// Equals is called on it.
        /// </summary>
        public static void RemoceValue(string key)
        {
            List<PublicResources.Dic<string, List<MelveLor.Printer.HeadDataLine>>> templates = new List<PublicResources.Dic<string, List<MelveLor.Printer.HeadDataLine>>>();
            foreach (PublicResources.Dic<string, List<MelveLor.Printer.HeadDataLine>> item in print_template)
            {
                if (!key.Equals(item.key))
                {
                    templates.Add(item);
                }
            }
            print_template = templates;
        }

        /// <summary>
        /// True when any pair in print_template has exactly this key, using case-sensitive string
        /// equality; a null list counts as no match.
        /// </summary>
        public static bool Being(string key)
        {
            if (print_template == null)
                return false;
            foreach (PublicResources.Dic<string, List<MelveLor.Printer.HeadDataLine>> item in print_template)
            {
                if (key.Equals(item.key))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Replaces the first pair with this key by removing it and appending a new pair, so the
        /// updated entry moves to the end of the list. It returns straight after changing the list,
        /// so the foreach never continues over a modified collection. value must be a
        /// List&lt;HeadDataLine&gt; or the cast throws; with no matching key nothing is added and
        /// false is returned.
        /// </summary>
        public static bool SetValue(string key, object value)
        {
            foreach (PublicResources.Dic<string, List<MelveLor.Printer.HeadDataLine>> item in print_template)
            {
                if (key.Equals(item.key))
                {
                    print_template.Remove(item);
                    print_template.Add(new PublicResources.Dic<string, List<MelveLor.Printer.HeadDataLine>>(key, (List<MelveLor.Printer.HeadDataLine>)value));
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Appends without looking for an existing key, so adding a key twice leaves two pairs, and
        /// Being and SetValue then act on the first. value must be a List&lt;HeadDataLine&gt;, as
        /// in SetValue.
        /// </summary>
        public static void AddValue(string key, object value)
        {
            Dic<string, List<MelveLor.Printer.HeadDataLine>> item = new PublicResources.Dic<string, List<MelveLor.Printer.HeadDataLine>>();
            item.key = key;
            item.value = (List<MelveLor.Printer.HeadDataLine>)value;
            print_template.Add(item);
        }

        /// <summary>
        /// Walks p and every nested Panel depth first, adding each TextBlock to list, attaching any
        /// mouse handlers given and zeroing its padding and margin. editLabelList is pointed at the
        /// list, and nested calls pass the same list down, so it ends up holding the whole tree.
        /// Handlers are added with +=, so running this twice over the same tree makes each one fire
        /// twice. Children that are neither TextBlock nor Panel, such as a UserControl, are not
        /// searched.
        /// </summary>
        public static void findEle(Panel p, List<TextBlock> list, MouseEventHandler Enter = null, MouseEventHandler Leave = null, MouseButtonEventHandler Down = null)
        {
            if (list == null)
            {
                list = new List<TextBlock>();
            }
            editLabelList = list;
            foreach (var item in p.Children)
            {
                if (item is TextBlock)
                {
                    if (Enter != null)
                        (item as FrameworkElement).MouseEnter += Enter;
                    if (Leave != null)
                        (item as FrameworkElement).MouseLeave += Leave;
                    if (Down != null)
                        (item as FrameworkElement).MouseDown += Down;
                    (item as TextBlock).Padding = new Thickness(0);
                    (item as TextBlock).Padding = new Thickness(0, 0, 0, 0);
                    list.Add(item as TextBlock);
                    (item as TextBlock).Margin = (item as TextBlock).Padding = new Thickness(0, 0, 0, 0);
                }
                if (item is Panel)
                {
                    findEle(item as Panel, list, Enter, Leave, Down);
                }
            }
        }

        /// <summary>
        /// Collects every TextBox under p, searching nested Panels, a UserControl's content when it
        /// is a Panel, a ContentControl whose content is a UserControl, and a Z_Container's
        /// ContentPanel. Those content lookups can yield null, and the check at the top is what
        /// ends the recursion for them.
        /// </summary>
        public static void findTextBox(Panel p, List<TextBox> list)
        {
            if (p == null) return;
            if (list == null)
            {
                list = new List<TextBox>();
            }
            foreach (var item in p.Children)
            {
                if (item is TextBox)
                {
                    list.Add(item as TextBox);
                }
                if (item is Panel)
                {
                    findTextBox(item as Panel, list);
                }
                if (item is UserControl)
                {
                    findTextBox((item as UserControl).Content as Panel, list);
                }
                if (item is ContentControl)
                {
                    var userControl = (item as ContentControl).Content as UserControl;
                    if (userControl != null)
                    {
                        findTextBox(userControl.Content as Panel, list);
                    }
                }
                if (item is Z_Container)
                {
                    findTextBox((item as Z_Container).ContentPanel, list);
                }
            }
        }

        /// <summary>
        /// Applies preset style levels to a Label or TextBox; any other object is left unchanged.
        /// size 1 to 4 maps to font sizes 22, 20, 18 and 16, and width 1 to 4 maps to Bold,
        /// Regular, Regular and Light; a value outside 1 to 4 leaves that property as it was. The
        /// foreground is touched only when it is currently a pure black SolidColorBrush.
        /// </summary>
        public static void SetStyle(object ele, int size = 3, int color = 3, int width = 3)
        {
            if (ele is Label)
            {
                if (size == 1)
                    (ele as Label).FontSize = 22;
                else if (size == 2)
                    (ele as Label).FontSize = 20;
                else if (size == 3)
                    (ele as Label).FontSize = 18;
                else if (size == 4)
                    (ele as Label).FontSize = 16;
                if (((ele as Label).Foreground as SolidColorBrush).Color.R == ((ele as Label).Foreground as SolidColorBrush).Color.G && ((ele as Label).Foreground as SolidColorBrush).Color.G == ((ele as Label).Foreground as SolidColorBrush).Color.B && ((ele as Label).Foreground as SolidColorBrush).Color.B == 0)
                {
                    if (color == 1)
                        (ele as Label).Foreground = new SolidColorBrush(Color.FromRgb(0, 0, 0));
                    else if (color == 2)
                        (ele as Label).Foreground = new SolidColorBrush(Color.FromRgb(0, 0, 0));
                    else if (color == 3)
                        (ele as Label).Foreground = new SolidColorBrush(Color.FromRgb(0, 0, 0));
                    else if (color == 4)
                        (ele as Label).Foreground = new SolidColorBrush(Color.FromRgb(0, 0, 0));
                }
                if (width == 1)
                    (ele as Label).FontWeight = System.Windows.FontWeights.Bold;
                else if (width == 2)
                    (ele as Label).FontWeight = System.Windows.FontWeights.Regular;
                else if (width == 3)
                    (ele as Label).FontWeight = System.Windows.FontWeights.Regular;
                else if (width == 4)
                    (ele as Label).FontWeight = System.Windows.FontWeights.Light;
            }

            if (ele is TextBox)
            {
                if (size == 1)
                    (ele as TextBox).FontSize = 22;
                else if (size == 2)
                    (ele as TextBox).FontSize = 20;
                else if (size == 3)
                    (ele as TextBox).FontSize = 18;
                else if (size == 4)
                    (ele as TextBox).FontSize = 16;
                if (((ele as TextBox).Foreground as SolidColorBrush).Color.R == ((ele as TextBox).Foreground as SolidColorBrush).Color.G && ((ele as TextBox).Foreground as SolidColorBrush).Color.G == ((ele as TextBox).Foreground as SolidColorBrush).Color.B && ((ele as TextBox).Foreground as SolidColorBrush).Color.B == 0)
                {
                    if (color == 1)
                        (ele as TextBox).Foreground = new SolidColorBrush(Color.FromRgb(0, 0, 0));
                    else if (color == 2)
                        (ele as TextBox).Foreground = new SolidColorBrush(Color.FromRgb(0, 0, 0));
                    else if (color == 3)
                        (ele as TextBox).Foreground = new SolidColorBrush(Color.FromRgb(0, 0, 0));
                    else if (color == 4)
                        (ele as TextBox).Foreground = new SolidColorBrush(Color.FromRgb(0, 0, 0));
                }
                if (width == 1)
                    (ele as TextBox).FontWeight = System.Windows.FontWeights.Bold;
                else if (width == 2)
                    (ele as TextBox).FontWeight = System.Windows.FontWeights.Regular;
                else if (width == 3)
                    (ele as TextBox).FontWeight = System.Windows.FontWeights.Regular;
                else if (width == 4)
                    (ele as TextBox).FontWeight = System.Windows.FontWeights.Light;
            }
        }

        /// <summary>
        /// Collects the TextBlocks and Labels under p into list, recursing only into nested Panels;
        /// p must not be null. As in findEle, the nested calls share the caller's list.
        /// </summary>
        public static void findTextEle(Panel p, List<UIElement> list)
        {
            if (list == null)
            {
                list = new List<UIElement>();
            }
            foreach (var item in p.Children)
            {
                if (item is TextBlock)
                {
                    list.Add(item as UIElement);
                }
                else if (item is Panel)
                {
                    findTextEle(item as Panel, list);
                }
                else if (item is Label)
                {
                    list.Add(item as UIElement);
                }
            }
        }

        /// <summary>
        /// Hex digit lookup used by GetByte: a digit's index in this string is its value, so 'A' is
        /// 10 and 'F' is 15.
        /// </summary>
        private static string F16 = "0123456789ABCDEF";

        /// <summary>
        /// lanralor_refresh_desk_Switch
        /// </summary>
        public static event EventHandler lanralor_refresh_desk_Switch;

        /// <summary>
        /// Opens the Socket.IO connection to Global.SocketUrl and registers the event handlers on
        /// its first connect. listenersRegistered is captured by the connect callback, so a
        /// reconnect that raises EVENT_CONNECT again does not add a second copy of each handler.
        /// Calling InitSocket again creates a new socket with its own flag.
        /// </summary>
        public static void InitSocket()
        {
            socket = IO.Socket(Selvania.Common.Global.SocketUrl);
            bool listenersRegistered = false;
            socket.On(Socket.EVENT_CONNECT, (e) =>
            {
                if (listenersRegistered) return;
                listenersRegistered = true;
                // The user_id payload is built on the first connect and reused for every
                // registration emit below.
                JObject jObject = new JObject(new JProperty("user_id", Selvania.Common.Global.Setting.UserInfo.user_id));
                // Answers the common_alluser broadcast by emitting reg_shop_event followed by the
                // id from the payload, carrying this user's id. The payload is read dynamically,
                // so it must have an id member.
                socket.On("common_alluser", (data) =>
                {
                    socket.Emit("reg_shop_event" + ((dynamic)data).id.ToString(), jObject);
                });

                //桌态改变
                socket.On("lanralor_refresh_desk_Switch", (d1) =>
                {
                    // Desk state changes are relayed to the static lanralor_refresh_desk_Switch
                    // event with null sender and args; a null payload is ignored.
                    if (d1 != null)
                    {
                        if (lanralor_refresh_desk_Switch != null)
                        {
                            lanralor_refresh_desk_Switch(null, null);
                        }
                    }
                });

                // Delivery platform order push. When auto order-and-print is on (the default),
                // each order returned by GetTakeOutFoodAPIPrintDataByUserId prints one kitchen
                // slip per dish. A delivery bill, a dispatch slip and a kitchen summary then go to
                // the template printer on the UI dispatcher.
                socket.On("common_by_android_refresh_Switch", (d1) =>
                {
                    //外卖订单消息通知，自动打印
                    if (d1 != null)
                    {
                        //外卖自动打印开关
                        bool isPrint = DataHelper.GetUserConfigIsEnable("CateringOnlineIsAutoOrderAndPrint",
                            "CateringOnlineIsAutoOrderAndPrint", true);

                        // With auto print off, the handler ends without playing a sound or
                        // fetching any orders.
                        if (!isPrint) return;

                        var dataList = new OderBLL().GetTakeOutFoodAPIPrintDataByUserId(string.Empty);
                        if (dataList != null && dataList.Count > 0)
                        {
                            //播放提示音
                            (ParentWindow as MainWindow).Mp3Player();

                            foreach (var orderlist in dataList)
                            {
                                var takeOutFoodOrderInfoAPIModel = new OderBLL().GetTakeOutFoodAPIInfoByOrderId(Convert.ToInt64(orderlist.order_id), string.Empty);
                                // Orders whose detail cannot be fetched, or whose detail JSON is
                                // empty, are skipped, so no slip of any kind prints for them.
                                if (takeOutFoodOrderInfoAPIModel == null) continue;
                                List<MeiTuanOrderProductModel> meiTuanOrderProductModelList = new List<MeiTuanOrderProductModel>();
                                if (!string.IsNullOrEmpty(takeOutFoodOrderInfoAPIModel.detail))
                                    meiTuanOrderProductModelList =
                                        Newtonsoft.Json.JsonConvert.DeserializeObject<List<MeiTuanOrderProductModel>>(
                                            takeOutFoodOrderInfoAPIModel.detail);
                                else
                                {
                                    continue;
                                }
                                var proList = new List<string>();
                                var printEn = new PrintEn();
                                printEn.cashier = Global.Setting.Salesclerk.SalesclerkName ??
                                                  Global.Setting.UserInfo.sv_code_Name;
                                printEn.orderTime = orderlist.sv_creation_date.ToString("yyyy-MM-dd HH:mm:ss");
                                printEn.oddNmbers = orderlist.meituan_orderid_view;
                                printEn.customerName = orderlist.recipient_name;
                                printEn.phone = orderlist.recipient_phone;
                                printEn.address = orderlist.recipient_address;
                                printEn.total = orderlist.order_receivable.ToString();
                                printEn.deliveryCost = orderlist.shipping_fee.ToString();
                                printEn.paymentMethod = orderlist.meituan_pay_type == 1 ? "(货到付款)" : "(在线支付)";
                                double box = 0;
                                foreach (var item in meiTuanOrderProductModelList)
                                {
                                    // Each dish row is "quantity,name,line total,". Commas in the
                                    // name become '.' so a name cannot add extra fields; 2 of a
                                    // dish at 12.5 gives "2,<name>,25,".
                                    var pro = "";
                                    pro += item.quantity + ",";
                                    pro += item.food_name.Replace(',', '.') + ",";
                                    pro += item.quantity * item.price + ",";
                                    proList.Add(pro);
                                    box = item.box_num*item.box_price;
                                }

                                // Maps the order source code to a label that is appended to the
                                // titles; an unmatched code leaves the label empty.
                                var sv_order_source = "";
                                switch (orderlist.sv_order_source)
                                {
                                    case (int)TakeOutFoodownEnum.OutletOffline:
                                        sv_order_source = "店内线下订单";
                                        break;
                                    case (int)TakeOutFoodownEnum.Outlet:
                                        sv_order_source = "店内线上订单";
                                        break;
                                    case (int)TakeOutFoodownEnum.Meituan:
                                        sv_order_source = "美团";
                                        break;
                                    case (int)TakeOutFoodownEnum.Eleme:
                                        sv_order_source = "饿了么";
                                        break;
                                    case (int)TakeOutFoodownEnum.Baidu:
                                        sv_order_source = "百度外卖";
                                        break;
                                    case (int)TakeOutFoodownEnum.Koubei:
                                        sv_order_source = "口碑外卖";
                                        break;
                                }
                                // Each dish gets its own KitchenPlaySingleTake slip with amount
                                // "1件". Its title is "外卖厨打单(#", then the daily serial number, then
                                // the source label and ")". printEn is reused, and each PrintInfo
                                // call sees the row set just before it.
                                foreach (var item in proList)
                                {
                                    printEn.amount = 1 + "件";
                                    printEn.TabList = new List<string>() { item };
                                    printEn.title = "外卖厨打单(#" + orderlist.everyday_serialnumber + sv_order_source + ")";
                                    printEn.PrintInfo("KitchenPlaySingleTake");
                                }

                                //外卖单打印
                                var list = new List<Tuple<PageInfo, PrinterTemplateType, int>>();
                                // Title is changed between ToTemplate calls on the same printData,
                                // so each page is built right after its own Title is set; moving a
                                // Title line puts the wrong heading on a page.
                                var printData = takeOutFoodOrderInfoAPIModel.ToPrinterTemplateData();
                                printData.Title = "外卖单";
                                var info = printData.ToTemplate(PrinterTemplateType.Name11);
                                // The third tuple value is passed to PrintEn.Print together with
                                // the page and template: 2 for this bill and 1 for the dispatch
                                // slip and the summary.
                                list.Add(new Tuple<PageInfo, PrinterTemplateType, int>(info, PrinterTemplateType.Name11, 2));

                                //配送单
                                printData.Title = "配送单";
                                info = printData.ToTemplate(PrinterTemplateType.Name18);
                                list.Add(new Tuple<PageInfo, PrinterTemplateType, int>(info, PrinterTemplateType.Name18, 1));
                                //总单厨打
                                printData.Title = "给后厨(#" + orderlist.everyday_serialnumber + sv_order_source + ")";
                                info = printData.ToTemplate(PrinterTemplateType.Name25);
                                list.Add(new Tuple<PageInfo, PrinterTemplateType, int>(info, PrinterTemplateType.Name25, 1));

                                // Template printing is marshalled to the UI thread through
                                // DispatcherHelper, with the page list passed in as an argument
                                // rather than captured.
                                DispatcherHelper.Invoke((List<Tuple<PageInfo, PrinterTemplateType, int>> printlist) =>
                                {
                                    printlist.ForEach(printitem => MelveLor.Print.PrintEn.Print(printitem.Item1, printitem.Item2, printitem.Item3));
                                }, list, DispatcherPriority.Normal);
                            }
                        }
                    }
                });

                // Catering order push. With auto order-and-print off, it only logs how many orders
                // GetMobileOrderListPrintByUserId returns with false and plays a sound if there
                // are any. With it on, it fetches with true, prints orders that have a recipient
                // phone as delivery orders and the rest through Print. After that it prints added
                // dishes, returned dishes and orders awaiting payment, whether or not the first
                // list had orders.
                socket.On("lanralor_Catering_PcOrPhone_Switch", (d1) =>
                {
                    if (d1 != null)
                    {
                        //外卖自动打印开关
                        bool isPrint = DataHelper.GetUserConfigIsEnable("CateringOnlineIsAutoOrderAndPrint", "CateringOnlineIsAutoOrderAndPrint", true);
                        if (!isPrint)
                        {
                            List<order_list> listOrder = new OderBLL().GetMobileOrderListPrintByUserId(string.Empty, false);
                            Selvania.Common.AppLogger.Info("关闭自动接单，订单数量：" + listOrder?.Count);
                            if (listOrder != null && listOrder.Count > 0)
                            {
                                //播放提示音
                                (ParentWindow as MainWindow).Mp3Player();
                            }

                            return;
                        }

                        //列表打印
                        var dataList = new OderBLL().GetMobileOrderListPrintByUserId(string.Empty, true);
                        Selvania.Common.AppLogger.Info("自动接单，订单数量：" + dataList?.Count);
                        if (dataList != null && dataList.Count > 0)
                        {
                            //不为空，外卖小票打印
                            List<order_list> listTakeOutFoodPrint = dataList.Where(o => !string.IsNullOrEmpty(o.recipient_phone)).ToList();
                            // A recipient phone is what sends an order down this delivery branch;
                            // orders without one are collected below and go to Print.
                            if (listTakeOutFoodPrint != null && listTakeOutFoodPrint.Count > 0)
                            {
                                //播放提示音
                                (ParentWindow as MainWindow).Mp3Player();

                                foreach (order_list order in listTakeOutFoodPrint)
                                {
                                    List<string> proList = new List<string>();

                                    PrintEn printEn = new PrintEn();
                                    printEn.cashier = Global.Setting.Salesclerk.SalesclerkName ?? Global.Setting.UserInfo.sv_code_Name;
                                    printEn.orderTime = order.order_datetime.ToString("yyyy-MM-dd HH:mm:ss");
                                    printEn.customerName = order.recipient_name;
                                    printEn.phone = order.recipient_phone;
                                    printEn.address = order.recipient_address;
                                    printEn.total = order.order_receivable.ToString();
                                    printEn.deliveryCost = order.shipping_fee.ToString();
                                    printEn.paymentMethod = order.order_payment;

                                    //打印机对应打印产品
                                    Dictionary<string, string> proPro = new Dictionary<string, string>();
                                    List<string> list = new List<string>();

                                    int pri = 0;
                                    //全部产品打印信息
                                    List<string> allPro = new List<string>();
                                    //备注
                                    string note = string.Empty;
                                    // Each product becomes a kitchen row pro of the form
                                    // "quantity,name[tastes],unit price,id|printer ip|port,line
                                    // total" followed by 'ю' and the remark. Combo products (type
                                    // 2) get '#' before the name and '^' in place of the printer
                                    // field, which is later replaced by each component's
                                    // id|ip|port.
                                    foreach (order_product product in order.prlist)
                                    {
                                        // oddNmbers is overwritten for each product, so the slips
                                        // carry the last product's wt_nober.
                                        printEn.oddNmbers = product.wt_nober;
                                        pri++;
                                        var pro = string.Empty;

                                        var newpro = string.Empty;
                                        //套餐
                                        List<sv_combination_barcode> product_list = null;
                                        // A null, empty or "[]" combination_new leaves
                                        // product_list null, so the product is treated as having
                                        // no components.
                                        if (product.combination_new != null && !string.IsNullOrEmpty(product.combination_new.ToString()) && product.combination_new.ToString() != "[]")
                                        {
                                            //转换成实体
                                            product_list = JsonConvert.DeserializeObject<List<sv_combination_barcode>>(product.combination_new.ToString());
                                        }

                                        pro += product.product_num;
                                        newpro += product.product_num;
                                        //名称
                                        string make = (product.sv_product_type == 2 ? "#" : "") + product.product_name;
                                        newpro += "," + make;

                                        //做法
                                        List<CateringTasteModel> Tastelist = null;
                                        // Taste names are appended in brackets to the kitchen
                                        // name, so tastes A and B turn "name" into "name[A][B]".
                                        if (!string.IsNullOrEmpty(product.CateringChargingJson?.ToString()))
                                        {
                                            Tastelist = JsonConvert.DeserializeObject<List<CateringTasteModel>>(product.CateringChargingJson.ToString());
                                            if (Tastelist != null && Tastelist.Count > 0)
                                            {
                                                foreach (var item in Tastelist)
                                                {
                                                    make+= "[" + item.sv_taste_name + "]";
                                                }
                                            }
                                        }

                                        pro += "," + make;
                                        pro += "," + product.product_unitprice;
                                        //打印机的ip，端口
                                        pro += "," +(product.sv_product_type != 2 ?product.product_id+"|" +product.sv_printer_ip+"|" + product.sv_printer_port  : "^");

                                        pro += "," + product.product_total;

                                        //减去加价做法价格   
                                        newpro += "," + (product.product_unitprice - product.sv_taste_single_money);
                                        newpro += "," + product.product_id;
                                        //小计钱数
                                        newpro += "," + (product.product_total - product.sv_taste_total_money);
                                        list.Add(newpro);

                                        //判断有没有做法
                                        if (Tastelist != null && Tastelist.Count > 0)
                                        {
                                            foreach (var item in Tastelist)
                                            {
                                                list.Add(",[" + item.sv_taste_name + "],"+item.sv_taste_price + ",0,"+item.sv_taste_price*product.product_num);
                                            }
                                        }

                                        if (product_list != null && product_list.Count > 0)
                                        {
                                            foreach (var item in product_list)
                                            {
                                                list.Add(item.product_number * product.product_num + ",(套)" + item.sv_p_name + "," + item.add_price.ToString("F2") + ",,");

                                                if (item.listTaste != null && item.listTaste.Count > 0)
                                                {
                                                    foreach (var item2 in item.listTaste)
                                                    {
                                                        list.Add(",[" + item2.Name + "]," + item2.Price.ToString("F2") + ",,");
                                                    }
                                                }
                                            }
                                        }

                                        // The remark follows the 'ю' marker so the print thread
                                        // can split it off; an empty remark still leaves a
                                        // trailing 'ю', which the split ignores.
                                        pro += "ю" + product.sv_remark;
                                        if (!string.IsNullOrEmpty(product.sv_remark))
                                            note += product.sv_remark + ";";
                                        // A null printer ip becomes "" so it can serve as a
                                        // dictionary key; all products without a printer share the
                                        // "" group.
                                        if (product.sv_printer_ip == null) product.sv_printer_ip = "";

                                        allPro.Add(pro);
                                        // proPro maps a group key to rows joined by '△'. With
                                        // DishIsPrintedOnce on, each dish and each combo component
                                        // gets its own key from the running counter pri, so each
                                        // prints on a separate slip; otherwise rows are grouped by
                                        // printer ip, one slip per printer.
                                        if (product.sv_product_type == 2)
                                        {
                                            if (product_list != null && product_list.Count > 0)
                                            {
                                                int i = 0;
                                                foreach (var item in product_list)
                                                {
                                                    pri++;
                                                    var make2 = item.sv_p_name;

                                                    if (item.listTaste != null && item.listTaste.Count > 0)
                                                    {
                                                        foreach (var item2 in item.listTaste)
                                                        {
                                                            make2 += "[" + item2.Name + "]";
                                                        }
                                                    }

                                                    // s is the component row. Its quantity is the
                                                    // component count × the combo quantity, so 2 per
                                                    // combo × 3 combos gives 6. After it come the name
                                                    // with tastes, the surcharge to two decimals and the
                                                    // component's printer field.
                                                    var s = item.product_number * product.product_num + ",(套)" + make2 + "," + item.add_price.ToString("F2") + "," + item.product_list_id + "|" + item.sv_printer_ip + "|" + item.sv_printer_port + ",";
                                                    allPro.Add(s);

                                                    // p is the combo's own row with the '^' placeholder
                                                    // swapped for this component's printer field.
                                                    var p = pro.Replace("^", item.product_list_id + "|" + item.sv_printer_ip + "|" + item.sv_printer_port);

                                                    if (DataHelper.GetUserConfigIsEnable("DishIsPrintedOnce", "DishIsPrintedOnce", false))
                                                    {
                                                        proPro.Add(pri.ToString(), p + "△" + s);
                                                    }
                                                    else
                                                    {
                                                        if (item.sv_printer_ip == null) item.sv_printer_ip = "";
                                                        // The combo row p enters a printer group when a
                                                        // component creates that group, or joins an existing
                                                        // group only for the first component. Example:
                                                        // components A and B on printer X and C on printer
                                                        // Y, with no groups yet, give X = "p△A△B" and Y =
                                                        // "p△C".
                                                        if (proPro.ContainsKey(item.sv_printer_ip))
                                                        {
                                                            if (i == 0)
                                                            {
                                                                proPro[item.sv_printer_ip] = proPro[item.sv_printer_ip] + "△" + p;
                                                            }
                                                            proPro[item.sv_printer_ip] = proPro[item.sv_printer_ip] + "△" + s;
                                                        }
                                                        else
                                                        {
                                                            proPro.Add(item.sv_printer_ip, p);
                                                            proPro[item.sv_printer_ip] = proPro[item.sv_printer_ip] + "△" + s;
                                                        }
                                                    }

                                                    i++;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            if (DataHelper.GetUserConfigIsEnable("DishIsPrintedOnce", "DishIsPrintedOnce", false))
                                            {
                                                proPro.Add(pri.ToString(), pro);
                                            }
                                            else
                                            {
                                                // Plain dishes are appended to their printer's
                                                // group, so two dishes on one printer share a slip.
                                                if (proPro.ContainsKey(product.sv_printer_ip))
                                                {
                                                    proPro[product.sv_printer_ip] = proPro[product.sv_printer_ip] + "△" + pro;
                                                }
                                                else
                                                    proPro.Add(product.sv_printer_ip, pro);
                                            }
                                        }
                                    }
                                    // Kitchen slips print on a background thread that reads proPro
                                    // and printEn after the loop has filled them. One thread
                                    // prints the groups one after another, so each PrintInfo call
                                    // sees the fields set for its own group.
                                    ThreadHelper.CreateThread(() =>
                                    {
                                        int g = 0;
                                        foreach (var item in proPro)
                                        {
                                            g++;
                                            var note2 = string.Empty;
                                            printEn.note = note2;
                                            // Each group is split on '△' into rows and each row on
                                            // 'ю' into text and remark; remarks are joined with
                                            // ';' into the slip note, so remarks "less salt" and
                                            // "no ice" give "less salt;no ice;".
                                            var cc = item.Value.Split('△');
                                            var tabList = new List<string>();
                                            foreach (var info in cc)
                                            {
                                                var pName = info.Split('ю');
                                                if (pName.Length >= 2 && !string.IsNullOrEmpty(pName[1]))
                                                {
                                                    note2 += pName[1] + ";";
                                                    printEn.note = pName[1];
                                                }
                                                tabList.Add(pName[0]);
                                                printEn.TabList = new List<string> { pName[0] };
                                                printEn.amount = 1.ToString();
                                            }
                                            if (!string.IsNullOrEmpty(note2))
                                            {
                                                printEn.note = note2;
                                            }

                                            printEn.TabList = tabList;

                                            // amount reads "rows on this slip(slip index/slips)".
                                            // Example: three plain dishes, two for printer A and
                                            // one for B, print "2(1/2)" and then "1(2/2)".
                                            printEn.amount = tabList.Count + "(" + g + "/" + proPro.Count + ")";
                                            printEn.title = "外卖厨打分单";
                                            printEn.PrintInfo("KitchenPlaySingle");

                                        }
                                    }, ThreadPriority.Normal);

                                    //外卖单打印
                                    var list1 = new List<Tuple<PageInfo, PrinterTemplateType, int>>();
                                    var labelist = new List<Tuple<PageInfoOfLabel, PrinterTemplateType, int>>();
                                    //外卖单
                                    var printData = order.ToPrinterTemplateData(Global.Setting.UserInfo, null);
                                    printData.Title = "外卖单";
                                    var info1 = printData.ToTemplate(PrinterTemplateType.Name11);
                                    list1.Add(new Tuple<PageInfo, PrinterTemplateType, int>(info1, PrinterTemplateType.Name11, 2));

                                    //配送单
                                    printData.Title = "配送单";
                                    info1 = printData.ToTemplate(PrinterTemplateType.Name18);
                                    list1.Add(new Tuple<PageInfo, PrinterTemplateType, int>(info1, PrinterTemplateType.Name18, 1));

                                    //总单厨打
                                    printData.Title = "外卖厨打总单";
                                    info1 = printData.ToTemplate(PrinterTemplateType.Name25);
                                    list1.Add(new Tuple<PageInfo, PrinterTemplateType, int>(info1, PrinterTemplateType.Name25, 2));

                                    //接单后。打印订单标签
                                    var labelList = order.ToLabelTemplateData(Global.Setting.UserInfo);
                                    // Each pair from ToLabelTemplateData is rendered with both
                                    // label templates Name20 and Name21, and its Value is passed
                                    // as the third Print argument.
                                    foreach (var item in labelList)
                                    {
                                        var pageInfo = item.Key.ToTemplate(PrinterTemplateType.Name20);
                                        labelist.Add(new Tuple<PageInfoOfLabel, PrinterTemplateType, int>(pageInfo, PrinterTemplateType.Name20, item.Value));
                                        //收银夹菜标签
                                        pageInfo = item.Key.ToTemplate(PrinterTemplateType.Name21);
                                        labelist.Add(new Tuple<PageInfoOfLabel, PrinterTemplateType, int>(pageInfo, PrinterTemplateType.Name21, item.Value));
                                    }

                                    // Pages and labels go to the UI thread in one DispatcherHelper
                                    // call, with all pages printed before the labels.
                                    DispatcherHelper.Invoke((List<Tuple<PageInfo, PrinterTemplateType, int>> printlist, List<Tuple<PageInfoOfLabel, PrinterTemplateType, int>> printOfLabellist) =>
                                    {
                                        printlist.ForEach(printitem => MelveLor.Print.PrintEn.Print(printitem.Item1, printitem.Item2, printitem.Item3));
                                        printOfLabellist.ForEach(printitem => MelveLor.Print.PrintEn.Print(printitem.Item1, printitem.Item2, printitem.Item3));
                                    }, list1, labelist, DispatcherPriority.Normal);

                                }
                            }


                            //不为空，外卖订单，非口碑打印
                            List<order_list> listOtherPing = dataList.Where(o => string.IsNullOrEmpty(o.recipient_phone)).ToList();
                            // Orders without a recipient phone play Mp3PlayerJiedan instead of
                            // Mp3Player and print through the shared Print method.
                            if (listOtherPing != null && listOtherPing.Count > 0)
                            {
                                //播放提示音
                                (ParentWindow as MainWindow).Mp3PlayerJiedan();

                                //共用方法打印
                                Print(listOtherPing);
                            }
                        }

                        //加菜下单打印
                        List<order_list> listAddOrder = new OderBLL().GetTakeOutFoodOrderAddListPrintByUserId(true);
                        // Added-dish orders reuse Print with "(加菜)" appended to every title; Print
                        // ignores a null or empty list.
                        Print(listAddOrder, "(加菜)");
                        //退菜打印
                        List<order_list> listWithOrderReturnProduct = new OderBLL().GetWithOrderReturnListPrint(true);
                        // Each returned product prints its own "退菜单" slip with the row
                        // "quantity,name[等叫][tastes],¥total,id|ip|port,¥unit,".
                        if (listWithOrderReturnProduct != null && listWithOrderReturnProduct.Count > 0)
                        {
                            foreach (order_list order in listWithOrderReturnProduct)
                            {
                                if (order.prlist != null && order.prlist.Count > 0)
                                {
                                    foreach (order_product product in order.prlist)
                                    {
                                        //打印退菜单

                                        var printEn = new PrintEn();
                                        var list = new List<string>();
                                        printEn.title = "退菜单";
                                        printEn.salesclerk = Global.Setting.Salesclerk.SalesclerkName ?? Global.Setting.UserInfo.sv_code_Name;
                                        printEn.orderTime = order.order_datetime.ToString("yyyy-MM-dd HH:mm:ss");
                                        printEn.oddNmbers = order.wt_nober;
                                        printEn.tableNumber = order.sv_catering_grade;
                                        printEn.amount = "1";

                                        var pro = string.Empty;
                                        pro += product.product_num + ",";
                                        var make = string.Empty;
                                        make += product.product_name;
                                        // "[等叫]" is added to the name when sv_is_rouse is 1.
                                        if (product.sv_is_rouse == 1) make += "[等叫]";
                                        if (product.ProductTasteList != null && product.ProductTasteList.Count > 0)
                                        {
                                            foreach (var item in product.ProductTasteList)
                                            {
                                                make += "[" + item.sv_taste_data_name + "]";
                                            }
                                        }
                                        pro += make + ",";
                                        pro += "¥" + product.product_total + ",";
                                        pro += product.product_id + "|" + product.sv_printer_ip + "|" + product.sv_printer_port + ",";
                                        // The unit price is the line total ÷ quantity to two
                                        // decimals, so a total of 30 for 2 gives "¥15.00".
                                        pro += "¥" + (product.product_total / Convert.ToDecimal(product.product_num)).ToString("F2") + ",";

                                        list.Add(pro);
                                        printEn.TabList = list;
                                        // printEn is created per product, so each thread prints
                                        // its own slip without sharing fields with the others.
                                        ThreadHelper.CreateThread(() =>
                                        {
                                            printEn.PrintInfo("FoodBack");
                                        }, ThreadPriority.Normal);
                                    }
                                }
                            }
                        }

                        //待收银
                        List<order_list> listWithOrderPaidWaitingList = new OderBLL().GetWithOrderPaidWaitingListPrint();
                        // Orders awaiting payment pass isCashier true, which makes Print skip the
                        // kitchen slips and print only a checkout receipt.
                        Print(listWithOrderPaidWaitingList, "", true);
                    }
                });
            });
        }

        /// <summary>
        /// 发送socket
        /// </summary>
        /// <param name="messKey"></param>
        public static void SendSocket(string messKey)
        {
            // Emits messKey with this user's id as the payload; before InitSocket has run, socket
            // is null and the call does nothing.
            if (socket == null) return;

            JObject jObject = new JObject(new JProperty("user_id", Selvania.Common.Global.Setting.UserInfo.user_id));
            socket.Emit(messKey, jObject);
        }

        /// <summary>
        /// 打印订单
        /// </summary>
        /// <param name="list"></param>
        /// <param name="add"></param>
        /// <param name="isCashier"></param>
        private static void Print(List<order_list> list, string add = "", bool isCashier = false)
        {
            // Prints each order in list. Rows and printer groups are built as in the delivery
            // branch of InitSocket; then each order gets its own background thread. That thread
            // prints either kitchen split slips, a guest bill, a kitchen summary and labels, or,
            // when isCashier is true, only a checkout receipt. add is appended to titles, so
            // "(加菜)" gives "厨打分单(加菜)". A null or empty list prints nothing.
            if (list != null && list.Count > 0)
            {
                foreach (order_list item in list)
                {
                    var printEn = new PrintEn();
                    printEn.cashier = Global.Setting.Salesclerk.SalesclerkName ?? Global.Setting.UserInfo.sv_code_Name;
                    printEn.orderTime = item.order_datetime.ToString("yyyy-MM-dd HH:mm:ss");
                    // Unlike the delivery branch, the slip number comes from order_running_id and
                    // the table number from sv_catering_grade.
                    printEn.oddNmbers = item.order_running_id;
                    printEn.tableNumber = item.sv_catering_grade;
                    printEn.customerName = item.recipient_name;
                    printEn.phone = item.recipient_phone;
                    printEn.address = item.recipient_address;
                    printEn.total = item.order_receivable.ToString();
                    printEn.deliveryCost = item.shipping_fee.ToString();
                    printEn.paymentMethod = item.order_payment;
                    printEn.note = item.sv_remarks;

                    //打印机对应打印产品
                    Dictionary<string, string> proPro = new Dictionary<string, string>();
                    List<string> tabRows = new List<string>();

                    int pri = 0;
                    //全部产品打印信息
                    List<string> allPro = new List<string>();
                    //备注
                    string note = string.Empty;
                    // prlist is enumerated without a null check, so each order must carry a
                    // product list.
                    foreach (order_product product in item.prlist)
                    {
                        pri++;
                        var pro = string.Empty;

                        var newpro = string.Empty;
                        //套餐
                        List<sv_combination_barcode> product_list = null;
                        if (product.combination_new != null && !string.IsNullOrEmpty(product.combination_new.ToString()) && product.combination_new.ToString() != "[]")
                        {
                            //转换成实体
                            product_list = JsonConvert.DeserializeObject<List<sv_combination_barcode>>(product.combination_new.ToString());
                        }

                        pro += product.product_num;
                        newpro += product.product_num;
                        //名称
                        string make = (product.sv_product_type == 2 ? "#" : "") + product.product_name;
                        newpro += "," + make;

                        //做法
                        List<CateringTasteModel> Tastelist = null;
                        if (!string.IsNullOrEmpty(product.CateringChargingJson?.ToString()))
                        {
                            Tastelist = JsonConvert.DeserializeObject<List<CateringTasteModel>>(product.CateringChargingJson.ToString());
                            if (Tastelist != null && Tastelist.Count > 0)
                            {
                                foreach (var taste in Tastelist)
                                {
                                    make += "[" + taste.sv_taste_name + "]";
                                }
                            }
                        }

                        // As in the delivery branch, a combo row keeps '^' in its printer field
                        // until a component's id|ip|port replaces it below.
                        pro += "," + make;
                        pro += "," + product.product_unitprice;
                        //打印机的ip，端口
                        pro += "," + (product.sv_product_type != 2 ? product.product_id+"|" + product.sv_printer_ip + "|" + product.sv_printer_port : "^");

                        pro += "," + product.product_total;
                        //减去加价做法价格   
                        newpro += "," + (product.product_unitprice - product.sv_taste_single_money);
                        newpro += "," + product.product_id;
                        //小计钱数
                        newpro += "," + (product.product_total - product.sv_taste_total_money);
                        tabRows.Add(newpro);

                        //判断有没有做法
                        if (Tastelist != null && Tastelist.Count > 0)
                        {
                            foreach (var taste in Tastelist)
                            {
                                tabRows.Add(",[" + taste.sv_taste_name + "]," + taste.sv_taste_price + ",0," + taste.sv_taste_price * product.product_num);
                            }
                        }

                        if (product_list != null && product_list.Count > 0)
                        {
                            foreach (var pLit in product_list)
                            {
                                tabRows.Add(pLit.product_number * product.product_num + ",(套)" + pLit.sv_p_name + "," + pLit.add_price.ToString("F2") + ",,");
                                if (pLit.listTaste != null && pLit.listTaste.Count > 0)
                                {
                                    foreach (var tItem2 in pLit.listTaste)
                                    {
                                        tabRows.Add(",[" + tItem2.Name + "]," + tItem2.Price.ToString("F2") + ",,");
                                    }
                                }
                            }
                        }
                        pro += "ю" + product.sv_remark;
                        if (!string.IsNullOrEmpty(product.sv_remark))
                            note += product.sv_remark + ";";
                        if (product.sv_printer_ip == null) product.sv_printer_ip = "";

                        allPro.Add(pro);
                        // Grouping follows the delivery branch: one key per dish or component when
                        // DishIsPrintedOnce is on, otherwise one key per printer ip, with the
                        // combo row joining the groups its components create.
                        if (product.sv_product_type == 2)
                        {
                            if (product_list != null && product_list.Count > 0)
                            {
                                int i = 0;
                                foreach (var Lit in product_list)
                                {
                                    pri++;
                                    var jcMake = Lit.sv_p_name;
                                    if (Lit.listTaste != null && Lit.listTaste.Count > 0)
                                    {
                                        foreach (var tItem2 in Lit.listTaste)
                                        {
                                            jcMake += "[" + tItem2.Name + "]";
                                        }
                                    }

                                    var s = Lit.product_number * product.product_num + ",(套)" + jcMake + "," + Lit.add_price.ToString("F2") + "," + Lit.product_list_id + "|" + Lit.sv_printer_ip + "|" + Lit.sv_printer_port + ",";
                                    allPro.Add(s);

                                    var p = pro.Replace("^", Lit.product_list_id + "|" + Lit.sv_printer_ip + "|" + Lit.sv_printer_port);

                                    if (DataHelper.GetUserConfigIsEnable("DishIsPrintedOnce", "DishIsPrintedOnce", false))
                                    {
                                        proPro.Add(pri.ToString(), p + "△" + s);
                                    }
                                    else
                                    {
                                        if (Lit.sv_printer_ip == null)
                                            Lit.sv_printer_ip = "";
                                        if (proPro.ContainsKey(Lit.sv_printer_ip))
                                        {
                                            if (i == 0)
                                            {
                                                proPro[Lit.sv_printer_ip] = proPro[Lit.sv_printer_ip] + "△" + p;
                                            }
                                            proPro[Lit.sv_printer_ip] = proPro[Lit.sv_printer_ip] + "△" + s;
                                        }
                                        else
                                        {
                                            proPro.Add(Lit.sv_printer_ip, p);
                                            proPro[Lit.sv_printer_ip] = proPro[Lit.sv_printer_ip] + "△" + s;
                                        }
                                    }

                                    i++;
                                }
                            }
                        }
                        else
                        {
                            if (DataHelper.GetUserConfigIsEnable("DishIsPrintedOnce", "DishIsPrintedOnce", false))
                            {
                                proPro.Add(pri.ToString(), pro);
                            }
                            else
                            {
                                if (proPro.ContainsKey(product.sv_printer_ip))
                                {
                                    proPro[product.sv_printer_ip] = proPro[product.sv_printer_ip] + "△" + pro;
                                }
                                else
                                    proPro.Add(product.sv_printer_ip, pro);
                            }
                        }
                    }

                    // The thread reads proPro and printEn after the loop has finished; each order
                    // has its own thread and its own printEn, so orders never overwrite each
                    // other's slip fields.
                    ThreadHelper.CreateThread(() =>
                    {
                        if (!isCashier)
                        {
                            int i = 0;
                            foreach (var item2 in proPro)
                            {
                                i++;
                                var note2 = string.Empty;
                                // Each group starts from the order remark, and row remarks replace
                                // it when any row has one, so the order remark appears only on
                                // slips whose rows have no remark.
                                printEn.note = item.sv_remarks;
                                var cc = item2.Value.Split('△');
                                var proList = new List<string>();
                                foreach (var info in cc)
                                {
                                    var pName = info.Split('ю');
                                    if (pName.Length >= 2 && !string.IsNullOrEmpty(pName[1]))
                                    {
                                        note2 += pName[1] + ";";
                                        printEn.note = pName[1];
                                    }
                                    proList.Add(pName[0]);
                                    printEn.TabList = new List<string> { pName[0] };
                                    printEn.amount = 1.ToString();
                                }
                                if (!string.IsNullOrEmpty(note2))
                                {
                                    printEn.note = note2;
                                }

                                printEn.TabList = proList;

                                // amount reads as rows on this slip, then slip index and slip
                                // total in brackets, matching the delivery kitchen slips.
                                printEn.amount = proList.Count + "(" + i + "/" + proPro.Count + ")";

                                printEn.title = "厨打分单" + add;
                                printEn.PrintInfo("KitchenPlaySingle");
                            }

                            // Pages here use the two-argument PrintEn.Print, while labels still
                            // pass each pair's Value as the third argument.
                            List<Tuple<PageInfo, PrinterTemplateType>> list2 = new List<Tuple<PageInfo, PrinterTemplateType>>();
                            List<Tuple<PageInfoOfLabel, PrinterTemplateType, int>> labelist = new List<Tuple<PageInfoOfLabel, PrinterTemplateType, int>>();
                            //宾客单
                            var printData = item.ToPrinterTemplateData(Global.Setting.UserInfo, null);
                            printData.Title = "宾客单" + add;
                            var info1 = printData.ToTemplate(PrinterTemplateType.CateringGuestBill);
                            list2.Add(new Tuple<PageInfo, PrinterTemplateType>(info1, PrinterTemplateType.CateringGuestBill));
                            //厨打单
                            printData.Title = "厨打总单" + add;
                            info1 = printData.ToTemplate(PrinterTemplateType.Name25);
                            list2.Add(new Tuple<PageInfo, PrinterTemplateType>(info1, PrinterTemplateType.Name25));

                            var labelList = item.ToLabelTemplateData(Global.Setting.UserInfo);
                            foreach (var item3 in labelList)
                            {
                                var pageInfo = item3.Key.ToTemplate(PrinterTemplateType.Name20);
                                labelist.Add(new Tuple<PageInfoOfLabel, PrinterTemplateType, int>(pageInfo, PrinterTemplateType.Name20, item3.Value));
                                //收银夹菜标签
                                pageInfo = item3.Key.ToTemplate(PrinterTemplateType.Name21);
                                labelist.Add(new Tuple<PageInfoOfLabel, PrinterTemplateType, int>(pageInfo, PrinterTemplateType.Name21, item3.Value));
                            }

                            DispatcherHelper.Invoke((List<Tuple<PageInfo, PrinterTemplateType>> printlist, List<Tuple<PageInfoOfLabel, PrinterTemplateType, int>> printOfLabellist) =>
                            {
                                printlist.ForEach(printitem => MelveLor.Print.PrintEn.Print(printitem.Item1, printitem.Item2));
                                printOfLabellist.ForEach(printitem => MelveLor.Print.PrintEn.Print(printitem.Item1, printitem.Item2, printitem.Item3));
                            }, list2, labelist, DispatcherPriority.Normal);
                        }
                        else
                        {
                            //收银小票
                            var printData = item.ToPrinterTemplateData(Global.Setting.UserInfo, null);

                            // An anti-settled order prints as "反结账单" and any other as "结账单", both
                            // through template Name1.
                            printData.Title = item.IsAntiSettlement ? "反结账单" : "结账单";
                            var pageInfo = printData.ToTemplate(PrinterTemplateType.Name1);
                            DispatcherHelper.Invoke(() =>
                            {
                                MelveLor.Print.PrintEn.Print(pageInfo, PrinterTemplateType.Name1);
                            }, DispatcherPriority.Normal);
                        }
                    }, ThreadPriority.Normal);
                }
            }
        }


        /// <summary>
        /// Milliseconds since the Unix epoch as seen in local time: the epoch is converted to local
        /// time and subtracted from DateTime.Now. Ticks are 100 ns, so dividing by 10 000 gives
        /// milliseconds; 15 000 000 ticks become 1500.
        /// </summary>
        public static long TimeStamp()
        {
            DateTime date = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1, 0, 0, 0, 0));
            long nowSamp = (DateTime.Now.Ticks - date.Ticks) / 10000;
            return nowSamp;
        }


        /// <summary>
        /// Short label for how long ago date was. A day or more gives the date's month and day; one
        /// hour or more gives whole hours, so 3 h 40 min reads "3小时"; under five minutes gives
        /// "刚刚"; otherwise whole minutes, so 12 minutes reads "12分钟". A future date gives negative
        /// parts and reads "刚刚", and an exception leaves the empty string.
        /// </summary>
        public static string TimeDifference(DateTime date)
        {
            string result = "";
            try
            {
                TimeSpan a = DateTime.Now - date;
                if (a.Days >= 1)
                {
                    result = date.Month.ToString() + "月" + date.Day.ToString() + "日";

                }
                else
                {
                    if (a.Hours >= 1)
                    {
                        result = a.Hours.ToString() + "小时";
                    }
                    else
                    {
                        if (a.Minutes < 5)
                        {
                            result = "刚刚";
                        }
                        else
                            result = a.Minutes.ToString() + "分钟";
                    }
                }
            }
            catch
            {
                
            }


            return result;
        }
        
        /// <summary>
        /// Darkens a colour by subtracting difference from each channel, stopping at 0, and returns
        /// it fully opaque. A colour with alpha under 50 is treated as white first, so a nearly
        /// transparent colour darkens from white. Example: (200, 40, 10) with the default 30 gives
        /// (170, 10, 0).
        /// </summary>
        public static Color GetDark(Color color, int difference = 30)
        {
            if (color.A < 50)
            {
                color = Color.FromRgb(255, 255, 255);
            }
            return Color.FromRgb(getvalue(color.R, difference), getvalue(color.G, difference), getvalue(color.B, difference));
        }

        /// <summary>
        /// by - difference is worked out as an int, so a result of 0 or below becomes 0 instead of
        /// wrapping past the byte range.
        /// </summary>
        private static byte getvalue(byte by, int difference)
        {
            if (by - difference > 0)
                return (byte)(by - difference);
            else
                return 0;
        }

        /// <summary>
        /// Extension that sets b's colour from the first six characters of RGB, read as three
        /// two-digit hex pairs, and returns the same brush for chaining; "FF8000" gives (255, 128,
        /// 0). RGB needs at least six characters or Substring throws, and a '#' prefix would shift
        /// every pair by one.
        /// </summary>
        public static SolidColorBrush FromRgbStr(this SolidColorBrush b, string RGB)
        {
            b.Color = System.Windows.Media.Color.FromRgb(RGB.Substring(0, 2).GetByte(), RGB.Substring(2, 2).GetByte(), RGB.Substring(4, 2).GetByte());
            return b;
        }

        /// <summary>
        /// 获取FF格式的16进制数转换为10进制byte值
        /// </summary>
        /// <param name="FF">0到FF 的任意值</param>
        /// <returns></returns>
        public static byte GetByte(this string FF)
        {
            // Parses one or two hex digits in either case. The string is reversed so the low digit
            // is weighted 1 and the next one 16, as plus goes from 1 to 16. "1a" gives 1×16 + 10 =
            // 26 and "F" gives 15; null, empty or longer strings return 0.
            if (string.IsNullOrEmpty(FF) || FF.Length > 2)
                return 0;
            List<char> chars = FF.ToList();
            chars.Reverse();
            byte by = 0;
            int plus = 1;
            foreach (var item in chars)
            {
                by += (byte)(F16.IndexOf(char.ToUpper(item)) * plus);
                plus += 15;
            }
            return by;
        }

        /// <summary>
        /// Exact, case-sensitive match of str against each array entry, where null or empty str is
        /// false. Entries keep any spaces, so "a, b" split on ',' holds " b", which does not match
        /// "b".
        /// </summary>
        public static bool FindIsBeing(string[] strarr, string str)
        {
            if (string.IsNullOrEmpty(str)) return false;

            foreach (string item in strarr)
            {
                if (str.Equals(item))
                {
                    return true;
                }
            }
            return false;
        }

        public static NegativeScreenWindows Windows2 { get; set; }

        /// <summary>
        /// Sizes maingrid to the paper of the printer bound to template MuBanName. When the printer
        /// ip parses as an IP address, width and height are the configured values × 5.10, so 80
        /// gives 408. Otherwise they are value ÷ 25.4 × 100, about 315 for 80, and each TextBlock's
        /// font is scaled (× 0.6 for labels, × 1.5 otherwise) and set to Regular. Non-label width
        /// is then reset to value × 6.2992, about 504 for 80. Without a matching enabled printer
        /// the grid is left unchanged.
        /// </summary>
        public static void SetPrintSize(Panel maingrid, string MuBanName, bool islabel = false)
        {
            foreach (var item in Selvania.Common.Global.Setting.PrinterModels)
            {
                // Only the first enabled printer whose sv_binding_template lists MuBanName is
                // used. Height is set only when positive.
                if (FindIsBeing(item.sv_binding_template.Split(','), MuBanName) && item.sv_enabled)
                {
                    IPAddress address;
                    if (IPAddress.TryParse(item.sv_printer_ip, out address))
                    {
                        maingrid.Width = 5.10 * item.sv_labelprint_width;
                        if (item.sv_labelprint_height > 0)
                        {
                            maingrid.Height = 5.10 * item.sv_labelprint_height;
                        }
                    }
                    else
                    {
                        maingrid.Width = item.sv_labelprint_width / 25.4 * 100;
                        if (item.sv_labelprint_height > 0)
                        {
                            maingrid.Height = item.sv_labelprint_height / 25.4 * 100;
                        }

                        List<TextBlock> list = new List<TextBlock>();

                        // findEle also points editLabelList at this list and zeroes the padding
                        // and margin of every TextBlock in the grid before the fonts are scaled.
                        PublicResources.findEle(maingrid, list);
                        foreach (TextBlock text in list)
                        {
                            if (islabel)
                            {
                                text.FontSize = text.FontSize * 0.6;
                            }
                            else
                            {
                                text.FontSize = text.FontSize * 1.5;
                            }
                            text.FontWeight = FontWeights.Regular;
                        }
                        if (!islabel)
                        {
                            maingrid.Width = 6.29921259842520 * item.sv_labelprint_width;
                        }
                    }
                    break;
                }
            }
        }

        public static Selvania.Model.order_list orderList = new Selvania.Model.order_list();
        public static PItem g_pitem = null;
        /// <summary>
        /// 商品来源
        /// </summary>
        public static Panel g_pold = null;
        /// <summary>
        /// 商品购物车目的地
        /// </summary>
        public static StackPanel g_pnew = null;
        public static WrapPanel g_wnew = null;

        /// <summary>
        /// These images are loaded once from relative resource URIs when the class initialises, and
        /// the same instances are shared by every caller.
        /// </summary>
        public static BitmapImage DefaultImageOfProduct { get; } = new BitmapImage(new Uri("/image/menu/noimg.png", UriKind.Relative));

        public static BitmapImage ImageOfMinqing { get; } = new BitmapImage(new Uri("/image/outofsomething/已沽清.png", UriKind.Relative));

        public static BitmapImage ImageOfSoldOut { get; } = new BitmapImage(new Uri("/image/Counter/已售完.png", UriKind.Relative));
    }
}
