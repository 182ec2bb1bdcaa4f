/*
 * Lets the cashier look up a coupon by its redemption code, shows its value, conditions and
 * validity, and hands the chosen coupon back through the funGetCoupon event. Callers set
 * order_receivable so the confirm handler can reject coupons whose minimum spend the order does
 * not reach, and may preset couponModel so the search reruns with its code when the control loads.
 * Confirming with no coupon found raises the event with null.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using MelveLor.common;
using Selvania.BLL;
using Selvania.Model;
using Selvania.Model;
using Newtonsoft.Json;
namespace MelveLor.cashier
{
    /// <summary>
    /// SelectCoupon.xaml 的交互逻辑
    /// </summary>
    public partial class SelectCoupon : UserControl
    {
        public double order_receivable = 0;
        public Selvania.Model.CouponModel couponModel = null;
        public delegate void FunGetCoupon(Selvania.Model.CouponModel couponModel);
        public event FunGetCoupon funGetCoupon = null ;
        public SelectCoupon()
        {
            InitializeComponent();
            Clear();
        }
        private void Clear()
        {
            lblCouponMoney.Text = "";
            lblCouponName.Text = "";
            lblTime.Text = "";
            lblCouponUseConditions.Text = "";
            couponModel = null;

        }

        private void SearchCoupon_SearchEvent(object sender, EventArgs e)
        {
            SearchBoxPlus box = sender as SearchBoxPlus;
            // Clearing first means a failed or empty search leaves couponModel null, so a stale
            // coupon cannot be confirmed.
            Clear();
            if (!string.IsNullOrEmpty(box.Str))
            {
                // The request runs synchronously on the UI thread, and only the first returned
                // coupon is used; the typed code is copied onto it because the Loaded handler uses
                // couponCode to repeat the search.
                Selvania.Model.CheckResult result = DAL.HttpUtils.Get("/Order/GetCouponListByMemberIdOrCouponCode?key=" + Selvania.Common.Global.Setting.Token + "&couponCode=" + box.Str + "&queryType=1");
                if (result.succeed)
                {
                    List<Selvania.Model.CouponModel> list_result = JsonConvert.DeserializeObject<List<Selvania.Model.CouponModel>>(result.values.ToString());
                    if (list_result != null && list_result.Count > 0)
                    {
                        couponModel = list_result[0];
                        couponModel.couponCode = box.Str;
                        // Type 0 shows sv_coupon_money as a face value; any other type shows it
                        // divided by 10 as a discount rate.
                        if (list_result[0].sv_coupon_type == 0)
                            lblCouponMoney.Text = "面值：¥" + list_result[0].sv_coupon_money;
                        else
                            lblCouponMoney.Text = list_result[0].sv_coupon_money / 10 + "折卡";
                        lblCouponName.Text = list_result[0].sv_coupon_name;
                        lblCouponUseConditions.Text = "使用条件：最低消费" + list_result[0].sv_coupon_use_conditions + "元";
                        lblTime.Text = "有效期：" + list_result[0].sv_coupon_bendate.ToString("yyyy-MM-dd") + " 至 " + list_result[0].sv_coupon_enddate.ToString("yyyy-MM-dd");
                    }
                    else
                        PublicResources.MainGrid.Children.Add(new MelveLor.View.Controls.TextPrompt("输入的优惠券核销码不存在或者已经核销！！", 1000));
                }
                else
                    PublicResources.MainGrid.Children.Add(new MelveLor.View.Controls.TextPrompt("输入的优惠券核销码不存在或者已经核销！！", 1000));
            }
        }

        private void Grid_MouseDown_2(object sender, MouseButtonEventArgs e)
        {
            if (couponModel != null)
            {
                // E.g. an order of 80 against a minimum of 100 shows a prompt and keeps the
                // control open without raising the event.
                if (order_receivable < couponModel.sv_coupon_use_conditions)
                {
                    PublicResources.MainGrid.Children.Add(new MelveLor.View.Controls.TextPrompt("当前订单金额不满足该优惠券！！",1000));
                    return;
                }
            }
            if (funGetCoupon != null)
                funGetCoupon(couponModel);
            PublicResources.remove(this);
        }

        private void Grid_MouseDown(object sender, MouseButtonEventArgs e)
        {
            PublicResources.remove(this);
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // The search's Clear resets couponModel before the lookup, so the preset coupon is
            // replaced by freshly fetched data.
            if (couponModel != null)
            {
                SearchCoupon.Str = couponModel.couponCode;
                SearchCoupon_SearchEvent(SearchCoupon, null);
            }
        }

    }
}
