/*
 * Dialog for editing one dish line: the constructor shows the line's price, quantity and remark,
 * and Loaded fetches the dish's taste, charging and spec options on a worker thread, then builds
 * selectable labels preselected from the line's current add-ons. The OK handler rebuilds the order
 * product from the dialog: price, count, remark, add-on list, per-category totals, JSON copies and
 * unit and line totals. It then raises FromOK and refreshes the counter window when one is open.
 * Close only raises FromClose, so whoever listens must remove the control.
 */
using MelveLor.View.Controls;
using Newtonsoft.Json;
using Selvania.BLL;
using Selvania.Common;
using Selvania.IBLL;
using Selvania.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace MelveLor.Counter
{
    /// <summary>
    /// DishesInfo2.xaml 的交互逻辑（修改未下单菜品的价格、数量、备注、口味/加料/规格）
    /// </summary>
    public partial class DishesInfo2 : UserControl
    {
        /// <summary>
        /// Supplies the taste, charging and spec options for the dish shown; it is queried once per
        /// Loaded.
        /// </summary>
        private ICateringTasteBLL _iCateringTasteBLL = new CateringTasteBLL();
        /// <summary>
        /// Dish line being edited; its orderProduct is changed in place by the OK handler, so the
        /// caller sees the edits through the same object.
        /// </summary>
        private DishesItemEntity entity;

        /// <summary>
        /// 关闭
        /// </summary>
        public event EventHandler FromClose;

        /// <summary>
        /// 确定，菜品信息已改
        /// </summary>
        public event EventHandler FromOK;

        /// <summary>
        /// Formats with "0.##" for price and "0.###" for quantity, so a price of 12.50 shows as
        /// "12.5" and a count of 2.000 as "2".
        /// </summary>
        public DishesInfo2(DishesItemEntity entity)
        {
            InitializeComponent();
            this.entity = entity;
            var o = entity.orderProduct;
            lblTitel.Text = o.product_name;
            txtPrice.Text = o.product_price.ToString("0.##");
            txtCount.Text = o.product_num.ToString("0.###");
            txtRemark.Text = o.sv_remark;
        }

        /// <summary>
        /// 加载菜品的口味、加料、规格
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            var o = entity.orderProduct;
            // The query runs off the UI thread and the labels are built back on it through
            // DispatcherHelper; a null result adds no labels.
            ThreadHelper.CreateThread(() =>
            {
                var taste = _iCateringTasteBLL.GetCashierTasteInfoQueryByProductId(o.product_id, o.productcategory_id);
                DispatcherHelper.Invoke(() =>
                {
                    if (taste == null) return;
                    AddTaste(TasteList, taste.TasteList, EnumBigTasteType.Taste);
                    AddTaste(ChargingList, taste.ChargingList, EnumBigTasteType.Charging);
                    AddTaste(SpecList, taste.SpecList, EnumBigTasteType.Spe);
                });
            });
        }

        /// <summary>
        /// Adds one ChooseLable per option to the given container; a null list adds nothing.
        /// </summary>
        private void AddTaste(Z_Container container, List<CashierTasteInfoModel> list, EnumBigTasteType type)
        {
            if (list == null) return;
            foreach (var item in list)
            {
                // Stamps the category onto the option so the OK handler can route each chosen item
                // into the taste, charging or spec totals by this value.
                item.sv_taste_data_type = (int)type;
                // The price suffix is shown only for options priced above zero, e.g. "Spicy(¥2)"
                // for 2 but just "Mild" for 0.
                ChooseLable lable = new ChooseLable(item.Name + (item.Price > 0 ? "(¥" + item.Price + ")" : ""), (int)type);
                lable.Model = item;
                lable.exclude = type == EnumBigTasteType.Spe;
                lable.MinHeight = 40;
                // Preselects an option only when an existing add-on has both the same id and the
                // same category, so a matching id under another category is not picked.
                lable.IsChoose = entity.orderProduct.ProductTasteList != null
                    && entity.orderProduct.ProductTasteList.Any(q => q.sv_taste_id == item.Id && q.sv_taste_data_type == (int)type);
                container.Add(lable);
            }
        }

        /// <summary>
        /// Returns the models of the chosen labels in container order; children that are not
        /// ChooseLable are skipped.
        /// </summary>
        private List<CashierTasteInfoModel> GetChoose(Z_Container container)
        {
            var list = new List<CashierTasteInfoModel>();
            foreach (var item in container.GetChildren())
            {
                if (item is ChooseLable && (item as ChooseLable).IsChoose)
                    list.Add((item as ChooseLable).Model as CashierTasteInfoModel);
            }
            return list;
        }

        private void Close_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (FromClose != null)
                FromClose(this, null);
        }

        private void btnOK_MouseDown(object sender, MouseButtonEventArgs e)
        {
            decimal price;
            double count;
            var o = entity.orderProduct;
            // If price or count can't be read, the method returns before anything on the order
            // line changes.
            if (!ChangePrice.ReadPriceAndCount(txtPrice, txtCount, o, out price, out count)) return;

            var tastes = GetChoose(TasteList);
            var chargings = GetChoose(ChargingList);
            var specs = GetChoose(SpecList);

            o.product_price = price;
            o.product_num = count;
            o.sv_remark = txtRemark.Text;

            // 口味重新计算，打包费保留
            o.ProductTasteList = o.ProductTasteList.Where(q => q.sv_taste_data_type == (int)EnumBigTasteType.Pack).ToList();
            o.ProductTasteTotalMoney = o.ProductChargingTotalMoney = o.ProductSpecTotalMoney = 0;
            o.sv_spec_price = 0;
            // The per-unit add-on price starts from the packing unit price when the line is
            // packed, otherwise from zero.
            o.sv_product_tasteprice = o.sv_taste_single_money = o.sv_is_packing ? o.sv_packing_unitprice : 0;
            if (o.sv_is_packing)
                o.ProductPackTotalMoney = o.sv_packing_unitprice * Convert.ToDecimal(count);
            // The add-on total starts from the packing total and grows with each chosen item
            // below.
            o.sv_taste_total_money = o.ProductPackTotalMoney;

            foreach (var item in tastes.Concat(chargings).Concat(specs))
            {
                // Each add-on is charged per unit, e.g. a spec at 3 with count 2 adds 6 to
                // ProductSpecTotalMoney and 3 to sv_spec_price.
                var money = item.Price * Convert.ToDecimal(count);
                if (item.sv_taste_data_type == (int)EnumBigTasteType.Taste)
                    o.ProductTasteTotalMoney += money;
                else if (item.sv_taste_data_type == (int)EnumBigTasteType.Charging)
                    o.ProductChargingTotalMoney += money;
                else
                {
                    o.ProductSpecTotalMoney += money;
                    o.sv_spec_price += item.Price;
                }
                o.sv_taste_total_money += money;
                o.sv_taste_single_money += item.Price;
                o.sv_product_tasteprice += item.Price;
                o.ProductTasteList.Add(new OrderProductTasteModel()
                {
                    product_id = o.product_id,
                    sv_taste_price = (double)item.Price,
                    sv_taste_id = item.Id,
                    sv_taste_data_name = item.Name,
                    sv_taste_data_type = item.sv_taste_data_type,
                });
            }

            entity.cashierTasteInfoQueryModel.TasteList = tastes;
            entity.cashierTasteInfoQueryModel.ChargingList = chargings;
            entity.cashierTasteInfoQueryModel.SpecList = specs;

            // Tastes go into ProductTasteJson, while charging and spec items share
            // CateringChargingJson and are told apart by sv_charging_type.
            o.ProductTasteJson = JsonConvert.SerializeObject(tastes.Select(q => new CateringTasteModel { sv_taste_id = q.Id, sv_taste_name = q.Name, sv_taste_price = (double)q.Price }).ToList());
            o.CateringChargingJson = JsonConvert.SerializeObject(chargings.Select(q => new CateringChargingModel { sv_taste_id = q.Id, sv_charging_name = q.Name, sv_taste_price = (double)q.Price, sv_charging_type = EnumChargingAddType.Charging })
                .Concat(specs.Select(q => new CateringChargingModel { sv_taste_id = q.Id, sv_charging_name = q.Name, sv_taste_price = (double)q.Price, sv_charging_type = EnumChargingAddType.Spec })).ToList());

            // The discount applies to the base price only, and 0 counts as no discount. Example:
            // price 20, discount 0.8, packing 2, taste 1, spec 3, count 2 gives 20×0.8+6=22 per
            // unit and a total of 44.
            o.product_unitprice = price * (o.product_discount == 0 ? 1 : o.product_discount) + o.sv_product_tasteprice;
            o.product_total = o.product_unitprice * Convert.ToDecimal(count);

            if (FromOK != null)
                FromOK(this, null);
            if (PublicResources.Windows2 != null)
            {
                PublicResources.Windows2.shuaxing(PublicResources.CounterMain);
            }
        }
    }
}
