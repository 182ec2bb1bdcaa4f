/*
 * Renders one order line into four text labels: name, quantity, unit price and total. The data
 * comes from either a `MeiTuanOrderProductModel` or an `order_product`. Each property setter
 * stores its value and immediately calls `SetControlContent`. When both sources are set, the
 * `MeiTuanOrderProductModel` wins. For an `order_product`, the flag `IsVisibilityTate` decides
 * whether the plain name is shown or a decorated one. The decorated name adds markers, a price or
 * discount note, taste and charge names from JSON arrays, and one line per combination component.
 */
namespace MelveLor.OrderList
{
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Documents;
    using Selvania.Model;
    using Selvania.Model;
    using Selvania.Common;
    using Model.Insterface;
    using System.Windows.Controls.Primitives;
    using MelveLor.KeyBoard;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using Model.Product;
    /// <summary>
    /// OrderMessageItem.xaml 的交互逻辑
    /// </summary>
    public partial class OrderMessageItem : UserControl
    {
        /// <summary>
        /// `entity` and `orderProduct` are alternative sources; `SetControlContent` checks `entity`
        /// first.
        /// </summary>
        private MeiTuanOrderProductModel entity = null;
        private order_product orderProduct = null;
        /// <summary>
        /// Controls only the name text; quantity, price and total are filled the same way either
        /// way.
        /// </summary>
        private bool IsVisibilityTate { get; set; }
        public OrderMessageItem()
        {
            InitializeComponent();
        }

        public OrderMessageItem(MeiTuanOrderProductModel entity)
        {
            InitializeComponent();
            Entity = entity;
        }

        public OrderMessageItem(order_product entity, bool isVisibilityTate = false)
        {
            InitializeComponent();
            // The flag is assigned before `OrderProduct` because that setter renders at once and
            // must already see it.
            IsVisibilityTate = isVisibilityTate;
            OrderProduct = entity;
        }
        public MeiTuanOrderProductModel Entity
        {
            get { return entity; }
            // If both sources end up null, `SetControlContent` touches no label, so the previous
            // text stays on screen.
            set
            {
                entity = value;
                SetControlContent();
            }
        }

        public order_product OrderProduct
        {
            get { return orderProduct; }
            set
            {
                orderProduct = value;
                SetControlContent();
            }
        }

        private void SetControlContent()
        {
            if (null != entity)
            {
                label1.Text = entity.food_name;
                // Zero or negative quantity leaves the quantity label blank instead of showing
                // "0".
                if (entity.quantity > 0)
                {
                    label2.Text = entity.quantity.ToString("0.##");
                }
                else
                {
                    label2.Text = "";
                }
                label3.Text = entity.price.ToString("0.##");
                // The total is computed here, e.g. price 12.5 and quantity 2 give "25". A negative
                // price blanks the total while the unit price label still shows the negative
                // value.
                if (entity.price >= 0)
                {
                    label4.Text = (entity.price * entity.quantity).ToString("0.##");
                }
                else
                {
                    label4.Text = "";
                }
            }
            else if (null != orderProduct)
            {
                string productName = orderProduct.product_name;
                if (IsVisibilityTate)
                {
                    // Products of type 2 get a "#" prefix.
                    productName = (orderProduct.sv_product_type == 2 ? "#" : "") + orderProduct.product_name;
                    // Status 2 appends a bracketed marker and skips every other decoration below.
                    if (orderProduct.order_stutia == 2)
                    {
                        productName = productName + "[退]";
                    }
                    else 
                    {
                        // Only one of minimum discount, minimum unit price or member price is
                        // appended, checked in that order; the first one above zero is used.
                        if (orderProduct.sv_p_mindiscount != null && orderProduct.sv_p_mindiscount>0)
                        {
                            productName = productName + "/最低折" + orderProduct.sv_p_mindiscount.Value.ToString("0.##") + "折";
                        }
                        else
                        {
                            if (orderProduct.sv_p_minunitprice != null && orderProduct.sv_p_minunitprice > 0)
                            {
                                productName = productName + "/最低价" + orderProduct.sv_p_minunitprice.Value.ToString("0.##");
                            }
                            else if (orderProduct.sv_p_memberprice != null && orderProduct.sv_p_memberprice>0)
                            {
                                productName = productName + "/会员价" + orderProduct.sv_p_memberprice.Value.ToString("0.##");
                            }
                        }


                        // The discount is a fraction turned into the ten-point form, e.g. 0.85
                        // becomes "8.5" followed by the suffix. Values of 0, 1 or more add
                        // nothing.
                        if (orderProduct.product_discount > 0 && orderProduct.product_discount < 1) {
                            productName = productName + "/" + (orderProduct.product_discount * 10).ToString("0.##") + "折";
                        }
                        productName = productName + (orderProduct.sv_product_is_give ? "[赠]" : "");

                        // Taste data is used only when it is a `JArray`. Each entry with a
                        // non-empty `sv_taste_name` adds one bracketed name. The charge array
                        // below is handled the same way with `sv_charging_name`.
                        if (orderProduct.ProductTasteJson is JArray)
                        {
                            foreach (JToken model in (orderProduct.ProductTasteJson as JArray))
                            {
                                string name = JsonEx.GetValue<string>(model, "sv_taste_name");
                                if (!string.IsNullOrEmpty(name))
                                    productName += string.Format("[{0}]", name);
                            }
                        }

                        if (orderProduct.CateringChargingJson is JArray)
                        {
                            foreach (JToken model in (orderProduct.CateringChargingJson as JArray))
                            {
                                string name = JsonEx.GetValue<string>(model, "sv_charging_name");
                                if (!string.IsNullOrEmpty(name))
                                    productName += string.Format("[{0}]", name);
                            }
                        }

                        List<sv_combination_barcode> combinations = null;
                        // `combination_new` holds a JSON list. When it is null or empty,
                        // deserialization is skipped and no component lines are added.
                        if (((sv_product)orderProduct).combination_new != null && !string.IsNullOrEmpty(((sv_product)orderProduct).combination_new.ToString()))
                        {
                            combinations = JsonConvert.DeserializeObject<List<sv_combination_barcode>>(((sv_product)orderProduct).combination_new);
                        }
                        if (combinations != null && combinations.Count > 0)
                        {
                            foreach (var item in combinations)
                            {
                                // Each component starts a new line with "\r." and its name. Its
                                // taste names follow in brackets, then "*" and its count, e.g.
                                // "\r.Cola[Ice]*2".
                                productName = productName + "\r." + item.sv_p_name;
                                if (item.listTaste != null && item.listTaste.Count > 0)
                                {
                                    foreach (var taste in item.listTaste)
                                    {
                                        productName = productName + "[" + taste.Name + "]";
                                    }
                                }
                                productName = productName + "*" + item.product_number;
                            }
                        }
                    }
                }
                // Without `IsVisibilityTate`, this is just `product_name`.
                label1.Text = productName;
                if (orderProduct.product_num > 0)
                {
                    label2.Text = orderProduct.product_num.ToString("0.##");
                }
                else
                {
                    label2.Text = "";
                }
                label3.Text = orderProduct.product_unitprice.ToString("0.##");
                // Unlike the other branch, the total shown is the stored `product_total`, not
                // price times quantity. A negative value leaves the label blank.
                if (orderProduct.product_total >= 0)
                {
                    label4.Text = orderProduct.product_total.ToString("0.##");
                }
                else
                {
                    label4.Text = "";
                }
            }
        }
    }
}
