/*
 * Shows a member's purchase history. On load it queries sales for MemberId on a background thread,
 * then on the UI thread adds one ExpenseCalendarItem per order to stackPanel and shows the summed
 * total. The fetched result is kept in entity. Tab_MouseDown later flattens entity into one row
 * per product line for a report export, or shows a prompt when there is nothing to export.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;

using MelveLor.View.Controls;

using Selvania.BLL;
using Selvania.Model;
using Selvania.Common;
using Selvania.IBLL;

namespace MelveLor.Member
{
    /// <summary>
    /// ExpenseCalendar.xaml 的交互逻辑
    /// </summary>
    public partial class ExpenseCalendar : UserControl
    {
        public ExpenseCalendar()
        {
            InitializeComponent();
        }

        public ExpenseCalendar(String _memberId)
        {
            InitializeComponent();           
            // MemberId must be set before the control loads, since UserControl_Loaded reads
            // memberId when it queries.
            MemberId = _memberId;           
        }


        /// <summary>
        /// 消费明细业务接口
        /// </summary>
        private IintelligentBLL bll = new IntelligentBLL();

        private IntelligentSalesModel entity;

        private string key;

        private String memberId;

        public string MemberId
        {
            get { return memberId; }
            set { memberId = value; }
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Loaded can fire again when the control re-enters the visual tree, so old rows are
            // cleared first to avoid duplicates.
            stackPanel.RemoveAll();
            ThreadHelper.CreateThread(() =>
            {
                // This service call blocks, so it is kept off the UI thread. Every argument except
                // key and memberId is fixed.
                entity = bll.GetIntelligentSalesList("", 0, key,null, null, "", "", "", "", "", 1, 1000, memberId);

                DispatcherHelper.Invoke(() =>
                {
                    if (entity.OrderList != null && entity.OrderList.Count > 0)
                    {
                        foreach (var item in entity.OrderList)
                        {
                            stackPanel.Add(new ExpenseCalendarItem(item));
                        }
                    }

                    // The total is recomputed from the orders rather than taken from the service.
                    // For example, orders of 30+0 and 20+5 give 55, shown after a ¥ sign. A null
                    // or empty list gives 0.
                    entity.TotalAmount = entity.OrderList == null ? 0 : entity.OrderList.Sum(i => i.order_money+i.order_money2);
                    totalA.Text = "¥"+entity.TotalAmount;

                }, System.Windows.Threading.DispatcherPriority.Normal);
            }, System.Threading.ThreadPriority.Normal);         
        }

        private void Tab_MouseDown(object sender, MouseButtonEventArgs e)
        {

            // entity stays null until the first load finishes, so a click before then falls
            // through to the no-records prompt.
            if(entity!=null&&entity.OrderList!=null&&entity.OrderList.Count>0)
            {
                List<SalesOrderModel> list = new List<SalesOrderModel>();

                foreach (var item in entity.OrderList)
                {
                    SalesOrderModel salesOrderModel = null;
                    // Orders without product lines add no rows. For example, two orders with three
                    // lines and one line yield four rows, each repeating its order's header
                    // fields.
                    if (item.prlist == null) continue;
                    for (int i = 0; i < item.prlist.Count; i++)
                    {
                        salesOrderModel = new SalesOrderModel();
                        salesOrderModel.sv_mr_name = item.sv_mr_name;
                        salesOrderModel.consumeusername = item.consumeusername;
                        salesOrderModel.order_running_id = item.order_running_id;
                        salesOrderModel.order_payment = item.order_payment;
                        salesOrderModel.memberuserName = item.memberuserName;
                        salesOrderModel.sv_remarks = item.sv_remarks;

                        salesOrderModel.order_datetime = item.order_datetime.ToString();
                        salesOrderModel.order_operator_name = item.order_operator;
                        salesOrderModel.product_name = item.prlist[i].product_name;
                        salesOrderModel.product_num = Convert.ToInt32(item.prlist[i].product_num);
                        salesOrderModel.product_price = item.prlist[i].product_price;
                        // Each row's amount is the sum of that line's two money fields. Note that
                        // order_operator_name comes from the order while order_operator comes from
                        // the line.
                        salesOrderModel.order_receivable = item.prlist[i].order_money + item.prlist[i].order_money2;
                        salesOrderModel.order_operator = item.prlist[i].order_operator;

                        list.Add(salesOrderModel);
                    }
                }
                PublicResources.ReportExport(list, 10);
            }
            else {
                PublicResources.MainGrid.Children.Add(new TextPrompt("该会员没有消费记录", 1000));
            }
            
        }
    }
}
