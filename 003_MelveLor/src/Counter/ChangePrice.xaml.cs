/*
 * Edits the unit price and quantity of one cart line. The constructor fills the text boxes from
 * the line's order product. OK validates both through ReadPriceAndCount and writes price, count
 * and total back. It then redraws the line, closes the control and refreshes the second window if
 * one exists.
 */
using MelveLor.View.Controls;
using Selvania.Model;
using System;
using System.Windows.Controls;
using System.Windows.Input;

namespace MelveLor.Counter
{
    /// <summary>
    /// ChangePrice.xaml 的交互逻辑（零售：修改购物车商品的单价、数量）
    /// </summary>
    public partial class ChangePrice : UserControl
    {
        private PItem pitem;
        private int type;

        public ChangePrice(PItem pitem, int type)
        {
            InitializeComponent();
            this.pitem = pitem;
            this.type = type;
            var o = pitem.entity.orderProduct;
            lblTitel.Text = o.product_name;
            // The price shows at most two decimals and the count at most three, with trailing
            // zeros dropped, e.g. 12.50 shows as 12.5.
            txtPrice.Text = o.product_unitprice.ToString("0.##");
            txtCount.Text = o.product_num.ToString("0.###");
        }

        private void Close_MouseDown(object sender, MouseButtonEventArgs e)
        {
            PublicResources.remove(this);
        }

        /// <summary>
        /// 读取输入的价格、数量: 价格不小于 0、数量大于 0 且可以加上增加的数量 (PublicResources.CanAddProduct) 时返回 true, 否则提示并返回 false
        /// </summary>
        internal static bool ReadPriceAndCount(TextBox txtPrice, TextBox txtCount, order_product o, out decimal price, out double count)
        {
            count = 0;
            if (!decimal.TryParse(txtPrice.Text, out price) || price < 0)
            {
                TextPrompt.Show("请输入正确的价格", 1000);
                return false;
            }
            if (!double.TryParse(txtCount.Text, out count) || count <= 0)
            {
                TextPrompt.Show("请输入正确的数量", 1000);
                return false;
            }
            // Only the change from the current quantity is checked, e.g. going from 2 to 5 asks
            // for 3 more; a decrease passes a negative amount.
            var re = PublicResources.CanAddProduct(o.product_id, count - o.product_num);
            if (!re.IsSucc)
            {
                TextPrompt.Show(re.Msg, 1000);
                return false;
            }
            return true;
        }

        private void btnOK_MouseDown(object sender, MouseButtonEventArgs e)
        {
            decimal price;
            double count;
            var o = pitem.entity.orderProduct;
            if (!ReadPriceAndCount(txtPrice, txtCount, o, out price, out count)) return;
            o.product_unitprice = price;
            o.product_num = count;
            // The total is price times count with the double count converted to decimal, e.g. 12.5
            // × 0.4 = 5.0.
            o.product_total = price * Convert.ToDecimal(count);
            pitem.Redraw();
            PublicResources.remove(this);
            if (PublicResources.Windows2 != null)
            {
                PublicResources.Windows2.shuaxing(PublicResources.CounterMain);
            }
        }
    }
}
