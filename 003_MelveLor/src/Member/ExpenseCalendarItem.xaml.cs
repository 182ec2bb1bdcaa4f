/*
 * Displays one order as a row. Setting IntelligUser fills named text blocks with its product
 * lines, item count, receivable amount, consumer name and timestamp.
 */
using System.Windows;
using System.Windows.Controls;

using Selvania.Model;
using Selvania.Common;

namespace MelveLor.Member
{
    /// <summary>
    /// ExpenseCalendarItem.xaml 的交互逻辑
    /// </summary>
    public partial class ExpenseCalendarItem : UserControl
    {

        public ExpenseCalendarItem(OrderModel _intelligUser)
        {
            InitializeComponent();
            // Assigning through the property makes SetControlValue run after InitializeComponent
            // has created the elements.
            IntelligUser = _intelligUser;
        }

        public ExpenseCalendarItem()
        {
            InitializeComponent();
        }

        private OrderModel intelligUser;

        public OrderModel IntelligUser
        {
            get { return intelligUser; }
            set
            {
                intelligUser = value;
                SetControlValue();
            }
        }

        private void SetControlValue()
        {
            // Cleared first because the loop appends. Without this, a reassigned order would add
            // to the previous text.
            product_name.Text = string.Empty;
            if (intelligUser != null)
            {
                if (intelligUser.prlist != null && intelligUser.prlist.Count > 0)
                {
                    int counter = 0;
                    foreach (var item in intelligUser.prlist)
                    {
                        counter++;
                        // A newline goes only between lines, never after the last one. For
                        // example, lines A with quantity 2 and B with quantity 1 give A*2, a
                        // newline, then B*1.
                        product_name.Text += item.product_name + "*" + item.product_num + (intelligUser.prlist.Count == counter ? "" : "\n");
                    }

                }
                // A null order leaves these fields untouched, while product_name is still cleared.
                product_Number.Text = intelligUser.Numcount;
                order_receivable.Text = "¥" + intelligUser.order_receivable;
                consumeusername.Text = intelligUser.consumeusername;
                order_datetime.Text = intelligUser.order_datetime.ToString("yyyy-MM-dd HH:mm:ss");
            }
        }
    }
}
