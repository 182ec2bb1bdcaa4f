/*
 * Reads a scanned payment code and submits it either for an order checkout or for a member prepaid
 * top-up, depending on which constructor built the control. For an order, the code is stored on
 * the order and posted to the settle endpoint on a background thread, with a loading window shown
 * and the cashier's IsSettling flag blocking a second submission. For a prepaid entry, the code's
 * two-digit prefix is checked against the chosen payment method before the code goes to
 * MemberPrepaid. After a submission the input is cleared a moment later, and the control removes
 * itself on success or when its close image is clicked.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using MelveLor.common;
using Selvania.IBLL;
using Selvania.BLL;
using Selvania.Model;
using Newtonsoft.Json;
using Selvania.Common;
using System.Configuration;
using MelveLor.View.Controls;
namespace MelveLor.cashier
{
    /// <summary>
    /// ScanThePayment.xaml 的交互逻辑
    /// </summary>
    public partial class ScanThePayment : UserControl
    {
        private IProductBLL _productbll = new ProductBLL();
        private CashierHome _cashierHome;
        private order_list _oderList;
        private Member.MemberPrepaid _memberPrepaid;

        public ScanThePayment()
        {
            InitializeComponent();
        }
       


        public ScanThePayment(order_list oderList, CashierHome cashierHome)
        {
            InitializeComponent();
            _oderList = oderList;
            _cashierHome = cashierHome;
        }
        public ScanThePayment(Member.MemberPrepaid memberPrepaid)
        {
            InitializeComponent();
            _memberPrepaid = memberPrepaid;
        }


        private void SearchTB_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                // Codes of ten characters or fewer are refused, which also guarantees the
                // two-character Substring below cannot run past the end of the text.
                if (string.IsNullOrWhiteSpace(searchTB.Text) || searchTB.Text.Length <= 10)
                {

                    PublicResources.MainGrid.Children.Add(new MelveLor.View.Controls.TextPrompt("请填写正确的支付码!", 1000));
                    searchTB.SelectAll();
                    
                }
                else
                {
                    if (_oderList != null)
                    {
                        _oderList.authcode = searchTB.Text;
                        if (_oderList.sv_table_id != 0)
                        {
                            // Only orders tied to a table (nonzero sv_table_id) read this user
                            // setting, with false passed as the fallback argument.
                            _oderList.NotClearTable = DataHelper.GetUserConfigIsEnable("ReceptionCashierSet", "IsAlertClearTable", false);
                        }
                        Post_settle();
                    }
                    else if (_memberPrepaid != null)
                    {
                        // If the first two characters are not digits, the code is refused.
                        int pioneer;
                        if (!int.TryParse(searchTB.Text.Substring(0, 2), out pioneer))
                        {
                            PublicResources.MainGrid.Children.Add(new MelveLor.View.Controls.TextPrompt("请填写正确的支付码!", 1000));
                            searchTB.SelectAll();
                            return;
                        }
                        // Prefixes 10 through 15 are refused when the selected payment method
                        // equals the first compared string, and 25 through 30 when it equals the
                        // second; any other numeric prefix goes on to User_Siblings.
                        if ((pioneer.Equals(10) || pioneer.Equals(11) || pioneer.Equals(12) || pioneer.Equals(13) || pioneer.Equals(14) || pioneer.Equals(15))
                            && _memberPrepaid.entity.sv_mrr_payment == "支付宝")
                        {
                            PublicResources.MainGrid.Children.Add(new MelveLor.View.Controls.TextPrompt("请填写正确的支付宝支付码!", 1000));
                            searchTB.SelectAll();
                            return;
                        }
                        if ((pioneer.Equals(25) || pioneer.Equals(26) || pioneer.Equals(27) || pioneer.Equals(28) || pioneer.Equals(29) || pioneer.Equals(30))
                            && _memberPrepaid.entity.sv_mrr_payment == "微信")
                        {
                            PublicResources.MainGrid.Children.Add(new MelveLor.View.Controls.TextPrompt("请填写正确的微信支付码!", 1000));
                            searchTB.SelectAll();
                            return;
                        }
                        _memberPrepaid.entity.authcode = searchTB.Text;
                        _memberPrepaid.User_Siblings();
                    }
                    // Clearing is delayed 300 ms so the field empties after the submission has
                    // started; validation failures return earlier and keep the text selected for a
                    // rescan.
                    TimerHelper.SetTimeOut(() =>
                    {
                        searchTB.Text = null;
                    }, TimeSpan.FromMilliseconds(300));
                }
            }
        }

        private void Post_settle()
        {
            // The shared IsSettling flag drops repeated Enter presses while a request is
            // outstanding; it is reset on the UI thread whatever the outcome.
            if (_cashierHome.IsSettling) return;
            _cashierHome.IsSettling = true;
            searchTB.IsReadOnly = true;
            Loading loading = new Loading();
            loading.Show();
            Selvania.Common.ThreadHelper.CreateThread(delegate()
            {
                string url = "/api/PayMent/Post_settle?key=" + Selvania.Common.Global.Setting.Token;//支付码支付
                // The whole order, including the authcode just set, is serialized as the request
                // body.
                ResultInfo<CheckResult> resultInfo = new Selvania.Common.HttpHelper().HttpPost<CheckResult>(url, JsonConvert.SerializeObject(_oderList), null);
                Selvania.Common.DispatcherHelper.Invoke(delegate()
                {
                    searchTB.IsReadOnly = false;
                    loading.Close();
                    _cashierHome.IsSettling = false;
                    // Two failure levels are reported separately: a transport or HTTP failure in
                    // resultInfo, and a business refusal in checkResult.succeed.
                    if (!resultInfo.IsSucc)
                    {
                        TextPrompt.Show("结算失败：" + resultInfo.Msg, 1000);
                        return;
                    }

                    CheckResult checkResult = resultInfo.Data;
                    if (!checkResult.succeed)
                    {
                        TextPrompt.Show("结算失败：" + checkResult.ToErrorMsg(), 1000);
                        return;
                    }

                    if (PublicResources.Windows2 != null)
                    {
                        // The second window's content is notified only when its second child is a
                        // fukuan control.
                        if (PublicResources.Windows2.content.Children.Count > 1 && PublicResources.Windows2.content.Children[1] is MelveLor.NegativeScreen.fukuan)
                        {
                            (PublicResources.Windows2.content.Children[1] as MelveLor.NegativeScreen.fukuan).succ();
                        }
                    }

                    PublicResources.MainGrid.Children.Remove(this);
                    // The running id is stored before IsSucceedFun runs, so it is already on the
                    // shared order when that call happens.
                    _oderList.order_running_id = checkResult.Result as string;
                    _cashierHome.IsSucceedFun();
                }, System.Windows.Threading.DispatcherPriority.Normal);
            }, System.Threading.ThreadPriority.Normal);
        }



        private void Image_MouseDown(object sender, MouseButtonEventArgs e)
        {
            PublicResources.MainGrid.Children.Remove(this);
        }

        private void searchTB_Loaded(object sender, RoutedEventArgs e)
        {
            searchTB.Focus();
        }




    }

}
