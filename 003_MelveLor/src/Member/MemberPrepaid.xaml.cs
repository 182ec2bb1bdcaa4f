/*
 * Member recharge panel: the member comes from the constructor or from a search, and confirming
 * validates the amount and gift and builds the recharge record in entity. That record goes either
 * to a scan-payment window, which later calls User_Siblings, or straight to User_Siblings.
 * User_Siblings submits it on a worker thread and, when printing of recharges is on, prints a
 * receipt. Back on the UI thread it updates the member's balance, raises select, and removes the
 * scan window and this panel from MainGrid. entity is the state passed between confirming and
 * submitting, so confirm must run first.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Selvania.BLL;
using Selvania.Common;
using Selvania.IBLL;
using Selvania.Model;
using MelveLor.Print;
using MelveLor.View.Controls;

namespace MelveLor.Member
{
    /// <summary>
    /// MemberPrepaid.xaml 的交互逻辑
    /// 会员充值
    /// </summary>
    public partial class MemberPrepaid : UserControl
    {
        /// <summary>
        /// 充值成功后回传会员
        /// </summary>
        public delegate void FunSelect(MemberRegisterModel memberRegisterModel);

        /// <summary>
        /// 充值成功事件
        /// </summary>
        public event FunSelect select;

        /// <summary>
        /// 充值记录
        /// </summary>
        public sv_memberrechargerecord entity;

        /// <summary>
        /// 充值的会员
        /// </summary>
        private MemberRegisterModel member;

        /// <summary>
        /// Business object that submits the recharge and is used again for each confirm.
        /// </summary>
        private memberrechargerecord memberrechargerecord = new memberrechargerecord();

        /// <summary>
        /// Used only by the search to look up members.
        /// </summary>
        private IMemberBLL imemberBLL = new global::BLL.Member.MemberBLL();

        /// <summary>
        /// 扫码付款窗口
        /// </summary>
        private cashier.ScanThePayment scanThePayment;

        /// <summary>
        /// Without a member the panel opens with blank fields until a search finds one.
        /// </summary>
        public MemberPrepaid()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Opens the panel already showing the given member.
        /// </summary>
        public MemberPrepaid(MemberRegisterModel member)
        {
            InitializeComponent();
            this.member = member;
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // When the card-reader port setting is enabled, the search box is switched to
            // card-reading mode.
            if (DataHelper.GetUserConfigIsEnable("SetTardware", "SetTardware_port", false))
            {
                search.IsReadCard = true;
            }
            SetMember();
            money.Focus();
        }

        /// <summary>
        /// 显示会员信息
        /// </summary>
        private void SetMember()
        {
            if (member == null)
            {
                // All member fields are cleared together so no earlier member's data stays
                // visible.
                sv_mr_cardno.Text = sv_mr_name.Text = sv_mr_mobile.Text = sv_ml_name.Text = sv_mw_availableamount.Text = sv_mw_availablepoint.Text = "";
                return;
            }
            sv_mr_cardno.Text = member.sv_mr_cardno;
            sv_mr_name.Text = member.sv_mr_name;
            sv_mr_mobile.Text = member.sv_mr_mobile;
            sv_ml_name.Text = member.sv_ml_name;
            sv_mw_availableamount.Text = "¥" + member.sv_mw_availableamount;
            sv_mw_availablepoint.Text = member.sv_mw_availablepoint + "";
        }

        /// <summary>
        /// 按卡号、手机号或姓名查找会员
        /// </summary>
        private void search_SearchEvent(object sender, EventArgs e)
        {
            // Blank input starts no search and leaves the current member unchanged.
            string see = search.Str.Trim();
            if (string.IsNullOrEmpty(see))
                return;
            Loading loading = new Loading();
            loading.Show();
            ThreadHelper.CreateThread(() =>
            {
                ResultInfo<List<MemberRegisterModel>> result = new ResultInfo<List<MemberRegisterModel>>();
                try
                {
                    int total = 0;
                    // Asks for page 1 with page size 1, so only the first match is used even when
                    // several members fit.
                    result.Data = imemberBLL.GetMemberList(null, null, null, see, null, null, 0, null, 0, 0, 1, 1, out total, "");
                    result.IsSucc = true;
                }
                catch (Exception ex)
                {
                    AppLogger.Error(ex.Message, ex);
                    result.Msg = "搜索会员期间，程序发生错误";
                }
                finally
                {
                    DispatcherHelper.Invoke(() =>
                    {
                        // If the user cancelled the loading dialog, the result is dropped and the
                        // panel is left unchanged.
                        if (loading.IsCancel)
                            return;
                        loading.Close();
                        if (!result.IsSucc)
                        {
                            TextPrompt.Show(result.Msg, 1000);
                            return;
                        }
                        if (result.Data == null || result.Data.Count == 0)
                        {
                            TextPrompt.Show("没有找到该会员", 1000);
                            return;
                        }
                        // A member with status 1 is reported as a lost card and does not replace
                        // the current member.
                        if (result.Data[0].sv_mr_status == 1)
                        {
                            TextPrompt.Show("此卡以挂失", 1000);
                            return;
                        }
                        member = result.Data[0];
                        SetMember();
                        money.Focus();
                    });
                }
            });
        }

        /// <summary>
        /// 选中的支付方式
        /// </summary>
        private string GetPayment()
        {
            // Returns the text of the first checked radio button and falls back to cash when none
            // is checked.
            foreach (var item in payment.Children)
            {
                RadioButton rb = item as RadioButton;
                if (rb != null && rb.IsChecked == true)
                    return rb.Content.ToString();
            }
            return "现金";
        }

        /// <summary>
        /// 确认充值
        /// </summary>
        private void confirm_Click(object sender, RoutedEventArgs e)
        {
            // A member without member_id is treated as not found.
            if (member == null || string.IsNullOrEmpty(member.member_id))
            {
                TextPrompt.Show("请先查找需要充值的会员", 1000);
                search.text.Focus();
                return;
            }
            decimal sv_mrr_money;
            // The pattern allows digits with at most one dot, so "-5" and "5a" fail. "." passes
            // the pattern but fails parsing, and "12.5" gives 12.5.
            if (!Regex.IsMatch(money.Text, @"^\d*[.]?\d*$") || !decimal.TryParse(money.Text, out sv_mrr_money) || sv_mrr_money <= 0)
            {
                TextPrompt.Show("充值金额必须是正数！", 1000);
                money.Focus();
                return;
            }
            decimal sv_mrr_present = 0;
            // An empty gift field means a gift of 0. Otherwise it must pass the same pattern, so 0
            // is accepted but a minus sign is not.
            if (!string.IsNullOrEmpty(present.Text) && (!Regex.IsMatch(present.Text, @"^\d*[.]?\d*$") || !decimal.TryParse(present.Text, out sv_mrr_present)))
            {
                TextPrompt.Show("赠送金额必须是正数！", 1000);
                present.Focus();
                return;
            }

            // The salesclerk id is used when set, otherwise the logged-in user id; it is recorded
            // both as operator and as commission employee.
            string sv_operator = Global.Setting.Salesclerk.SalesclerkId ?? Global.Setting.UserInfo.user_id;
            // The balance after adds the amount and the gift to the current balance, e.g. 100 + 50
            // + 10 gives 160.
            entity = new sv_memberrechargerecord
            {
                member_id = member.member_id,
                user_id = Global.Setting.UserInfo.user_id,
                memberuserName = Global.Setting.UserInfo.sv_us_name,
                sv_mrr_type = 0,    // 充值
                sv_mrr_date = DateTime.Now,
                sv_mrr_payment = GetPayment(),
                sv_mrr_money = sv_mrr_money,
                sv_mrr_present = sv_mrr_present,
                sv_mrr_amountbefore = member.sv_mw_availableamount,
                sv_mrr_amountafter = member.sv_mw_availableamount + sv_mrr_money + sv_mrr_present,
                sv_mrr_operator = sv_operator,
                sv_commissionemployes = sv_operator,
                sv_mrr_desc = remark.Text
            };

            // 启用了微信、支付宝收款时先扫付款码，由扫码窗口调用 User_Siblings
            if ((entity.sv_mrr_payment == "微信" && Global.Setting.UserInfo.userconfig.sv_enable_wechatpay)
                || (entity.sv_mrr_payment == "支付宝" && Global.Setting.UserInfo.userconfig.sv_enable_alipay))
            {
                // The scan window receives this panel so it can call User_Siblings after payment;
                // confirm stops here and submits nothing itself.
                scanThePayment = new cashier.ScanThePayment(this);
                PublicResources.MainGrid.Children.Add(scanThePayment);
                return;
            }
            // Any other payment method is submitted at once.
            User_Siblings();
        }

        /// <summary>
        /// 提交充值
        /// </summary>
        public void User_Siblings()
        {
            // Does nothing until confirm has built a record.
            if (entity == null)
                return;
            // The worker thread captures this reference, so the record submitted and printed is
            // the one confirm built.
            sv_memberrechargerecord model = entity;
            Loading loading = new Loading();
            loading.Show();
            ThreadHelper.CreateThread(() =>
            {
                ResultInfo<bool> result = new ResultInfo<bool>();
                try
                {
                    // The receipt is printed only after a successful submit and only when printing
                    // of recharges is enabled.
                    result.IsSucc = memberrechargerecord.User_Siblings(model);
                    if (!result.IsSucc)
                    {
                        result.Msg = "充值失败";
                    }
                    else if (Global.Setting.PrintOfRecharge)
                    {
                        Print(model);
                    }
                }
                catch (Exception ex)
                {
                    // Any exception is logged and shown as a failure, so the member's balance
                    // shown here stays as it was.
                    AppLogger.Error(ex.Message, ex);
                    result.Msg = "会员充值期间，程序发生错误";
                }
                finally
                {
                    DispatcherHelper.Invoke(() =>
                    {
                        loading.Close();
                        if (!result.IsSucc)
                        {
                            TextPrompt.Show(result.Msg, 1000);
                            return;
                        }
                        // The local balance is set to the recorded balance after, so the listener
                        // gets the updated amount without a new query; points are not changed.
                        member.sv_mw_availableamount = model.sv_mrr_amountafter;
                        if (select != null)
                            select(member);
                        // The scan window exists only on the WeChat or Alipay path, so it is
                        // removed only when it was created.
                        if (scanThePayment != null)
                            PublicResources.MainGrid.Children.Remove(scanThePayment);
                        PublicResources.MainGrid.Children.Remove(this);
                        TextPrompt.Show("充值成功", 1000);
                    });
                }
            });
        }

        /// <summary>
        /// 打印充值小票
        /// </summary>
        private void Print(sv_memberrechargerecord model)
        {
            // Fills the receipt from the stored record and the current member: amounts with two
            // decimals, time as year-month-day hours:minutes:seconds, and the cashier as the
            // salesclerk name or, failing that, the user's code name.
            PrintEn pe = new PrintEn();
            pe.title = Global.Setting.UserInfo.sv_us_name;
            pe.belongsToTheStore = Global.Setting.UserInfo.sv_us_name;
            pe.cashier = Global.Setting.Salesclerk.SalesclerkName ?? Global.Setting.UserInfo.sv_code_Name;
            pe.customerName = member.sv_mr_name;
            pe.customerNumber = member.sv_mr_cardno;
            pe.phone = member.sv_mr_mobile;
            pe.paymentMethod = model.sv_mrr_payment;
            pe.topUpAmount = model.sv_mrr_money.ToString("F2");
            pe.givenTheAmountOf = model.sv_mrr_present.ToString("F2");
            pe.beforeTheTopUpAmount = model.sv_mrr_amountbefore.ToString("F2");
            pe.amountAfterRecharge = model.sv_mrr_amountafter.ToString("F2");
            pe.note = model.sv_mrr_desc;
            pe.printTime = model.sv_mrr_date.ToString("yyyy-MM-dd HH:mm:ss");
            // Prints with the "TopUp" layout.
            pe.PrintInfo("TopUp");
        }

        /// <summary>
        /// Closing removes the panel without raising select, so no recharge is reported.
        /// </summary>
        private void cancel_Click(object sender, RoutedEventArgs e)
        {
            PublicResources.MainGrid.Children.Remove(this);
        }

        private void Close_MouseDown(object sender, MouseButtonEventArgs e)
        {
            PublicResources.MainGrid.Children.Remove(this);
        }
    }
}
