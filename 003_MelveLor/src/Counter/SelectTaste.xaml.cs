/*
 * Edits the cooking options, add-ons and specs of one dish line held in selectChooseLable. Its
 * Model must be an sv_combination_barcode, set before the control loads. On load it builds a
 * ChooseLable for each option in three groups and ticks those already in the dish's listTaste.
 * Ticking and unticking then change a working copy of that list and the running surcharge.
 * Confirming writes both back to the dish, rewrites the line's label and raises FromOK. Closing
 * drops the working copy and leaves the dish unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using MelveLor.View.Controls;
using Model.Product;

namespace MelveLor.Counter
{
    /// <summary>
    /// SelectTaste.xaml 的交互逻辑
    /// </summary>
    public partial class SelectTaste
    {
        public event EventHandler FromOK;
        /// <summary>
        /// Must be set before loading, because Loaded, the choice handler and confirm all cast its
        /// Model to sv_combination_barcode.
        /// </summary>
        public ChooseLable selectChooseLable { get; set; }
        /// <summary>
        /// Running surcharge: starts from the dish's own tastePrice when the control loads; each
        /// option's price multiplied by product_number, added on tick and subtracted on untick.
        /// </summary>
        public decimal tastePrice = 0m;
        public List<Selvania.Model.CashierTasteInfoModel> listTaste = new List<Selvania.Model.CashierTasteInfoModel>();

        /// <summary>
        /// Supplies the three option lists. When it is null, load leaves all three groups empty.
        /// </summary>
        public Selvania.Model.CashierTasteInfoQueryModel model = null;

        public SelectTaste()
        {
            InitializeComponent();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            tastePrice = ((sv_combination_barcode)selectChooseLable.Model).tastePrice;
            if (model != null)
            {
                //做法绑定
                if (model.TasteList != null && model.TasteList.Count() > 0)
                {
                    foreach (var item in model.TasteList)
                    {
                        ChooseLable chooseLable = null;
                        if (item.Price > 0m)
                        {
                            // The second argument tags the group: 0 for cooking options, 1 for
                            // add-ons, 2 for specs. A priced option reads like "Name(¥3)", while a
                            // free one shows only its name.
                            chooseLable = new ChooseLable(item.Name + "(¥" + item.Price + ")", 0);
                        }
                        else
                        {
                            chooseLable = new ChooseLable(item.Name, 0);
                        }

                        chooseLable.Model = item;
                        chooseLable.ChooseItem += new EventHandler(Lable_ChooseItem);
                        // setSelectTaste also sets listTaste to a copy of the item's own list, so
                        // later toggles edit the copy until confirmed.
                        chooseLable.IsChoose = setSelectTaste(item);
                        TasteList.Add(chooseLable);
                    }
                }
                //加料绑定
                if (model.ChargingList != null && model.ChargingList.Count() > 0)
                {
                    foreach (var item in model.ChargingList)
                    {
                        ChooseLable chooseLable = null;
                        if (item.Price > 0m)
                        {
                            chooseLable = new ChooseLable(item.Name + "(¥" + item.Price + ")", 1);
                        }
                        else
                        {
                            chooseLable = new ChooseLable(item.Name, 1);
                        }
                        chooseLable.Model = item;
                        chooseLable.ChooseItem += new EventHandler(Lable_ChooseItem);
                        chooseLable.IsChoose = setSelectTaste(item);
                        ChargingList.Add(chooseLable);
                    }
                }
                //规格绑定
                if (model.SpecList != null && model.SpecList.Count() > 0)
                {
                    foreach (var item in model.SpecList)
                    {
                        ChooseLable chooseLable = null;
                        if (item.Price > 0m)
                        {
                            chooseLable = new ChooseLable(item.Name + "(¥" + item.Price + ")", 2);
                        }
                        else
                        {
                            chooseLable = new ChooseLable(item.Name, 2);
                        }
                        chooseLable.Model = item;
                        chooseLable.ChooseItem += new EventHandler(Lable_ChooseItem);
                        chooseLable.IsChoose = setSelectTaste(item);
                        // Only spec options get exclude set.
                        chooseLable.exclude = true;
                        SpecList.Add(chooseLable);
                    }
                }
            }
        }

        /// <summary>
        /// 选择做法/加料后，重写计算价格
        /// </summary>
        private void Lable_ChooseItem(object sender, EventArgs e)
        {
            // listTaste is null when the dish has no stored list, because setSelectTaste copies it
            // with ?.ToList(). It is recreated here on the first toggle.
            if (listTaste == null)
            {
                listTaste = new List<Selvania.Model.CashierTasteInfoModel>();
            }
            var item = (sv_combination_barcode)selectChooseLable.Model;
            if (sender is ChooseLable)
            {
                var tasteModel = (Selvania.Model.CashierTasteInfoModel)((sender as ChooseLable).Model);
                if ((sender as ChooseLable).IsChoose)
                {
                    // The price is scaled by the dish quantity. A 3 option on a dish with
                    // product_number 2 adds 6, and unticking it later subtracts the same 6.
                    tastePrice += tasteModel.Price * (decimal)item.product_number;
                    listTaste.Add((sender as ChooseLable).Model as Selvania.Model.CashierTasteInfoModel);
                }
                else
                {
                    tastePrice -= tasteModel.Price * (decimal)item.product_number;
                    // Finds the position of the first entry with the same Id, so if Ids repeat,
                    // only one entry is removed.
                    int index = 0;
                    foreach (var m in listTaste)
                    {
                        if (m.Id == ((sender as ChooseLable).Model as Selvania.Model.CashierTasteInfoModel).Id)
                        {
                            break;
                        }
                        index++;
                    }
                    listTaste.RemoveAt(index);
                }
            }
        }

        /// <summary>
        /// 设置选择的做法/加料为选中状态
        /// </summary>
        /// <returns></returns>
        private bool setSelectTaste(Selvania.Model.CashierTasteInfoModel item)
        {
            bool ss = false;
            if (selectChooseLable != null && selectChooseLable.Model != null)
                {
                    // Copied again on every call, so after load listTaste matches the dish's
                    // stored list. ToList builds a new list, so toggles do not touch the dish
                    // until confirm.
                    listTaste = ((sv_combination_barcode)selectChooseLable.Model).listTaste?.ToList();
                    if (listTaste != null && listTaste.Count > 0)
                    {
                        // Matching is by Id, so a stored entry counts as ticked whenever its Id
                        // appears among the offered options.
                        ss = listTaste.Where(o => o.Id == item.Id).Count() > 0;
                    }
                }
            return ss;
        }



        private void Close_MouseDown(object sender, MouseButtonEventArgs e)
        {
            PublicResources.remove(this);
        }

        /// <summary>
        /// 点击确定，修改数据，返回数据
        /// </summary>
        private void Grid_MouseDown_2(object sender, MouseButtonEventArgs e)
        {
            // Marks the click handled so it stops bubbling to parent handlers.
            e.Handled = true;
            string noteTaste = string.Empty;
            var item = (sv_combination_barcode)selectChooseLable.Model;
            if (listTaste != null && listTaste.Count > 0)
            {
                foreach (var p in listTaste)
                {
                    // Each option adds "Name(¥total)；", where the total is price times quantity; a
                    // price of 3 on quantity 2 gives "(¥6)". Free options add just "Name；".
                    noteTaste = noteTaste + p.Name + (p.Price > 0 ? "(¥" + (p.Price * (decimal)item.product_number) + ")" : "") + "；";
                }
            }
            // The label shows name*quantity, then "(¥add_price)" when add_price is positive. The
            // option notes follow on a second line when there are any.
            selectChooseLable.label.Text = item.sv_p_name + "*" + item.product_number + (item.add_price > 0 ? "(¥" + item.add_price + ")" : "") + (!string.IsNullOrEmpty(noteTaste) ? ("\n" + noteTaste) : "");
            // Only now does the working list replace the dish's list. FromOK is raised after this
            // write, with null arguments, so subscribers read the updated values.
            item.listTaste = listTaste;
            item.tastePrice = tastePrice;
            if (FromOK != null)
                FromOK(this, null);
            PublicResources.remove(this);
        }
    }
}
