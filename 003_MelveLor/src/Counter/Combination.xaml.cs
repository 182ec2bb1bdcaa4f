/*
 * Lets the cashier pick the member items of a combination dish and each item's tastes, then writes
 * the result back into the dish's order line. Setting EnEntity runs Rearrange, which reads the
 * group list and the item list from JSON on the product info. It fills gridView with a heading per
 * group and a ChooseLable per item. Toggling an item runs Lable_ChooseItem, which enforces the
 * group's limits, remembers the item in chooseLb and loads its taste, charge and spec options on a
 * worker thread. Toggling one of those options runs Lable_ChooseItem1, which updates that item's
 * tastePrice and listTaste. CalculateAddPrice keeps addPrice as the sum of all chosen surcharges,
 * and btnOK_Click validates the groups, copies prices and the chosen items into
 * enEntity.orderProduct and raises FromOK.
 */
using Selvania.BLL;
using Selvania.Common;
using Selvania.IBLL;
using Selvania.Model;
using Selvania.Model.Map;
using MelveLor.Counter.Table;
using MelveLor.Counter.Table;
using MelveLor.View.Controls;
using MelveLor.Xml;
using Model;
using Model.Product;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;

namespace MelveLor.Counter
{
    /// <summary>
    /// Interaction logic for Combination.xaml
    /// </summary>
    public partial class Combination : UserControl
    {
        /// <summary>
        /// Backing field for EnEntity; the dish being configured, whose info supplies the JSON and
        /// whose orderProduct receives the result.
        /// </summary>
        private DishesItemEntity enEntity;
        private ICateringTasteBLL _iCateringTasteBLL = new CateringTasteBLL();


        /// <summary>
        /// Groups parsed from info.sv_groupjson by Rearrange; used for headings, for the per-group
        /// limits when an item is toggled and for the check on OK.
        /// </summary>
        public List<sv_product_group> listProductGroup = null;

        /// <summary>
        /// Every candidate item parsed from info.combination_new; each one carries a groupingid
        /// that ties it to a group in listProductGroup.
        /// </summary>
        public List<sv_combination_barcode> listCombination = null;

        /// <summary>
        /// Rebuilt by btnOK_Click from the chosen labels and serialized into
        /// orderProduct.combination_new.
        /// </summary>
        public List<sv_combination_barcode> selectListCombination = new List<sv_combination_barcode>();


        /// <summary>
        /// Raised by btnOK_Click after orderProduct has been filled in and before the control
        /// removes itself.
        /// </summary>
        public event EventHandler FromOK;

        public Combination(DishesItemEntity _enEntity)
        {
            InitializeComponent();
            // Going through the property rather than the field makes construction run Rearrange,
            // so the control is populated as soon as it exists.
            this.EnEntity = _enEntity;
           

        }
       
        public DishesItemEntity EnEntity
        {
            get { return enEntity; }
            set
            {
                this.enEntity = value;
                // Every assignment rebuilds the labels and resets addPrice to the required items'
                // surcharges.
                this.Rearrange();
            }
        }
        public void Rearrange()
        {
            // Only required items add to the total here; CalculateAddPrice later replaces this sum
            // when selections change.
            this.addPrice = 0;
            // An existing order line takes precedence for the title and base price; otherwise the
            // catalogue info is shown.
            if (enEntity.orderProduct != null)
            {
                lblTitel.Text = enEntity.orderProduct.product_name;
                lblPrice.Text = "¥" + enEntity.orderProduct.product_price.ToString();
            }
            else
            {
                lblTitel.Text = enEntity.info.sv_p_name;
                lblPrice.Text = "¥" + enEntity.info.sv_p_unitprice.ToString();
            }
            // With no group JSON, or only an empty object, nothing is listed and the total stays
            // at ¥0.
            if (!String.IsNullOrEmpty(enEntity.info.sv_groupjson) && enEntity.info.sv_groupjson != "{}")
            {
                listProductGroup = JsonConvert.DeserializeObject<List<sv_product_group>>(enEntity.info.sv_groupjson);
                if (!string.IsNullOrEmpty(enEntity.info.combination_new))
                {
                    listCombination = JsonConvert.DeserializeObject<List<sv_combination_barcode>>(enEntity.info.combination_new);
                }
               

                if (listProductGroup != null && listProductGroup.Count > 0)
                {
                    // Groups are laid out from highest sort value to lowest.
                    foreach (var item in listProductGroup.OrderByDescending(o => o.sort))
                    {
                        Label lb = new Label();
                        lb.Content = item.name;
                        // Type 0 headings get a required-group suffix; type 1 headings show the
                        // group's count and maxSelect.
                        if (item.type == 0)
                        {
                            lb.Content = lb.Content + "（必选）";
                        }
                        else if (item.type == 1)
                        {
                            lb.Content += "(" + item.count + "选" + item.maxSelect + ")";
                        }
                        lb.FontSize = 18;
                        lb.Width = 1000;
                        gridView.Add(lb);
                        // A 1-pixel-high, full-width white strip placed under each heading as a
                        // divider.
                        Grid grid = new Grid();
                        grid.Width = 1000;
                        grid.Height = 1;
                        grid.Background = PublicResources.FromRgbStr(new SolidColorBrush(), "FFFFFFFF");
                        gridView.Add(grid);

                        if (listCombination != null && listCombination.Count > 0)
                        {
                            // The full item list is scanned once per group; an item whose
                            // groupingid matches no group never appears.
                            foreach (var obj in listCombination)
                            {
                                if (obj.groupingid == item.id)
                                {
                                    ChooseLable lable = null;
                                    // The surcharge appears in the label only when positive, e.g.
                                    // add_price 3 adds "(¥3)" after name*number.
                                    if (obj.add_price > 0)
                                    {
                                        lable = new ChooseLable(obj.sv_p_name + "*" + obj.product_number + "(¥" + obj.add_price + ")", 0);
                                    }
                                    else
                                    {
                                        lable = new ChooseLable(obj.sv_p_name + "*" + obj.product_number, 0);
                                    }
                                    lable.Model = obj;
                                    lable.ChooseItem += Lable_ChooseItem;
                                    // Required items start chosen and their add_price is counted
                                    // at once, so a group with required items of ¥2 and ¥0 starts
                                    // the total at ¥2.
                                    if (obj.is_required)
                                    {
                                        lable.IsChoose = true;
                                        addPrice += obj.add_price;
                                    }
                                    lable.MinWidth = 200;
                                    lable.MinHeight = 40;
                                    lable.MaxWidth = 660;
                                    gridView.Add(lable);
                                }
                            }
                        }
                    }
                }
            }
            this.lblAddPrice.Text = "¥" + addPrice;


            // The taste overlay is shown again because no item is active right after a rebuild.
            tasteGrid.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// The combination label toggled most recently; Lable_ChooseItem1 and selectPro_MouseDown
        /// apply taste changes to it.
        /// </summary>
        ChooseLable chooseLb = null;

        /// <summary>
        /// Total of add_price plus tastePrice over chosen items; btnOK_Click adds it to the base
        /// unit price.
        /// </summary>
        public decimal addPrice = 0;
        private void Lable_ChooseItem(object sender, EventArgs e)
        {
            // Handles every item label toggle; by the time this runs, the label's IsChoose already
            // holds the new state.
            chooseLb = sender as ChooseLable;

            var model = (sv_combination_barcode)chooseLb.Model;

            // The item's group is found by id; if none matches, pg stays null, the limit checks
            // are skipped and the toggle stands.
            List<sv_product_group> list = listProductGroup.Where(o => o.id == model.groupingid).ToList();

            sv_product_group pg = null;

            if (list != null && list.Count > 0)
            {
                pg = list[0];
            }
            

            if (pg != null)
            {
                // Items in type 0 groups and required items cannot be turned off: the label is
                // forced back on and a prompt is shown, then execution continues as if the item
                // had just been chosen.
                if (pg.type == 0 || model.is_required)
                {
                    chooseLb.IsChoose = true;
                    PublicResources.MainGrid.Children.Add(new MelveLor.View.Controls.TextPrompt("该菜品为必选！！", 1000));
                }
                else
                {

                    int count = 0;
                    // Only labels that share chooseLb's parent panel are counted, and only chosen
                    // ones in the same group.
                    foreach (var item in (chooseLb.Parent as Panel).Children)
                    {
                        if (item is ChooseLable)
                        {
                            ChooseLable lb = (ChooseLable)item;
                            if (lb.IsChoose && ((sv_combination_barcode)lb.Model).groupingid == model.groupingid)
                            {

                                // With maxSelect 1 the group acts like radio buttons: choosing B
                                // while A is chosen turns A off, unless A is required, and only B
                                // and any required items are counted.
                                if (pg.maxSelect == 1)
                                {
                                    if (lb != chooseLb && !((sv_combination_barcode)lb.Model).is_required)
                                    {
                                        lb.IsChoose = false;
                                    }
                                    else
                                    {
                                        count++;
                                    }
                                }
                                else
                                {
                                    // For larger limits every chosen label counts; with maxSelect
                                    // 2 and A and B chosen, choosing C gives count 3, so C is
                                    // turned back off.
                                    count++;
                                }
                                
                            }

                        }
                    }
                    if (count > pg.maxSelect)
                    {
                        chooseLb.IsChoose = false;
                        PublicResources.MainGrid.Children.Add(new MelveLor.View.Controls.TextPrompt("分组【" + pg.name + "】最多可选【" + pg.maxSelect + "】，请先取消组里面的一项，再选择", 1000));
                        return;
                    }
                }
            }

            // Turning an item off clears the selected name, covers the taste area again and
            // recomputes the total.
            if (!chooseLb.IsChoose)
            {
                selectPro.Text = "";
                this.tasteGrid.Visibility = Visibility.Visible;
                CalculateAddPrice();
            }
            else
            {
                this.selectPro.Text = model.sv_p_name;
                // The taste lookup runs on a separate thread, and the labels are built inside
                // DispatcherHelper.Invoke because WPF controls may only be touched on their UI
                // thread.
                ThreadHelper.CreateThread(() =>
                {
                    // A null category id is passed as 0.
                    var taste = _iCateringTasteBLL.GetCashierTasteInfoQueryByProductId(model.product_list_id, model.productcategory_id == null ? 0 : Convert.ToInt32(model.productcategory_id));

                    DispatcherHelper.Invoke(() =>
                    {
                        // The taste area is uncovered only when the item has at least one taste,
                        // charge or spec option; otherwise only the total is recomputed.
                        if (taste != null && ((taste.TasteList != null && taste.TasteList.Count() > 0) || (taste.ChargingList != null && taste.ChargingList.Count() > 0) || (taste.SpecList != null && taste.SpecList.Count() > 0)))
                        {
                            this.tasteGrid.Visibility = Visibility.Hidden;

                            TasteList.RemoveAll();
                            ChargingList.RemoveAll();
                            SpecList.RemoveAll();
                            // The tab strip width starts at 0 and grows by 80 for each tab shown,
                            // so two non-empty lists give a width of 160.
                            selectTastePanel.Width = 0;

                            bool isCol = false;

                            if (taste != null)
                            {
                                if (taste.TasteList != null && taste.TasteList.Count() > 0)
                                {
                                    colTaste.Visibility = Visibility.Visible;

                                    foreach (var item in taste.TasteList)
                                    {
                                        ChooseLable lz = null;

                                        if (item.Price > 0)
                                        {
                                            lz = new ChooseLable(item.Name + "(¥" + item.Price + ")", 0);
                                        }
                                        else
                                        {
                                            lz = new ChooseLable(item.Name, 0);
                                        }
                                        // Each option is tagged with its kind (0 taste, 1 charge,
                                        // 2 spec); Lable_ChooseItem1 relies on kind 2 to keep a
                                        // single spec per item.
                                        item.sv_taste_data_type = 0;
                                        lz.Model = item;

                                        // Options whose Id is already in the item's listTaste
                                        // start chosen, so reopening an item restores its earlier
                                        // picks.
                                        if (model.listTaste != null)
                                        {
                                            if (model.listTaste.Where(o => o.Id == item.Id).Count() > 0)
                                            {
                                                lz.IsChoose = true;
                                            }
                                        }
                                        // The handler is subscribed only after the restored
                                        // IsChoose is set, so the restore itself does not go
                                        // through Lable_ChooseItem1's price bookkeeping.
                                        lz.ChooseItem += Lable_ChooseItem1;

                                        TasteList.Add(lz);




                                    }

                                    // Only the first non-empty list among taste, charge and spec
                                    // opens as the active tab; isCol is set on every pass because
                                    // the assignment sits outside the if.
                                    if (!isCol) colTaste_Click(null, null); isCol = true;

                                    selectTastePanel.Width += 80;
                                }
                                else
                                {
                                    colTaste.Visibility = Visibility.Collapsed;
                                    this.TasteList.Visibility = Visibility.Hidden;
                                }

                                if (taste.ChargingList != null && taste.ChargingList.Count() > 0)
                                {
                                    colCharging.Visibility = Visibility.Visible;

                                    foreach (var item in taste.ChargingList)
                                    {
                                        ChooseLable lz = null;
                                        if (item.Price > 0)
                                        {
                                            lz = new ChooseLable(item.Name + "(¥" + item.Price + ")", 1);
                                        }
                                        else
                                        {
                                            lz = new ChooseLable(item.Name, 1);
                                        }
                                        item.sv_taste_data_type = 1;
                                        lz.Model = item;

                                        if (model.listTaste != null)
                                        {
                                            if (model.listTaste.Where(o => o.Id == item.Id).Count() > 0)
                                            {
                                                lz.IsChoose = true;
                                            }
                                        }
                                        lz.ChooseItem += Lable_ChooseItem1;
                                        ChargingList.Add(lz);
                                    }
                                    if (!isCol) colCharging_Click(null, null); isCol = true;

                                    selectTastePanel.Width += 80;
                                }
                                else
                                {
                                    colCharging.Visibility = Visibility.Collapsed;
                                    this.ChargingList.Visibility = Visibility.Hidden;
                                }
                                if (taste.SpecList != null && taste.SpecList.Count() > 0)
                                {
                                    colSpec.Visibility = Visibility.Visible;

                                    foreach (var item in taste.SpecList)
                                    {
                                        ChooseLable lz = null;
                                        if (item.Price > 0)
                                        {
                                            lz = new ChooseLable(item.Name + "(¥" + item.Price + ")", 2);
                                        }
                                        else
                                        {
                                            lz = new ChooseLable(item.Name, 2);
                                        }
                                        item.sv_taste_data_type = 2;
                                        lz.Model = item;
                                        // Spec labels are flagged exclude, which pairs with the
                                        // single-spec replacement in Lable_ChooseItem1.
                                        lz.exclude = true;

                                        if (model.listTaste != null)
                                        {
                                            if (model.listTaste.Where(o => o.Id == item.Id).Count() > 0)
                                            {
                                                lz.IsChoose = true;
                                            }
                                        }
                                        lz.ChooseItem += Lable_ChooseItem1;

                                        this.SpecList.Add(lz);
                                    }

                                    if (!isCol) colSpec_Click(null, null); isCol = true;

                                    selectTastePanel.Width += 80;
                                }
                                else
                                {
                                    colSpec.Visibility = Visibility.Collapsed;
                                    this.SpecList.Visibility = Visibility.Hidden;
                                }
                            }

                        }
                        // The total is recomputed whether or not any options were found.
                        CalculateAddPrice();
                    }, DispatcherPriority.Normal);

                }, System.Threading.ThreadPriority.Normal);
            }


        }
        void Lable_ChooseItem1(object sender, EventArgs e)
        {
            // Option toggles are ignored until some combination item has been toggled, because
            // they always apply to chooseLb.
            if (sender is ChooseLable && chooseLb != null)
            {
                var product = (sv_combination_barcode)chooseLb.Model;
                var taste = (CashierTasteInfoModel)(sender as ChooseLable).Model;


                if ((sender as ChooseLable).IsChoose)
                {
                    // Option prices scale with the item's quantity: a ¥2 taste on an item with
                    // product_number 3 adds 6 to tastePrice.
                    product.tastePrice += taste.Price * product.product_number;
                    if (product.listTaste == null)
                    {
                        product.listTaste = new List<CashierTasteInfoModel>();
                    }
                    // Choosing a spec replaces any spec already held. With an old spec at ¥5, a
                    // new one at ¥8 and a quantity of 2, tastePrice gains 16, then loses 10, a net
                    // change of +6.
                    if (taste.sv_taste_data_type == 2)
                    {
                        var spec = product.listTaste.FirstOrDefault(o => o.sv_taste_data_type == 2);
                        if (spec != null)
                        {
                            product.tastePrice -= spec.Price * product.product_number;
                            int index = 0;
                            foreach (var item in product.listTaste)
                            {
                                if (item.Id == spec.Id)
                                {
                                    break;
                                }
                                index++;
                            }
                            product.listTaste.RemoveAt(index);

                        }
                    }

                    product.listTaste.Add(taste);
                }
                else
                {
                    // Turning an option off subtracts the same quantity-scaled price and removes
                    // the first entry with a matching Id.
                    product.tastePrice -= taste.Price * product.product_number;

                    int index = 0;
                    foreach (var item in product.listTaste)
                    {
                        if (item.Id == taste.Id)
                        {
                            break;
                        }
                        index++;
                    }
                    product.listTaste.RemoveAt(index);
                }
                // The item label is rebuilt from scratch, e.g. "Soup*2(¥3)" followed by a new line
                // with "Spicy(¥4)；", where 4 is the ¥2 taste price times the quantity of 2.
                string tasteStr = string.Empty;

                if (product.listTaste != null && product.listTaste.Count > 0)
                {
                    foreach (var item in product.listTaste)
                    {
                        tasteStr += (item.Name + (item.Price > 0 ? "(¥" + (item.Price * product.product_number) + ")" : "") + "；");
                    }
                }
                chooseLb.label.Text = product.sv_p_name + "*" + product.product_number + (product.add_price > 0 ? "(¥" + product.add_price + ")" : "") + (!string.IsNullOrEmpty(tasteStr) ? "\n" + tasteStr : "");


                CalculateAddPrice();

            }
        }
        /// <summary>
        /// Recomputes addPrice from the chosen labels in gridView rather than adjusting it, so each
        /// call gives the same result for the same selections. For example, chosen items with
        /// (add_price 3, tastePrice 6) and (0, 2) give ¥11.
        /// </summary>
        private void CalculateAddPrice()
        {
            this.addPrice = 0;

            foreach (var item in gridView.GetChildren())
            {
                if (item is ChooseLable)
                {
                    ChooseLable lb = (ChooseLable)item;
                    if (lb.IsChoose)
                    {
                        addPrice += (((sv_combination_barcode)lb.Model).add_price+ ((sv_combination_barcode)lb.Model).tastePrice);
                    }
                }
            }
            this.lblAddPrice.Text = "¥" + addPrice;
        }

        //上一组菜单
        private void Grid_MouseUp(object sender, MouseButtonEventArgs e)
        {
            (sender as Panel).Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb((byte)255, (byte)255, (byte)255));
            // The press handler darkened the button, so releasing it restores white before moving
            // gridView back one page.
            gridView.UpPage();
        }
        private void gridView_PageChange(object sender, EventArgs e)
        {
            // Shows the position as current/total, e.g. "2/3".
            this.label99.Text = gridView.NowPage + "/" + gridView.TotalPage;
        }

        //下一组菜单
        private void Grid_MouseUp_1(object sender, MouseButtonEventArgs e)
        {
            (sender as Panel).Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb((byte)255, (byte)255, (byte)255));
            // Same restore as the previous-page handler, then moves forward one page.
            gridView.NextPage();
        }

        public void btnOK_Click(object sender, RoutedEventArgs e)
        {
            // The list is cleared first, so pressing OK again after a failed check does not
            // duplicate entries.
            selectListCombination.Clear();
            foreach (var item in gridView.GetChildren())
            {
                if (item is ChooseLable)
                {
                    ChooseLable lb = (ChooseLable)item;
                    if (lb.IsChoose)
                    {
                        var combination = (sv_combination_barcode)lb.Model;


                        // If any chosen item fails CanAddProduct, OK stops here with nothing
                        // written.
                        if (!this.CheckNum(combination.product_list_id))
                        {
                            return;
                        }

                        this.selectListCombination.Add(combination);
                    }
                }
            }

            string errorStr = string.Empty;

            if (listProductGroup != null && listProductGroup.Count > 0)
            {
                foreach (var item in listProductGroup)
                {
                    // Only type 1 groups are checked on OK, and they must reach maxSelect items; a
                    // group with maxSelect 2 and one chosen item adds an error line.
                    if (item.type == 1)
                    {
                        var count = this.selectListCombination.Where(o => o.groupingid == item.id).Count();
                        if (count < item.maxSelect)
                        {
                            errorStr += "分组【" + item.name + "】必选【" + item.maxSelect + "】项，只选择了【" + count + "】项;\n";
                        }
                    }
                }
            }
            // All group errors are shown together in one prompt and the control stays open.
            if (!string.IsNullOrEmpty(errorStr))
            {
                PublicResources.MainGrid.Children.Add(new MelveLor.View.Controls.TextPrompt(errorStr, 1000));
            }
            else
            {
                // The combination dish itself must also pass CanAddProduct before the order line
                // is touched.
                if (!CheckNum(enEntity.info.product_id))
                {
                    return;
                }

                #region


                // A new order line is created when none exists; an existing one is overwritten
                // field by field.
                if (enEntity.orderProduct == null)
                    enEntity.orderProduct = new order_product();

                if (enEntity.orderProduct.ProductTasteList == null)
                    enEntity.orderProduct.ProductTasteList = new List<OrderProductTasteModel>();

                enEntity.orderProduct.product_id = enEntity.info.product_id;
                enEntity.orderProduct.product_name = enEntity.info.sv_p_name;
                // The line's total and unit price both include the surcharges: a base price of 30
                // and addPrice 11 give 41, while product_price keeps the base 30.
                enEntity.orderProduct.product_total = enEntity.orderProduct.product_unitprice =
                    enEntity.info.sv_p_unitprice + addPrice;
                enEntity.orderProduct.product_price = enEntity.info.sv_p_unitprice;
                enEntity.orderProduct.sv_product_tasteprice = addPrice;
                enEntity.orderProduct.sv_taste_total_money = addPrice;

                enEntity.orderProduct.sv_printer_ip = enEntity.info.sv_printer_ip;
                enEntity.orderProduct.sv_printer_port = enEntity.info.sv_printer_port;
                enEntity.orderProduct.sv_product_type = enEntity.info.sv_product_type;
                enEntity.orderProduct.productcategory_id = enEntity.info.productcategory_id;
                enEntity.orderProduct.sv_p_minunitprice = enEntity.info.sv_p_minunitprice;
                enEntity.orderProduct.sv_p_mindiscount = enEntity.info.sv_p_mindiscount;
                enEntity.orderProduct.sv_p_memberprice = enEntity.info.sv_p_memberprice;
                // The combination is always written as a quantity of one.
                enEntity.orderProduct.product_num = 1;
                // The chosen items are serialized with their own quantities, tastes and
                // tastePrice, so the choices travel with the order line.
                enEntity.orderProduct.combination_new = JsonConvert.SerializeObject(selectListCombination);

                // FromOK is raised with null event args.
                if (this.FromOK != null)
                    this.FromOK(this, null);

                if (PublicResources.Windows2 != null)
                {
                    // The other window, when one is open, is refreshed with CounterMain after the
                    // order line changes.
                    PublicResources.Windows2.shuaxing(PublicResources.CounterMain);
                }

                #endregion
                // The control removes itself only on success; every failure path above returns
                // while it is still shown.
                PublicResources.remove(this);
            }


        }
        /// <summary>
        /// Wraps PublicResources.CanAddProduct with 0 as its second argument and reduces the answer
        /// to its IsSucc flag.
        /// </summary>
        private bool CheckNum(int product_id)
        {
            var resp = PublicResources.CanAddProduct(product_id, 0);
            return resp.IsSucc;
        }
        /// <summary>
        /// 点击已选套餐菜品名称，打开口味选择
        /// </summary>
        private void selectPro_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // The taste picker opens only for an item that is currently chosen.
            if (chooseLb == null || !chooseLb.IsChoose)
                return;
            var model = (sv_combination_barcode)chooseLb.Model;
            // The label is captured now, so the picker edits this item even if chooseLb changes
            // before the lookup finishes.
            var lable = chooseLb;
            ThreadHelper.CreateThread(() =>
            {
                var taste = _iCateringTasteBLL.GetCashierTasteInfoQueryByProductId(model.product_list_id, model.productcategory_id == null ? 0 : Convert.ToInt32(model.productcategory_id));
                DispatcherHelper.Invoke(() =>
                {
                    SelectTaste selectTaste = new SelectTaste();
                    selectTaste.selectChooseLable = lable;
                    selectTaste.model = taste;
                    // When the picker confirms, the total is recomputed from the labels.
                    selectTaste.FromOK += (s, a) => CalculateAddPrice();
                    PublicResources.MainGrid.Children.Add(selectTaste);
                }, DispatcherPriority.Normal);
            }, System.Threading.ThreadPriority.Normal);
        }

        private void Grid_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Closes without writing anything to enEntity.orderProduct; taste picks exist only on
            // the item objects that Rearrange deserialized.
            PublicResources.remove(this);
        }
        /// <summary>
        /// Darkens the page button by 30 while it is pressed; the matching MouseUp handler resets
        /// it to white.
        /// </summary>
        private void Previous_Page_MouseDown(object sender, MouseButtonEventArgs e)
        {
            (sender as Panel).Background = new SolidColorBrush(PublicResources.GetDark(((sender as Panel).Background as SolidColorBrush).Color, 30));
        }
        private void Next_Page_MouseDown(object sender, MouseButtonEventArgs e)
        {
            (sender as Panel).Background = new SolidColorBrush(PublicResources.GetDark(((sender as Panel).Background as SolidColorBrush).Color, 30));
        }

        /// <summary>
        /// Each tab shows its own list, hides the other two and highlights itself with
        /// SetBackground.
        /// </summary>
        private void colTaste_Click(object sender, RoutedEventArgs e)
        {
            TasteList.Visibility = Visibility.Visible;
            ChargingList.Visibility = Visibility.Hidden;
            SpecList.Visibility = Visibility.Hidden;
            SetBackground(colTaste, selectTastePanel);
        }

        private void colCharging_Click(object sender, RoutedEventArgs e)
        {
            TasteList.Visibility = Visibility.Hidden;
            ChargingList.Visibility = Visibility.Visible;
            SpecList.Visibility = Visibility.Hidden;
            SetBackground(colCharging, selectTastePanel);
        }

        private void colSpec_Click(object sender, RoutedEventArgs e)
        {
            TasteList.Visibility = Visibility.Hidden;
            ChargingList.Visibility = Visibility.Hidden;
            SpecList.Visibility = Visibility.Visible;
            SetBackground(colSpec, selectTastePanel);
        }

        /// <summary>
        /// First resets every Z_Button in the panel to a white background with black text, then
        /// gives obj a green background with white text, so exactly one button in the panel stays
        /// highlighted.
        /// </summary>
        private void SetBackground(Z_Button obj, Panel parentPanel)
        {
            foreach (var item in parentPanel.Children)
            {
                if (item is Z_Button)
                {
                    Z_Button btn = item as Z_Button;
                    btn.Background = PublicResources.FromRgbStr(new SolidColorBrush(), "FFFFFF");
                    // Buttons whose content is a Label get the colour set on that label; otherwise
                    // it goes through LblForeground.
                    if ((btn.Content as Label) == null)
                    {
                        btn.LblForeground = PublicResources.FromRgbStr(new SolidColorBrush(), "000000");
                    }
                    else
                    {
                        (btn.Content as Label).Foreground = PublicResources.FromRgbStr(new SolidColorBrush(), "000000");
                    }
                }
            }
            obj.Background = PublicResources.FromRgbStr(new SolidColorBrush(), "31C17B");
            if ((obj.Content as Label) == null)
            {
                obj.LblForeground = PublicResources.FromRgbStr(new SolidColorBrush(), "FFFFFF");
            }
            else
            {
                (obj.Content as Label).Foreground = PublicResources.FromRgbStr(new SolidColorBrush(), "FFFFFF");
            }
        }
    }
}
