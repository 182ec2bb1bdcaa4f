/*
 * Displays one order line of the cashier cart as a WPF user control and keeps its quantity, money
 * totals and badges in step with the order product behind it. Setting entity or loading the
 * control calls Redraw, which fills in the name and badges, passes the current product_num through
 * SetCount with an empty type, and rebuilds the wrapped detail labels. The add and subtract
 * handlers check the clerk's permission JSON and then call Add or Sub, which go through SetCount
 * with "+" or "-", so the stock check runs and the totals are rescaled. When a line drops to zero,
 * SetCount selects a neighbour and removes the line, then raises CountChange with a snapshot of
 * the sibling elements. Clicking a line deselects its siblings, removes the other elements in its
 * panel and may insert an ItemMenu right after it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using MelveLor.Counter;
using Selvania.Common;
using Selvania.Model;
using MelveLor.Common;
using MelveLor.CommonView;
using Selvania.Model.ClientModel.Cashiering;
using Model.Product;
using Newtonsoft.Json;
using MelveLor.View.Controls;

namespace MelveLor
{
    /// <summary>
    /// PItem.xaml 的交互逻辑
    /// </summary>
    public partial class PItem : System.Windows.Controls.UserControl, ILongitudinalListItem
    {
        /// <summary>
        /// Redraw and SetCount read entity.orderProduct without a null check, so a non-null entity
        /// needs a non-null orderProduct.
        /// </summary>
        private Counter.DishesItemEntity _entity;
        public bool NewAdd;

        public Counter.DishesItemEntity entity
        {
            get { return _entity; }
            set
            {
                // This is a reference comparison, so assigning the same instance again does not
                // redraw. GetPItem calls Redraw explicitly after assigning for that reason.
                if (_entity == value)
                    return;
                _entity = value;
                Redraw();
            }
        }

        //菜菜数量
        public double count = 1;
        /// <summary>
        /// UserControl_MouseDown walks this container, which is separate from Parent. It must be
        /// assigned before the control is clicked, or that handler throws.
        /// </summary>
        public System.Windows.Controls.Panel panel = null;//父容器
        public bool isSelect = false;//是否选中
        public bool IsShowItem = false;//是否展開
        /// <summary>
        /// Filled through itemListAdd, which numbers the entries.
        /// </summary>
        public List<PListItementity> itemList = new List<PListItementity>();

        /// <summary>
        /// 緩存數據
        /// </summary>
        private static List<PItem> Plist = new List<PItem>();
        public PItem()
        {
            InitializeComponent();
        }

        public PItem(Counter.DishesItemEntity entity, bool NewAdd = false)
        {
            this.NewAdd = NewAdd;
            InitializeComponent();
            // InitializeComponent has to run first, because the setter calls Redraw, which writes
            // to the XAML elements.
            this.entity = entity;
        }

        /// <summary>
        /// Reuses the first cached control that is not attached to any parent, or else builds a new
        /// one. The explicit Redraw covers the case where the same entity instance is passed again
        /// and the setter skips its redraw. Clearing CountChange drops handlers left over from the
        /// control's earlier use.
        /// </summary>
        public static PItem GetPItem(Counter.DishesItemEntity entity, bool NewAdd = false)
        {
            foreach (PItem item in Plist)
            {
                if (item.Parent == null)
                {
                    item.NewAdd = NewAdd;
                    item.entity = entity;
                    item.Redraw();
                    item.CountChange = null;
                    return item;
                }
            }
            return new PItem(entity, NewAdd);
        }

        /// <summary>
        /// Copies the visible text and badge states of p into a detached cached control or a new
        /// one. This gives a display-only duplicate: the controls wired to Add and Sub are hidden
        /// and its entity is not touched.
        /// </summary>
        public static PItem GetPItem(PItem p)
        {
            foreach (PItem item in Plist)
            {
                if (item.Parent == null)
                {
                    item.productNameText.Content = p.productNameText.Content;
                    try
                    {
                        // The displayed price is parsed back to a number and rounded to two
                        // places. Any exception, including null content, falls into the catch and
                        // the price reads ¥0.
                        item.totalPriceText.Content = "¥" + Math.Round(PublicResources.ToDouble(p.totalPriceText.Content.ToString()), 2);
                    }
                    catch (Exception)
                    {
                        item.totalPriceText.Content = "¥" + 0;
                    }
                    item.lbDiscount.Content = p.lbDiscount.Content;
                    item.lbDiscount.Visibility = p.lbDiscount.Visibility;
                    item.imageGive.Visibility = p.imageGive.Visibility;
                    item.crossFood.Visibility = p.crossFood.Visibility;
                    item.is_rouse.Visibility = p.is_rouse.Visibility;
                    item.is_rouse_yi.Visibility = p.is_rouse_yi.Visibility;
                    //数量
                    item.countText.Content = p.countText.Content;
                    item.imageGive.Visibility = p.imageGive.Visibility;
                    item.image2_Copy.Visibility = item.image2.Visibility = Visibility.Hidden;

                    return item;
                }
            }
            return new PItem(p);
        }

        public event EventHandler CountChange;

        /// <summary>
        /// Used by GetPItem(PItem) when no cached control is free. Unlike the cached path, it also
        /// copies the ReturnDishes visibility.
        /// </summary>
        PItem(PItem p)
        {
            InitializeComponent();
            productNameText.Content = p.productNameText.Content;
            try
            {
                totalPriceText.Content = "¥" + Math.Round(PublicResources.ToDouble(p.totalPriceText.Content.ToString()), 2);
            }
            catch (Exception)
            {
                totalPriceText.Content = "¥" + 0;
            }
            lbDiscount.Content = p.lbDiscount.Content;
            lbDiscount.Visibility = p.lbDiscount.Visibility;
            imageGive.Visibility = p.imageGive.Visibility;
            crossFood.Visibility = p.crossFood.Visibility;
            is_rouse.Visibility = p.is_rouse.Visibility;
            ReturnDishes.Visibility = p.ReturnDishes.Visibility;
            is_rouse_yi.Visibility = p.is_rouse_yi.Visibility;
            //数量
            countText.Content = p.countText.Content;

            image2_Copy.Visibility = image2.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// Setting this property also repaints the background. Writing the isSelect field directly,
        /// as SetCount does for neighbours, only changes the flag, so those writes are followed by
        /// setChoose.
        /// </summary>
        public bool IsSelect
        {
            get { return isSelect; }
            set
            {
                isSelect = value;
                if (value)
                    setChoose();
                else
                    setUnChoose();
            }
        }
        public event EventHandler Z_Cancel;
        public event EventHandler Z_Ok;

        public void itemListAdd(PListItementity item)
        {
            // Entries are numbered from 1 in insertion order: the first gets Id 1, the second 2,
            // and so on.
            item.Id = itemList.Count + 1;
            itemList.Add(item);
        }
        /// <summary>
        /// Holds only the label created most recently.
        /// </summary>
        System.Windows.Controls.TextBlock lab = null;
        /// <summary>
        /// Adds a wrapping label to the translation panel, with the given colour as its background.
        /// The text colour is darker, made by taking 100 off each channel through getValue. For
        /// example, the price-hint colour 180,137,137 gives text in 80,37,37, and 251,100,80 gives
        /// 151,0,0.
        /// </summary>
        public void AddLable(string str, System.Windows.Media.Color color)
        {
            lab = new System.Windows.Controls.TextBlock();
            lab.MinHeight = 24;
            lab.TextWrapping = System.Windows.TextWrapping.Wrap;
            lab.VerticalAlignment = System.Windows.VerticalAlignment.Center;
            lab.Margin = new System.Windows.Thickness(5, 5, 5, 5);
            lab.Text = str;
            lab.ToolTip = str;
            lab.Background = new SolidColorBrush(color);
            color = System.Windows.Media.Color.FromRgb(getValue(color.R), getValue(color.G), getValue(color.B));
            lab.Foreground = new SolidColorBrush(color);
            translation.Children.Add(lab);
        }
        /// <summary>
        /// Removes only the first child whose text matches str. For a TextBlock its Text is
        /// compared, for a Label its Content; any other element yields null and never matches.
        /// str.Equals only matches a string with the same characters, so a Label holding non-string
        /// content is never removed, and str itself must not be null. The break is needed because
        /// the foreach would throw if it went on after the collection changed.
        /// </summary>
        public void RemoveLable(string str)
        {
            foreach (UIElement lab in translation.Children)
            {
                object content = lab is System.Windows.Controls.TextBlock ? ((System.Windows.Controls.TextBlock)lab).Text
                    : lab is System.Windows.Controls.Label ? ((System.Windows.Controls.Label)lab).Content : null;
                if (str.Equals(content))
                {
                    translation.Children.Remove(lab);
                    break;
                }
            }
        }

        /// <summary>
        /// Darkens one colour channel by 100 and clamps at 0. The subtraction is done in int, so
        /// values below 100 never wrap around, and exactly 100 also gives 0.
        /// </summary>
        byte getValue(byte b)
        {
            if (b - 100 > 0)
            {
                return (byte)(b - 100);
            }
            return 0;
        }

        /// <summary>
        /// Timestamp of the last press on the product name, checked in productNameText_MouseUp. A
        /// value of 0 means no press has been recorded.
        /// </summary>
        long down = 0;
        /// <summary>
        /// 是否展示詳細菜單
        /// </summary>
        bool isshowmenue = false;

        /// <summary>
        /// The DishesInfo2 dialog that a short press opens in catering mode.
        /// </summary>
        private DishesInfo2 Specification = null;

        /// <summary>
        /// The ItemMenu that UserControl_MouseDown inserts after this line.
        /// </summary>
        private ItemMenu menu = null;

        /// <summary>
        /// Applies a new quantity to this line. oldCount is the requested quantity, and type is
        /// "+", "-" or empty. Only "+" runs the stock check, and only the two signs rescale the
        /// money totals, so Redraw's empty type just refreshes the display. The steps run in this
        /// order: neighbour selection, collecting the lines to remove, the stock check that can
        /// abort, removal, money rescaling, display update, CountChange and the global
        /// recalculation.
        /// </summary>
        public void SetCount(double oldCount, string type)
        {
            // Rounds through decimal to three places using the default round-half-to-even, so
            // 1.2345 becomes 1.234 and a residue such as 0.0001 becomes exactly 0 for the test
            // below.
            double count = (double)Decimal.Round((decimal)oldCount, 3);
            #region 數量處理
            // When the line drops to zero, selection moves to the next line after it, or to the
            // previous one if it is last. With lines A, B, C and this at B, C is selected; with
            // this at C, B is selected.
            if (count == 0)//如果是0刪除
            {
                PItem Last = null;
                bool flagLast = false;
                if (this.Parent != null)
                {
                    foreach (var child in (this.Parent as System.Windows.Controls.Panel).Children)
                    {
                        if (child is PItem)
                        {
                            if (child == this)
                                flagLast = true;
                            else
                            {
                                if (!flagLast)
                                    Last = child as PItem;
                                if (flagLast)
                                {
                                    (child as PItem).isSelect = true;
                                    (child as PItem).setChoose();
                                    Last = null;
                                    break;
                                }
                            }
                        }
                    }
                    if (Last != null)
                    {
                        Last.isSelect = true;
                        Last.setChoose();
                    }
                }
            }
            // AllCount adds this line's new count, the product_num of every other line in the
            // panel, and, for each other combo line, its product_num times the quantity of any
            // component matching this product.
            double AllCount = 0;//整个菜单同品数量（组合菜品不算菜品数）
            var removeChildren = new List<UIElement>();
            System.Windows.Controls.UIElementCollection children = null;
            if (this.Parent != null)
            {
                //众多菜品数量求和
                children = (this.Parent as System.Windows.Controls.Panel).Children;
                for (int k = 0; k < children.Count; k++)
                {
                    if (children[k] is PItem)
                    {
                        PItem tmpDish = children[k] as PItem;
                        if (tmpDish != null && tmpDish.entity != null)
                        {
                            // A line is marked for removal when this one reaches zero or when
                            // another already holds zero or less. The element right after such a
                            // line is taken too if it is not a PItem, which covers an ItemMenu
                            // inserted after a line by UserControl_MouseDown.
                            if (tmpDish == this && count <= 0)
                            {
                                removeChildren.Add(tmpDish);
                                if (k + 1 < children.Count && !(children[k + 1] is PItem))
                                    removeChildren.Add(children[k + 1]);
                            }
                            else if (tmpDish.entity.orderProduct.product_num <= 0)
                            {
                                removeChildren.Add(tmpDish);
                                if (k + 1 < children.Count && !(children[k + 1] is PItem))
                                    removeChildren.Add(children[k + 1]);
                            }
                        }
                        if (tmpDish == this)
                        {
                            AllCount += count;//自身累加当前数量
                            for (int i = 0; i < children.Count; i++)
                            {
                                // Only combo lines (sv_product_type 2) whose combination_new text
                                // is non-empty and not "[]" are parsed. Each component whose
                                // product_list_id equals this product's id adds the combo quantity
                                // times the component quantity, so 2 combos holding 3 each add 6.
                                if (children[i] is PItem && children[i] != this && ((sv_product)(children[i] as PItem).entity.orderProduct).sv_product_type == 2 && (children[i] as PItem).entity.orderProduct.combination_new != null && !string.IsNullOrEmpty((children[i] as PItem).entity.orderProduct.combination_new.ToString()) && (children[i] as PItem).entity.orderProduct.combination_new.ToString() != "[]")
                                {
                                    List<sv_combination_barcode> combination_new = JsonConvert.DeserializeObject<List<sv_combination_barcode>>((children[i] as PItem).entity.orderProduct.combination_new.ToString());
                                    if (combination_new != null && combination_new.Count > 0)
                                    {
                                        foreach (sv_combination_barcode item in combination_new)
                                        {
                                            if (item.product_list_id == tmpDish.entity.orderProduct.product_id)
                                                AllCount += (children[i] as PItem).entity.orderProduct.product_num * item.product_number;
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            AllCount += tmpDish.entity.orderProduct.product_num;
                        }
                    }
                }
            }

            //预览中购物车
            double shopCarCount = count;
            // Sums this product's quantity across the whole cart list, starting from the new
            // count. With this line set to 2 and another line of the same product holding 3, the
            // total is 5. This reads PublicResources.CounterMain, which therefore has to be set.
            foreach (var obj in PublicResources.CounterMain.carlist.GetChildren())
            {
                PItem tempItem = obj as PItem;
                if (tempItem == null)
                    continue;
                PItem nextItem = tempItem as PItem;
                if (nextItem == this)
                    continue;
                Selvania.Model.order_product temp = nextItem.entity.orderProduct;
                if (temp.product_id != this.entity.orderProduct.product_id)
                    continue;
                shopCarCount += temp.product_num;
            }

            double requestShopCarCount = shopCarCount;

            //溯源
            bool can = UpdateNum(entity.orderProduct.product_id, requestShopCarCount, type);//计算实际可选数
            // Returning here leaves the quantity, the totals and the panel children as they were.
            if (!can)
                return;
            #endregion
            //移除
            if (children != null)
            {
                // Removal waits until the check passes and runs in reverse order of collection.
                // Waiting also keeps the indexes used during the scan valid.
                for (int i = removeChildren.Count - 1; i >= 0; i--)
                {
                    children.Remove(removeChildren[i]);
                }
            }
            #region 判断是否全部
            // product_num still holds the old quantity at this point. product_total loses its
            // per-unit share times the drop: 30 over 3 units going to 2 gives 30 - 10 * 1 = 20.
            // The other money fields each lose one per-unit share, whatever the size of the drop.
            // An old quantity of zero clears all six totals instead of dividing.
            if (type == "-")
            {
                if (Convert.ToDecimal(entity.orderProduct.product_num) == 0)
                {
                    entity.orderProduct.product_total = 0;
                    entity.orderProduct.sv_taste_total_money = 0;
                    entity.orderProduct.ProductPackTotalMoney = 0;
                    entity.orderProduct.ProductTasteTotalMoney = 0;
                    entity.orderProduct.ProductChargingTotalMoney = 0;
                    entity.orderProduct.ProductSpecTotalMoney = 0;
                }
                else
                {
                    entity.orderProduct.product_total -= (entity.orderProduct.product_total / Convert.ToDecimal(entity.orderProduct.product_num)) * (Convert.ToDecimal(entity.orderProduct.product_num) - Convert.ToDecimal(count));
                    entity.orderProduct.sv_taste_total_money -= entity.orderProduct.sv_taste_total_money / Convert.ToDecimal(entity.orderProduct.product_num);
                    entity.orderProduct.ProductPackTotalMoney -= entity.orderProduct.ProductPackTotalMoney / Convert.ToDecimal(entity.orderProduct.product_num);
                    entity.orderProduct.ProductTasteTotalMoney -= entity.orderProduct.ProductTasteTotalMoney / Convert.ToDecimal(entity.orderProduct.product_num);
                    entity.orderProduct.ProductChargingTotalMoney -= entity.orderProduct.ProductChargingTotalMoney / Convert.ToDecimal(entity.orderProduct.product_num);
                    entity.orderProduct.ProductSpecTotalMoney -= entity.orderProduct.ProductSpecTotalMoney / Convert.ToDecimal(entity.orderProduct.product_num);

                }
            }
            else if (type == "+")
            {
                // Each total grows by its per-unit share times the increase: 20 over 2 units going
                // to 3 gives 20 + 10 * 1 = 30. It divides by the old product_num, so this path
                // needs that to be non-zero, because decimal division by zero throws.
                entity.orderProduct.product_total += (entity.orderProduct.product_total / Convert.ToDecimal(entity.orderProduct.product_num)) * (Convert.ToDecimal(count) - Convert.ToDecimal(entity.orderProduct.product_num));
                entity.orderProduct.sv_taste_total_money += entity.orderProduct.sv_taste_total_money / Convert.ToDecimal(entity.orderProduct.product_num) * (Convert.ToDecimal(count) - Convert.ToDecimal(entity.orderProduct.product_num));
                entity.orderProduct.ProductPackTotalMoney += entity.orderProduct.ProductPackTotalMoney / Convert.ToDecimal(entity.orderProduct.product_num) * (Convert.ToDecimal(count) - Convert.ToDecimal(entity.orderProduct.product_num));
                entity.orderProduct.ProductTasteTotalMoney += entity.orderProduct.ProductTasteTotalMoney / Convert.ToDecimal(entity.orderProduct.product_num) * (Convert.ToDecimal(count) - Convert.ToDecimal(entity.orderProduct.product_num));
                entity.orderProduct.ProductChargingTotalMoney += entity.orderProduct.ProductChargingTotalMoney / Convert.ToDecimal(entity.orderProduct.product_num) * (Convert.ToDecimal(count) - Convert.ToDecimal(entity.orderProduct.product_num));
                entity.orderProduct.ProductSpecTotalMoney += entity.orderProduct.ProductSpecTotalMoney / Convert.ToDecimal(entity.orderProduct.product_num) * (Convert.ToDecimal(count) - Convert.ToDecimal(entity.orderProduct.product_num));
            }
            #endregion
            //set
            entity.orderProduct.product_num = count;
            // The format shows up to three decimals without trailing zeros, so 2 reads "2" and 1.5
            // reads "1.5".
            this.countText.Content = count.ToString("0.###");
            // A gift line hides its price and shows the gift badge.
            if (entity.orderProduct.sv_product_is_give)
            {
                totalPriceText.Visibility = Visibility.Hidden;
                imageGive.Visibility = Visibility.Visible;
            }
            else
            {
                imageGive.Visibility = Visibility.Hidden;
                totalPriceText.Visibility = Visibility.Visible;
                // A refunded line shows the unit price times the quantity plus the taste total.
                // Any other line shows product_total rounded to two places.
                totalPriceText.Content = "¥" + (entity.orderProduct.sv_return_status == Selvania.Model.EnumCashierReturn.refunded ? entity.orderProduct.product_price * Convert.ToDecimal(entity.orderProduct.product_num) + entity.orderProduct.sv_taste_total_money : Math.Round(entity.orderProduct.product_total, 2));
            }
            if (entity.orderProduct.sv_return_status != Selvania.Model.EnumCashierReturn.non)
            {
                ReturnDishes.Visibility = Visibility.Visible;
            }
            else
            {
                ReturnDishes.Visibility = Visibility.Hidden;
            }
            // The discount is stored as a fraction and shown in tenths, so 0.85 reads 8.5折. Both 0
            // and 1 hide the label.
            if (entity.orderProduct.product_discount == 1 || entity.orderProduct.product_discount == 0)
                lbDiscount.Visibility = Visibility.Hidden;
            else
            {
                lbDiscount.Visibility = Visibility.Visible;
                lbDiscount.Content = (entity.orderProduct.product_discount * 10).ToString("0.##") + "折";
            }
            if (entity.orderProduct.sv_is_cross_food)
            {
                this.crossFood.Visibility = Visibility.Visible;
            }
            else this.crossFood.Visibility = Visibility.Hidden;

            // sv_is_rouse values 1 and 2 each light a separate badge; any other value hides both.
            if (entity.orderProduct.sv_is_rouse == 1)
            {
                is_rouse.Visibility = Visibility.Visible;
            }
            else
                is_rouse.Visibility = Visibility.Hidden;

            if (entity.orderProduct.sv_is_rouse == 2)
            {
                is_rouse_yi.Visibility = Visibility.Visible;
            }
            else is_rouse_yi.Visibility = Visibility.Hidden;

            // Subscribers get a copy of the panel's children, taken after the removals, as the
            // sender. Later changes to the panel do not alter that array. CalulateMinqing runs
            // afterwards whether or not there is a parent.
            if (this.Parent != null && this.CountChange != null)
            {
                UIElement[] objs = new UIElement[((this.Parent as System.Windows.Controls.Panel).Children).Count];
                ((this.Parent as System.Windows.Controls.Panel).Children).CopyTo(objs, 0);
                this.CountChange(objs, null);
            }
            PublicResources.CalulateMinqing();
        }

        /// <summary>
        /// Only "+" is checked; any other type passes. The check calls
        /// PublicResources.CanAddProduct with the product id and this control's count field, not
        /// allCount. On refusal it shows the returned message for 1000, and it returns the success
        /// flag.
        /// </summary>
        private bool UpdateNum(int product_id, double allCount, string type)
        {
            if (type != "+") return true;
            var re = PublicResources.CanAddProduct(product_id, count);
            if (!re.IsSucc)
                TextPrompt.Show(re.Msg, 1000);
            return re.IsSucc;
        }

        private void UserControl_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            // Hover paints the same grey that setChoose uses.
            this.Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(238, 238, 238)); //再设置背景颜色
        }
        private void UserControl_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            // Only an unselected line goes back to white on leave, so the selection highlight
            // stays.
            if (!IsSelect)
            {
                this.Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(255, 255, 255));
            }
        }
        public event EventHandler Select;
        /// <summary>
        /// 当前选择
        /// </summary>
        public void setChoose()
        {
            // The selected background is the same grey as hover.
            isSelect = true;
            this.Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(238, 238, 238)); //再设置背景颜色
        }

        public void setUnChoose()
        {
            // Clears the flag and restores the white background used by Redraw.
            isSelect = false;
            this.Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(255, 255, 255));
        }

        /// <summary>
        /// The increment is allowed when there is no permission object. An empty object refuses.
        /// Otherwise a refusal needs FrontManage.isActivate to be true and the key for the mode to
        /// be false: key_num_catering in catering mode and num_jia otherwise. A refusal shows an
        /// empty prompt and adds nothing.
        /// </summary>
        private void image2_MouseDown(object sender, RoutedEventArgs e)
        {
            if (Global.Setting.Salesclerk.Permission != null)
            {
                var obj = Global.Setting.Salesclerk.Permission;
                //会员收台菜单权限特殊处理
                bool flag = true;
                if (!obj.HasValues)
                {
                    flag = false;
                }
                else if (Global.Setting.IsCatering)
                {
                    if (obj.GetValue<bool>("FrontManage.isActivate") && !obj.GetValue<bool>("FrontManage.key_num_catering"))
                        flag = false;
                }
                else
                {
                    if (obj.GetValue<bool>("FrontManage.isActivate") && !obj.GetValue<bool>("FrontManage.num_jia"))
                        flag = false;
                }
                if (!flag)
                {
                    TextPrompt.Show("", 1000);
                    return;
                }
            }

            this.Add(1);
        }

        public void Add(double product_num)
        {
            // The delta is added to the stored quantity and passed through SetCount with "+", so
            // the stock check and rescaling apply. The second window, when present, is refreshed
            // afterwards even if SetCount refused.
            SetCount(entity.orderProduct.product_num + product_num, "+");
            if (PublicResources.Windows2 != null)
            {
                PublicResources.Windows2.shuaxing(PublicResources.CounterMain);
            }
        }

        /// <summary>
        /// Uses the same permission rules as the increment, except that outside catering mode the
        /// key is num_jian.
        /// </summary>
        private void image2_Copy_MouseDown(object sender, RoutedEventArgs e)
        {
            if (Global.Setting.Salesclerk.Permission != null)
            {
                var obj = Global.Setting.Salesclerk.Permission;
                //会员收台菜单权限特殊处理
                bool flag = true;
                if (!obj.HasValues)
                {
                    flag = false;
                }
                else if (Global.Setting.IsCatering)
                {
                    if (obj.GetValue<bool>("FrontManage.isActivate") && !obj.GetValue<bool>("FrontManage.key_num_catering"))
                        flag = false;
                }
                else
                {
                    if (obj.GetValue<bool>("FrontManage.isActivate") && !obj.GetValue<bool>("FrontManage.num_jian"))
                        flag = false;
                }
                if (!flag)
                {
                    TextPrompt.Show("", 1000);
                    return;
                }
            }
            this.Sub();
        }

        public void Sub()
        {
            // Clamped at 0, so a line at 0.5 drops to 0 rather than -0.5. Reaching 0 makes
            // SetCount select a neighbour and remove this line.
            SetCount(Math.Max(0, entity.orderProduct.product_num - 1), "-");
            if (PublicResources.Windows2 != null)
            {
                PublicResources.Windows2.shuaxing(PublicResources.CounterMain);
            }
        }

        public System.Windows.UIElement GetElement()
        {
            // The list interface is given the control itself as its element.
            return this;
        }

        public void AddCashierTasteInfoQueryModel()
        {
            int discontMax = 10;
            // The labels are rebuilt from scratch on every call.
            translation.Children.Clear();
            if (entity != null)
            {
                //最低折扣
                if (entity.orderProduct != null)
                {
                    // Only the first positive value among minimum discount, member price and
                    // minimum unit price is shown. The minimum discount is multiplied by
                    // discontMax and shown with a percent sign. The packing price label does not
                    // depend on that chain.
                    if (entity.orderProduct.sv_p_mindiscount > 0)
                        AddLable("最低折扣：" + entity.orderProduct.sv_p_mindiscount * discontMax + "%", System.Windows.Media.Color.FromRgb(180, 137, 137));
                    else if (entity.orderProduct.sv_p_memberprice > 0)
                        AddLable("会员价：¥" + entity.orderProduct.sv_p_memberprice, System.Windows.Media.Color.FromRgb(180, 137, 137));
                    else if (entity.orderProduct.sv_p_minunitprice > 0)
                        AddLable("最低价格：¥" + entity.orderProduct.sv_p_minunitprice, System.Windows.Media.Color.FromRgb(180, 137, 137));
                    //打包价
                    if (entity.orderProduct.sv_is_packing)
                        AddLable("打包价：¥" + entity.orderProduct.sv_packing_unitprice, System.Windows.Media.Color.FromRgb(180, 137, 137));
                }



                //做法
                System.Windows.Media.Color clor;
                // Each taste is coloured by its type: StyleTaste and FlavorTaste get their own
                // tones, and anything else gets the default. A positive price is appended in
                // brackets.
                if (entity.orderProduct.ProductTasteList != null && entity.orderProduct.ProductTasteList.Count > 0)
                {
                    foreach (Selvania.Model.OrderProductTasteModel sv_product_taste in entity.orderProduct.ProductTasteList)
                    {
                        clor = System.Windows.Media.Color.FromRgb(251, 100, 80);
                        if (sv_product_taste.sv_taste_data_type == (int)Selvania.Model.EnumOrderTasteType.StyleTaste)
                        {
                            clor = System.Windows.Media.Color.FromRgb(251, 200, 160);
                        }
                        else if (sv_product_taste.sv_taste_data_type == (int)Selvania.Model.EnumOrderTasteType.FlavorTaste)
                        {
                            clor = System.Windows.Media.Color.FromRgb(251, 150, 120);
                        }
                        AddLable(sv_product_taste.sv_taste_data_name + (sv_product_taste.sv_taste_price > 0 ? "(¥" + sv_product_taste.sv_taste_price + ")" : ""), clor);
                    }
                }
                //组合菜
                List<sv_combination_barcode> combination_new = new List<sv_combination_barcode>();

                // combination_new is parsed only when its text is non-empty and not "[]".
                // Otherwise the list stays empty and no combo labels are added.
                if (entity.orderProduct.combination_new != null && !string.IsNullOrEmpty(entity.orderProduct.combination_new.ToString()) && entity.orderProduct.combination_new.ToString() != "[]")
                {
                    combination_new = JsonConvert.DeserializeObject<List<sv_combination_barcode>>(entity.orderProduct.combination_new.ToString());
                }
                if (combination_new != null && combination_new.Count > 0)
                {
                    var labStr = String.Empty;
                    foreach (var item in combination_new)
                    {
                        // Each component gets one label with its add price. For a component with a
                        // positive product_id and tastes, the tastes are listed in square
                        // brackets. A priced taste shows its price times this line's quantity
                        // followed by a semicolon, so a 2 taste on 3 units reads (¥6);. An
                        // unpriced taste adds only its name.
                        labStr = item.sv_p_name + (item.add_price > 0 ? "(¥" + item.add_price + ")" : "");
                        //组合菜口味
                        if (item != null && item.product_id > 0 && item.listTaste != null && item.listTaste.Count > 0)
                        {
                            labStr += "[";
                            foreach (var temp in item.listTaste)
                            {
                                labStr += temp.Name + (temp.Price > 0 ? "(¥" + temp.Price * Convert.ToDecimal(entity.orderProduct.product_num) + ");" : "");
                            }
                            labStr += "]";
                        }
                        AddLable(labStr, System.Windows.Media.Color.FromRgb(251, 150, 120));
                    }
                }
            }
        }

        private void productNameText_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Records the press time for the short-press test on release.
            down = PublicResources.TimeStamp();
        }

        private void Specification_FromOK(object sender, EventArgs e)
        {
            // Clears the labels before Redraw, which rebuilds them, then removes the dialog,
            // passed in as sender, from the main grid.
            translation.Children.Clear();
            Redraw();
            PublicResources.MainGrid.Children.Remove((UIElement)sender);
        }

        private void Specification_FromClose(object sender, EventArgs e)
        {
            // Closing only removes the dialog, passed in as sender; the line is not redrawn.
            PublicResources.MainGrid.Children.Remove((UIElement)sender);
        }

        private void productNameText_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // A release within 150 TimeStamp units of a recorded press counts as a short press.
            // down is never reset, so a later release without a new press is measured against the
            // old time.
            if ((PublicResources.TimeStamp() - down) < 150 && down != 0)
            {//短按改变价格数量口味
                // In catering mode DishesInfo2 opens only for a line whose add control is visible
                // and that has a product id. Other modes always open ChangePrice.
                if (Global.Setting.IsCatering)
                {
                    if (image2.Visibility == Visibility.Visible)
                    {//商品
                        if (entity.orderProduct.product_id != 0)
                        {
                            Specification = new DishesInfo2(entity);
                            Specification.FromClose += Specification_FromClose;
                            Specification.FromOK += Specification_FromOK;
                            PublicResources.MainGrid.Children.Add(Specification);
                        }
                    }
                }
                else
                    PublicResources.MainGrid.Children.Add(new ChangePrice(this, 1));
            }
        }

        public delegate void ShowHome();

        private void Menu_showHome()
        {
            // Passes ItemMenu's showHome on to this control's own subscribers.
            if (this.showHome != null)
                this.showHome();
        }

        public event ShowHome showHome;

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Loading redraws, so values set before the control entered the tree are shown.
            Redraw();
        }

        //重新绘制UI
        public void Redraw()
        {
            // Resetting to white clears the selected look without changing isSelect.
            this.Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(255, 255, 255));
            //绘制菜品名称
            if (entity != null)
            {
                productNameText.Content = entity.orderProduct.product_name;
                // A line with a positive sv_without_product_id hides both quantity controls.
                // UserControl_MouseDown opens ItemMenu only for a line whose add control is
                // hidden.
                if (entity.orderProduct.sv_without_product_id > 0)
                {
                    image2_Copy.Visibility = Visibility.Hidden;
                    image2.Visibility = Visibility.Hidden;
                }
                else
                {
                    image2_Copy.Visibility = Visibility.Visible;
                    image2.Visibility = Visibility.Visible;
                }
                // The weight and combo badges are only ever made visible here, from either info or
                // orderProduct.
                if (entity.info != null)
                {
                    if (entity.info.sv_pricing_method == EnumPricingMethod.Weigh)
                    {
                        weight.Visibility = Visibility.Visible;
                    }
                    if (entity.info.sv_product_type == 2)
                    {
                        combo.Visibility = Visibility.Visible;
                    }
                }
                if (entity.orderProduct != null)
                {
                    if (entity.orderProduct.sv_pricing_method == EnumPricingMethod.Weigh)
                    {
                        weight.Visibility = Visibility.Visible;
                    }
                    if (entity.orderProduct.sv_product_type == 2)
                    {
                        combo.Visibility = Visibility.Visible;
                    }
                }
                // countText first shows the count field, then SetCount overwrites it with
                // product_num. The empty type skips the stock check and the money rescaling. A
                // product_num of 0 here also makes SetCount select a neighbour and remove this
                // line.
                countText.Content = count.ToString("0.###");
                SetCount(entity.orderProduct.product_num, "");
            }
            //绘制菜品信息
            AddCashierTasteInfoQueryModel();
        }

        private void title(object sender, RoutedEventArgs e)
        {
            PublicResources.SetStyle(sender, 2, 3, 2);
        }

        /// <summary>
        /// Deselects every line in panel and removes every other element in it. Then, for a line
        /// that has a product id and a hidden add control, a new ItemMenu is inserted directly
        /// after it.
        /// </summary>
        private void UserControl_MouseDown(object sender, MouseButtonEventArgs e)
        {
            List<UIElement> removeUI = new List<UIElement>();
            foreach (UIElement item in panel.Children)
            {
                if (item is PItem)
                {
                    (item as PItem).setUnChoose();
                }
                else
                {
                    // The other elements are collected first so that panel.Children does not
                    // change during the foreach.
                    removeUI.Add(item);
                }
            }
            foreach (UIElement item in removeUI)
            {
                PublicResources.remove((FrameworkElement)item);
            }
            for (int i = 0; i < panel.Children.Count; i++)
            {
                if (panel.Children[i] == this && entity.orderProduct.product_id != 0)
                {
                    if (image2.Visibility != Visibility.Visible)//菜品操作
                    {
                        menu = new ItemMenu(this);
                        menu.showHome += Menu_showHome;

                        // i is moved past this line before the insert and the loop then breaks, so
                        // the menu lands right after the line.
                        panel.Children.Insert(i= i + 1, menu);
                        isshowmenue = true;
                    }
                    break;
                }
            }
            // The clicked line is selected last, after all its siblings have been deselected.
            setChoose();
        }

    }
}
