/*
 * The cashier checkout panel prices the shared order, takes up to two payment methods and settles
 * and prints it. CalculatePrice is the central step: it rebuilds every total from
 * PublicResources.orderList.prlist and the selected member, discount, threshold reward, point
 * redemption and rounding rules. It writes the result into receivables and paidin, and
 * Receivables_TextChanged turns the gap between them into change or a second-method amount.
 * Settling goes SettleAccounts_MouseDown, then a scan-payment control or an optional member
 * password, then InputPwd_continueFun, Post_settle and IsSucceedFun. Taste money is taken off each
 * line before posting and added back by RestoreTasteMoney when posting fails or is cancelled.
 * memberRegisterModel, descount, PayTypeDic and the sum fields are shared by all these steps, and
 * most of them end by calling CalculatePrice again.
 */
using BLL;
using BLL.Member;
using Selvania.Common;
using Selvania.IBLL;
using Selvania.Model;
using MelveLor.MainPage;
using MelveLor.OrderList;
using MelveLor.View;
using MelveLor.View.Controls;
using MelveLor.View.Keyboard;
using MahApps.Metro.Controls;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using Model;
using Model.Product;
using Selvania.Model.Map;
using Selvania.BLL;

namespace MelveLor.cashier
{
    /// <summary>
    /// CashierHome.xaml 的交互逻辑
    /// </summary>
    public partial class CashierHome : UserControl
    {
        /// <summary>
        /// Order being settled, taken from PublicResources.orderList when settling starts;
        /// Post_settle sends it and IsSucceedFun reads it for printing, so it must be set before
        /// either runs.
        /// </summary>
        order_list ol;
        /// <summary>
        /// Scan-payment control shown on the second screen; every payment-tab click removes it
        /// first, so at most one is ever attached from here.
        /// </summary>
        MelveLor.NegativeScreen.fukuan fuk = null;

        /// <summary>
        /// 免抹零金额
        /// </summary>
        private decimal feeChange = 0;

        /// <summary>
        /// 整单折扣
        /// </summary>
        decimal? descount;

        /// <summary>
        /// 设置菜品桌位费
        /// </summary>
        public without_list list { get; set; }

        /// <summary>
        /// Business object used from background threads to read the user page config for the
        /// running number and to post the settled order.
        /// </summary>
        IProductBLL _productbll = new ProductBLL();

        /// <summary>
        /// Each payment tab is a reused instance that Init adds back to the panel every time.
        /// CashierHome_MouseDown compares its Index with the Pay enum to choose a behaviour, and
        /// its Tag is copied into lblReceivables or lblDueIn and from there into order_payment.
        /// Cash and StatedCard carry Index 1 and 2, the only pair ClearTabSelect checks for when
        /// both payment slots are full.
        /// </summary>
        readonly MelveLor.OrderList.Tab Cash = new MelveLor.OrderList.Tab()
        {
            IsSizeChanged = true,
            Name = "Cash",
            Index = 1,
            ImageWidth = 35d,
            ImagePath = new BitmapImage(new Uri("/MelveLor;component/image/cashier/现金.png", UriKind.RelativeOrAbsolute)),
            LableContent = "现金",
            Tag = "现金"
        };
        /// <summary>
        /// Stored-value tab; clicking it is refused until a member is chosen, and SearchMember
        /// selects it on its own when the member has a positive balance.
        /// </summary>
        readonly MelveLor.OrderList.Tab StatedCard = new MelveLor.OrderList.Tab()
        {
            IsSizeChanged = true,
            Name = "StatedCard",
            Index = 2,
            ImageWidth = 35d,
            ImagePath = new BitmapImage(new Uri("/MelveLor;component/image/cashier/储值卡.png", UriKind.RelativeOrAbsolute)),
            LableContent = "储值卡",
            Tag = "储值卡"
        };

        /// <summary>
        /// Scan-pay tab; when the second screen exists, clicking it opens the scan control bound to
        /// whichever amount box is labelled with this tab's tag.
        /// </summary>
        readonly MelveLor.OrderList.Tab saomafu = new MelveLor.OrderList.Tab()
        {
            IsSizeChanged = true,
            Name = "saomafu",
            Index = 3,
            ImageWidth = 35d,
            ImagePath = new BitmapImage(new Uri("/MelveLor;component/image/cashier/扫码.png", UriKind.RelativeOrAbsolute)),
            LableContent = "扫码支付",
            Tag = "扫码支付"
        };

        /// <summary>
        /// Handled by the shared "other payment" branch of CashierHome_MouseDown; at settlement its
        /// tag is only sent to the scan dialog when wechatpay is enabled in the user config,
        /// otherwise it is relabelled with a 记账 suffix.
        /// </summary>
        readonly MelveLor.OrderList.Tab wx = new MelveLor.OrderList.Tab()
        {
            IsSizeChanged = true,
            Name = "wx",
            Index = 5,
            ImageWidth = 35d,
            ImagePath = new BitmapImage(new Uri("/MelveLor;component/image/cashier/微信.png", UriKind.RelativeOrAbsolute)),
            LableContent = "微信",
            Tag = "微信"
        };

        /// <summary>
        /// Index 4 sorts before wx's 5, but panel order comes from the order of Add calls in Init,
        /// not from Index; at settlement it follows the same scan-or-relabel rule as wx, keyed on
        /// sv_enable_alipay.
        /// </summary>
        readonly MelveLor.OrderList.Tab zfb = new MelveLor.OrderList.Tab()
        {
            IsSizeChanged = true,
            Name = "zfb",
            Index = 4,
            ImageWidth = 35d,
            ImagePath = new BitmapImage(new Uri("/MelveLor;component/image/cashier/支付宝.png", UriKind.RelativeOrAbsolute)),
            LableContent = "支付宝",
            Tag = "支付宝"
        };

        /// <summary>
        /// Plain payment tab routed to ClearTabSelect group 2 like the other non-cash methods.
        /// </summary>
        readonly MelveLor.OrderList.Tab yhk = new MelveLor.OrderList.Tab()
        {
            IsSizeChanged = true,
            Name = "yhk",
            Index = 6,
            ImageWidth = 35d,
            ImagePath = new BitmapImage(new Uri("/MelveLor;component/image/cashier/银联卡.png", UriKind.RelativeOrAbsolute)),
            LableContent = "银行卡",
            Tag = "银行卡"
        };

        /// <summary>
        /// Plain payment tab, group 2, shown when the p_koubei flag is on or when no payment config
        /// exists.
        /// </summary>
        readonly MelveLor.OrderList.Tab publicPraise = new MelveLor.OrderList.Tab()
        {
            IsSizeChanged = true,
            Name = "publicPraise",
            Index = 11,
            ImageWidth = 35d,
            ImagePath = new BitmapImage(new Uri("/MelveLor;component/image/cashier/口碑.png", UriKind.RelativeOrAbsolute)),
            LableContent = "口碑",
            Tag = "口碑"
        };

        /// <summary>
        /// Plain payment tab, group 2, shown by the p_meituan55 flag or by the default list.
        /// </summary>
        readonly MelveLor.OrderList.Tab shanHui = new MelveLor.OrderList.Tab()
        {
            IsSizeChanged = true,
            Name = "shanHui",
            Index = 12,
            ImageWidth = 35d,
            ImagePath = new BitmapImage(new Uri("/MelveLor;component/image/cashier/闪惠.png", UriKind.RelativeOrAbsolute)),
            LableContent = "闪惠",
            Tag = "闪惠"
        };

        /// <summary>
        /// Plain payment tab, group 2, shown by the p_meituan flag or by the default list.
        /// </summary>
        readonly MelveLor.OrderList.Tab meituan = new MelveLor.OrderList.Tab()
        {
            IsSizeChanged = true,
            Name = "meituan",
            Index = 8,
            ImageWidth = 35d,
            ImagePath = new BitmapImage(new Uri("/MelveLor;component/image/cashier/美团.png", UriKind.RelativeOrAbsolute)),
            LableContent = "美团",
            Tag = "美团"
        };

        /// <summary>
        /// Clicking this tab never selects it; it opens the coupon picker, and the chosen coupon
        /// changes paidin directly.
        /// </summary>
        readonly MelveLor.OrderList.Tab coupon = new MelveLor.OrderList.Tab()
        {
            IsSizeChanged = true,
            Name = "coupon",
            Index = 7,
            ImageWidth = 35d,
            ImagePath = new BitmapImage(new Uri("/MelveLor;component/image/cashier/优惠券.png", UriKind.RelativeOrAbsolute)),
            LableContent = "优惠券",
            Tag = "优惠券"
        };

        /// <summary>
        /// Credit tab; like StatedCard it needs a selected member whose member_id is not "0" before
        /// it can be clicked.
        /// </summary>
        readonly MelveLor.OrderList.Tab onCredit = new MelveLor.OrderList.Tab()
        {
            IsSizeChanged = true,
            Name = "onCredit",
            Index = 13,
            ImageWidth = 35d,
            ImagePath = new BitmapImage(new Uri("/MelveLor;component/image/cashier/赊账.png", UriKind.RelativeOrAbsolute)),
            LableContent = "赊账",
            Tag = "赊账"
        };

        /// <summary>
        /// Toggle tab that Init always adds last; clicking flips its selection without touching
        /// PayTypeDic, in the same way as the print tab.
        /// </summary>
        readonly MelveLor.OrderList.Tab invoice = new MelveLor.OrderList.Tab()
        {
            IsSizeChanged = true,
            Name = "invoice",
            Index = 14,
            ImageWidth = 35d,
            ImagePath = new BitmapImage(new Uri("/MelveLor;component/image/cashier/发票.png", UriKind.RelativeOrAbsolute)),
            LableContent = "发票",
            Tag = "发票"
        };

        /// <summary>
        /// 当前选中的支付方式
        /// </summary>
        Dictionary<int, MelveLor.OrderList.Tab> PayTypeDic = new Dictionary<int, MelveLor.OrderList.Tab>();

        /// <summary>
        /// 价格总和
        /// </summary>
        private decimal sumMonery = 0;
        /// <summary>
        /// orgMonery is the undiscounted total (price × quantity plus taste money) that GetGift's
        /// threshold is checked against; tasteTotalMoney only collects taste money during
        /// CalculatePrice.
        /// </summary>
        private decimal orgMonery = 0, tasteTotalMoney = 0;

        /// <summary>
        /// Read once when the control is built; when true, CalculatePrice skips every per-product
        /// minimum discount and minimum price floor.
        /// </summary>
        public bool ignoreMin = DataHelper.GetUserConfigIsEnable("ReceptionCashierSet", "Cash_Allow_Without_Discount", false);

        /// <summary>
        /// The constructor only hooks Loaded, so all resetting and pricing happens each time the
        /// control is loaded into the visual tree, which in WPF can happen more than once.
        /// </summary>
        public CashierHome()
        {
            InitializeComponent();
            this.Loaded += (a, b) =>
            {
                // Init has to come first because it clears memberRegisterModel and descount, which
                // CalculatePrice reads.
                Init();
                CalculatePrice();
            };
        }

        /// <summary>
        /// Currently chosen member, null for a walk-in sale; only a successful SearchMember sets
        /// it, after the lost, deleted and expired checks pass.
        /// </summary>
        MemberRegisterModel memberRegisterModel = null;

        /// <summary>
        /// Coupon now applied to paidin; SelectCoupon_funGetCoupon reads it to undo that coupon's
        /// effect before applying another one.
        /// </summary>
        CouponModel _couponModel = null;

        /// <summary>
        /// 颜色字符串Conversion to System.Windows.Media.Color类型颜色
        /// </summary>
        /// <param name="color"></param>
        /// <returns></returns>
        private System.Windows.Media.Color HexadecimalToColor(string color)
        {
            // White is the result for a null or empty string.
            System.Windows.Media.Color ShowColor = System.Windows.Media.Color.FromRgb(255, 255, 255);
            if (!string.IsNullOrEmpty(color))
            {
                // Expects "#RRGGBB": the first character is skipped and three two-digit hex pairs
                // follow, so "#FF8000" gives 255,128,0. A shorter string throws
                // ArgumentOutOfRangeException and non-hex digits throw FormatException.
                ShowColor = System.Windows.Media.Color.FromRgb(toByte(int.Parse(color.Substring(1, 2), System.Globalization.NumberStyles.HexNumber)),
               toByte(int.Parse(color.Substring(3, 2), System.Globalization.NumberStyles.HexNumber)),
               toByte(int.Parse(color.Substring(5, 2), System.Globalization.NumberStyles.HexNumber)));
            }
            return ShowColor;
        }
        /// <summary>
        /// 强制转换
        /// </summary>
        /// <param name="i"></param>
        /// <returns></returns>
        private byte toByte(int i)
        {
            // Two hex digits top out at 255, so this cast never wraps for values coming from
            // HexadecimalToColor.
            return (byte)i;
        }

        /// <summary>
        /// 给会员添加标签
        /// </summary>
        /// <param name="str"></param>
        public void AddMemberLable(string str, System.Windows.Media.Color color)
        {
            // The label background is the tag colour itself, and the text is the same colour
            // darkened by getValue so it stays readable on that background.
            Label l = new Label();
            l.Margin = new Thickness(5, 5, 5, 5);
            l.Content = str;
            l.FontSize = 18;
            l.Background = new SolidColorBrush(color);
            // Each channel loses 100, so (255,128,0) becomes (155,28,0).
            color = System.Windows.Media.Color.FromRgb(getValue(color.R), getValue(color.G), getValue(color.B));
            l.Foreground = new SolidColorBrush(color);
            memberlable.Children.Add(l);
        }
        private byte getValue(byte b)
        {
            // The byte is promoted to int, so the subtraction cannot underflow; any channel of 100
            // or less clamps to 0.
            if (b - 100 > 0)
            {
                return (byte)(b - 100);
            }
            else
                return 0;
        }
        /// <summary>
        /// When commission is enabled, the employee list is fetched off the UI thread and added
        /// through the dispatcher; otherwise the selector is collapsed.
        /// </summary>
        private void employees_Loaded(object sender, RoutedEventArgs e)
        {
            if (Global.Setting.UserInfo.sv_isopen_commission)
            {
                employees.Visibility = System.Windows.Visibility.Visible;
                ThreadHelper.CreateThread(() =>
                {
                    List<EmployeeModel> elist = new Selvania.BLL.EmployeeBLL().GetEmployeePageList();
                    // A null list leaves the selector visible but with no new entries.
                    if (elist == null) return;
                    DispatcherHelper.Invoke(() =>
                    {
                        foreach (EmployeeModel em in elist)
                        {
                            employees.Add(new Employees(em));
                        }
                    }, DispatcherPriority.Normal);
                }, ThreadPriority.Normal);
            }
            else
                employees.Visibility = System.Windows.Visibility.Collapsed;
        }

        /// <summary>
        /// Runs on the UI thread after the server accepts the order. It optionally prints the
        /// receipt, kitchen tickets and labels, clears the second screen, resets the order's table
        /// grade and product flags, and navigates away.
        /// </summary>
        public void IsSucceedFun()
        {
            //开线程打印
            list = null;
            if (PublicResources.CounterMain != null)
            {
                PublicResources.CounterMain.remarks.Text = "";
            }

            // Printing depends only on the print tab, which Init selects by default.
            if (print.IsSelect)
            {
                Print.PrintEn pe = new Print.PrintEn();
                // Falls back to the account's code name when no salesclerk name is set.
                pe.cashier = Global.Setting.Salesclerk.SalesclerkName ?? Global.Setting.UserInfo.sv_code_Name;
                pe.orderTime = ol.sv_creation_date.ToString("yyyy-MM-dd HH:mm:ss");
                pe.printTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                pe.oddNmbers = ol.order_running_id;

                // Guest count is printed only when positive; a table number replaces the daily
                // serial number when the order has one.
                if (ol.sv_person_num > 0)
                {
                    pe.personNum = ol.sv_person_num.ToString();
                }
                if (!string.IsNullOrEmpty(ol.sv_catering_grade))
                {
                    pe.tableNumber = ol.sv_catering_grade;
                }
                else
                    pe.everydaySerialnumber = ol.everyday_serialnumber;//每日流水号
                pe.originalDesk = ol.sv_catering_grade;

                // Placeholder; amount is overwritten with the summed quantity once the product
                // loop ends.
                pe.amount = "1";
                // The member block prints only when the member has an id and the order carries a
                // real card number, which settlement sets to member_id or "0".
                if (memberRegisterModel != null && !string.IsNullOrWhiteSpace(memberRegisterModel.member_id) && !string.IsNullOrWhiteSpace(ol.user_cardno) && ol.user_cardno != "0")
                {
                    ol.sv_mr_name = memberRegisterModel.sv_mr_name;
                    pe.customerName = memberRegisterModel.sv_mr_name + "(" + memberRegisterModel.sv_ml_commondiscount + "折)";
                    pe.customerNumber = memberRegisterModel.sv_mr_cardno;
                    pe.integral = ol.order_integral.ToString();
                    pe.integralSum = (memberRegisterModel.sv_mw_sumpoint + ol.order_integral).ToString();
                    // The printed balance is the balance before settling minus what this order
                    // took from stored value in either slot; a balance of 500 with 120 on stored
                    // value and 待收 second gives 380.
                    decimal pmoney = memberRegisterModel.sv_mw_availableamount;
                    if (ol.order_payment == "储值卡")
                    {
                        pmoney -= ol.order_money;
                    }
                    if (ol.order_payment2 == "储值卡")
                    {
                        pmoney -= ol.order_money2;
                    }
                    pe.sv_mw_availableamount = pmoney.ToString();
                }
                pe.phone = Global.Setting.UserInfo.sv_us_phone;
                pe.address = Global.Setting.UserInfo.address;

                // The product loop builds three outputs: listTab rows for the full receipt as
                // "qty,name,price,id|ip|port,total", allPro rows for kitchen counting, and newPro,
                // which groups kitchen rows per printer ip or per dish.
                List<string> listTab = new List<string>();
                double amount = 0;
                Dictionary<string, string> newPro = new Dictionary<string, string>();
                decimal Total = 0;
                int i = 0;
                List<string> allPro = new List<string>();
                string tstring = string.Empty;
                foreach (order_product product in ol.prlist)
                {
                    // Only lines whose order_stutia is 0 are printed at all.
                    if (product.order_stutia != 0) continue;
                    i++;
                    string tab = string.Empty;
                    string tab2 = string.Empty;
                    List<sv_combination_barcode> combinationlist = null;
                    // Combination data is parsed only when it is present, non-empty and not the
                    // empty JSON array "[]".
                    if (product.combination_new != null && !string.IsNullOrEmpty(product.combination_new.ToString()) && product.combination_new.ToString() != "[]")
                    {
                        combinationlist = JsonConvert.DeserializeObject<List<sv_combination_barcode>>(product.combination_new.ToString());
                    }
                    // tab builds the receipt row and tab2 the kitchen row; carry is the receipt's
                    // name column, which also gets the price-floor and discount notes that kitchen
                    // rows leave out.
                    tab = tab + product.product_num + ",";
                    amount = amount + product.product_num;

                    tab2 = tab2 + product.product_num + ",";
                    string carry = string.Empty;
                    // Type 2 products, whose combination items are expanded below, get a '#'
                    // prefix on both receipt and kitchen rows.
                    carry = carry + (product.sv_product_type == 2 ? "#" : "") + product.product_name;
                    tab2 = tab2 + (product.sv_product_type == 2 ? "#" : "") + product.product_name;


                    // The unit is shown in brackets for every type except 2.
                    if (product.sv_product_type != 2 && !string.IsNullOrWhiteSpace(product.sv_p_unit))
                    {
                        carry = carry + "(" + product.sv_p_unit + ")";
                        tab2 = tab2 + "(" + product.sv_p_unit + ")";
                    }

                    // Only one price note is added, in priority order: minimum discount, then
                    // minimum price, then member price, and member price only when a member is
                    // chosen.
                    if (product.sv_p_mindiscount != null && product.sv_p_mindiscount > 0)
                    {
                        carry = carry + "/最低折" + product.sv_p_mindiscount + "折";
                    }
                    else if (product.sv_p_minunitprice != null && product.sv_p_minunitprice > 0)
                    {
                        carry = carry + "/最低价" + product.sv_p_minunitprice;
                    }
                    else if (product.sv_p_memberprice != null && product.sv_p_memberprice > 0 && memberRegisterModel != null)
                    {
                        carry = carry + "/会员价" + product.sv_p_memberprice;
                    }

                    // A fractional discount is shown in tenths, so 0.85 prints as "8.5折"; a value
                    // of 0 or 1 adds nothing.
                    if (product.product_discount > 0 && product.product_discount < 1)
                    {
                        carry = carry + "/" + (product.product_discount * 10).ToString("0.##") + "折";
                    }
                    // Wait-to-call and gift flags are added to both the receipt and the kitchen
                    // name.
                    if (product.sv_is_rouse == 1)
                    {
                        carry = carry + "[等叫]";
                        tab2 = tab2 + "[等叫]";
                    }
                    if (product.sv_product_is_give)
                    {
                        carry = carry + "[赠]";
                        tab2 = tab2 + "[赠]";
                    }


                    foreach (OrderProductTasteModel taste in product.ProductTasteList)
                    {
                        tab2 = tab2 + "[" + taste.sv_taste_data_name + "]";
                    }



                    carry = carry + (product.order_stutia == (int)StatusModel.已退 ? "[退]" : "");
                    tab2 = tab2 + (product.order_stutia == (int)StatusModel.已退 ? "[退]" : "");
                    tab = tab + carry + ",";
                    // The receipt row's price is the unit price, and its total includes the line's
                    // taste money.
                    tab = tab + product.product_price.ToString("0.##");
                    tab = tab + "," + product.product_id + "|" + product.sv_printer_ip + "|" + product.sv_printer_port;
                    tab = tab + "," + (product.product_total + product.sv_taste_total_money).ToString("0.##");
                    // The printed total adds price × quantity plus taste money for normal lines;
                    // pe.coupon is later derived as this total minus the order receivable.
                    if (product.order_stutia == (int)StatusModel.正常)
                    {
                        Total += product.product_price * Convert.ToDecimal(product.product_num) + product.sv_taste_total_money;
                    }

                    // Each product row is followed by its taste rows and then its combination
                    // rows; the empty quantity and the trailing empty fields keep the comma column
                    // layout.
                    listTab.Add(tab);
                    //口味添加
                    foreach (OrderProductTasteModel taste in product.ProductTasteList)
                    {
                        listTab.Add(",[" + taste.sv_taste_data_name + "]," + taste.sv_taste_price.ToString("F2") + ",,");
                    }
                    if (combinationlist != null && combinationlist.Count > 0)
                    {
                        foreach (sv_combination_barcode bc in combinationlist)
                        {
                            // A component's printed quantity is its per-set count times the
                            // product quantity, so 2 per set on a quantity of 3 prints ×6.
                            listTab.Add(",(套)" + bc.sv_p_name + "×" + (bc.product_number * product.product_num) + "," + bc.add_price.ToString("F2") + ",,");
                            if (bc.listTaste != null && bc.listTaste.Count > 0)
                            {
                                foreach (CashierTasteInfoModel twm in bc.listTaste)
                                {
                                    listTab.Add(",[" + twm.Name + "]," + twm.Price.ToString("F2") + ",,");
                                }
                            }
                        }
                    }



                    // For type 2 products the printer field is the placeholder '^', which is later
                    // replaced with each component's printer.
                    tab2 = tab2 + "," + product.product_price.ToString("0.##");
                    tab2 = tab2 + "," + (product.sv_product_type != 2 ? product.product_id + "|" + product.sv_printer_ip + "|" + product.sv_printer_port : "^");
                    tab2 = tab2 + "," + (product.product_total + product.sv_taste_total_money).ToString("0.##");
                    // 'ю' separates the kitchen row from its remark; the print thread splits on it
                    // to gather the notes.
                    tab2 = tab2 + "ю" + product.sv_remark;
                    if (!string.IsNullOrEmpty(product.sv_remark))
                        tstring = tstring + product.sv_remark + ";";

                    // A null ip becomes "" so it can serve as a dictionary key, since Dictionary
                    // rejects null keys.
                    if (product.sv_printer_ip == null)
                        product.sv_printer_ip = "";
                    // Only newly added lines reach kitchen printing, and lines with both category
                    // id and product id 0 are skipped as well.
                    if (product.new_add == false)
                        continue;
                    if (product.productcategory_id == 0 && product.product_id == 0)
                        continue;
                    allPro.Add(tab2);
                    // A combination product is printed per component: each component row goes to
                    // that component's printer, and the parent row is copied with '^' replaced by
                    // the component's id|ip|port.
                    if (product.sv_product_type == 2)
                    {
                        if (combinationlist != null && combinationlist.Count > 0)
                        {
                            int t = 0;
                            foreach (sv_combination_barcode bc in combinationlist)
                            {
                                // i also advances for each component so that the per-dish keys
                                // used under DishIsPrintedOnce stay unique.
                                i++;

                                string s = bc.sv_p_name;
                                if (bc.listTaste != null && bc.listTaste.Count > 0)
                                {
                                    foreach (CashierTasteInfoModel twm in bc.listTaste)
                                    {
                                        s = s + "[" + twm.Name + "]";
                                    }
                                }
                                string addpro = (bc.product_number * product.product_num) + ",(套)" + s + "," + bc.add_price.ToString("F2") + "," + bc.product_list_id + "|" + bc.sv_printer_ip + "|" + bc.sv_printer_port + ",";
                                allPro.Add(addpro);
                                string ac = tab2.Replace("^", bc.product_list_id + "|" + bc.sv_printer_ip + "|" + bc.sv_printer_port);
                                // With DishIsPrintedOnce each component becomes its own ticket
                                // keyed by i; otherwise rows are grouped by printer ip and joined
                                // with '△'.
                                if (DataHelper.GetUserConfigIsEnable("DishIsPrintedOnce", "DishIsPrintedOnce", false))
                                {
                                    newPro.Add(i + "", ac + "△" + addpro);
                                }
                                else
                                {
                                    if (bc.sv_printer_ip == null)
                                        bc.sv_printer_ip = "";
                                    if (newPro.ContainsKey(bc.sv_printer_ip))
                                    {
                                        // When the printer already has rows, the parent row is
                                        // appended only for the first component (t == 0); a
                                        // printer seen for the first time always gets the parent
                                        // before the component. For example, components A and B
                                        // both on printer X, which already holds another dish,
                                        // give "…△parent△A△B".
                                        if (t == 0)
                                        {
                                            newPro[bc.sv_printer_ip] = newPro[bc.sv_printer_ip] + "△" + ac;
                                        }
                                        newPro[bc.sv_printer_ip] = newPro[bc.sv_printer_ip] + "△" + addpro;
                                    }
                                    else
                                    {
                                        newPro.Add(bc.sv_printer_ip, ac);
                                        newPro[bc.sv_printer_ip] = newPro[bc.sv_printer_ip] + "△" + addpro;
                                    }
                                }
                                t++;
                            }
                        }
                    }
                    else
                    {
                        // Non-combination rows use the same rule: a ticket per dish when
                        // DishIsPrintedOnce is on, otherwise one '△'-joined ticket per printer ip.
                        if (DataHelper.GetUserConfigIsEnable("DishIsPrintedOnce", "DishIsPrintedOnce", false))
                        {
                            newPro.Add(i + "", tab2);
                        }
                        else
                        {
                            if (newPro.ContainsKey(product.sv_printer_ip))
                            {
                                newPro[product.sv_printer_ip] = newPro[product.sv_printer_ip] + "△" + tab2;
                            }
                            else
                                newPro.Add(product.sv_printer_ip, tab2);
                        }
                    }
                }

                // The discount line prints only when the summed list total is above the
                // receivable.
                pe.total = Total.ToString("0.##");
                pe.coupon = (Total - ol.order_receivable) > 0 ? (Total - ol.order_receivable).ToString("0.##") : "";
                // Change prints only when positive.
                if (ol.sv_give_change > 0)
                    pe.change = ol.sv_give_change.ToString("0.##");
                pe.paymentMethod = ol.order_payment + "(" + ol.order_money + ")";
                // The second method is appended unless its label is still the 待收 placeholder.
                if (ol.order_payment2 != "待收")
                    pe.paymentMethod = pe.paymentMethod + ";" + ol.order_payment2 + "(" + ol.order_money2 + ")";
                pe.note = ol.sv_remarks;
                pe.paidIn = ol.order_receivable.ToString("0.##");
                // Counts kitchen tickets as they print so each can show its position out of
                // allPro.Count.
                int overNum = 0;//已划分份数


                pe.TabList = listTab;
                pe.amount = amount.ToString();
                pe.title = Global.Setting.UserInfo.sv_us_name + (ol.IsAntiSettlement ? "(反结)" : "");

                // Kitchen tickets print on a background thread and only in catering mode. Every
                // newPro entry reuses the same pe object and overwrites its rows, amount, title
                // and note before calling PrintInfo.
                ThreadHelper.CreateThread(() =>
                {
                    if (Global.Setting.IsCatering)
                    {
                        foreach (KeyValuePair<string, string> pro in newPro)
                        {
                            overNum++;
                            string carry = string.Empty;
                            // '△' splits a ticket into rows and 'ю' splits each row from its
                            // remark; non-empty remarks are joined with ';' into the note.
                            string[] values = pro.Value.Split('△');
                            List<string> twList = new List<string>();
                            foreach (string vc in values)
                            {
                                string[] vcs = vc.Split('ю');
                                if (vcs.Length >= 2 && !string.IsNullOrEmpty(vcs[1]))
                                {
                                    carry = carry + vcs[1] + ";";
                                    pe.note = vcs[1];
                                }
                                twList.Add(vcs[0]);
                                pe.TabList = new List<string>() { vcs[0] };
                                pe.amount = 1.ToString();
                            }
                            if (!string.IsNullOrEmpty(carry))
                            {
                                pe.note = carry;
                            }
                            // The ticket's rows are every piece before its 'ю' remark.
                            pe.TabList = twList;
                            // Shows row count and position, for example "3(2/5)" for a 3-row
                            // ticket that is the second, with 5 kitchen rows counted in all.
                            pe.amount = twList.Count.ToString() + "(" + overNum + "/" + allPro.Count + ")";
                            pe.title = "厨打分单";

                            pe.PrintInfo("KitchenPlaySingle");
                        }

                    }
                }, ThreadPriority.Normal);

                #region 打印结账单
                // Receipts are collected here and printed together at the end; the eight-inch
                // checkout receipt is always first.
                List<KeyValuePair<Selvania.Model.PageInfo, PrinterTemplateType>> kvs = new List<KeyValuePair<Selvania.Model.PageInfo, PrinterTemplateType>>();
                var printerData = ol.ToPrinterTemplateData(Global.Setting.UserInfo, memberRegisterModel);
                printerData.Title = ol.IsAntiSettlement ? "反结账单" : "结账单";
                var template = printerData.ToTemplate(PrinterTemplateType.八寸);

                kvs.Add(new KeyValuePair<Selvania.Model.PageInfo, PrinterTemplateType>(template, PrinterTemplateType.八寸));

                if (Global.Setting.IsCatering)
                {
                    var totalProlist = ol.prlist;
                    // prlist is swapped to only the new lines to build the kitchen summary and
                    // label data, then restored, because later code in this method reads the full
                    // list again.
                    var newProlist = ol.prlist.Where(q => q.new_add).ToList();
                    if (newProlist.Count > 0)
                    {
                        ol.prlist = newProlist;
                        printerData = ol.ToPrinterTemplateData(Global.Setting.UserInfo, null);
                        printerData.Title = "厨打总单";
                        template = printerData.ToTemplate(PrinterTemplateType.扫码小票打印);

                        kvs.Add(new KeyValuePair<Selvania.Model.PageInfo, PrinterTemplateType>(template, PrinterTemplateType.扫码小票打印));

                        var labelTemplates = ol.ToLabelTemplateData(Global.Setting.UserInfo);

                        ol.prlist = totalProlist;

                        foreach (var item in labelTemplates)
                        {
                            // Each label entry is printed twice, once with each of the two label
                            // template types.
                            var label = item.Key.ToTemplate(PrinterTemplateType.标签打印);
                            Print.PrintEn.Print(label, PrinterTemplateType.标签打印, item.Value);

                            label = item.Key.ToTemplate(PrinterTemplateType.标签);
                            Print.PrintEn.Print(label, PrinterTemplateType.标签, item.Value);
                        }
                    }

                }
                // Printing follows list order: the checkout receipt, then the kitchen summary if
                // one was added.
                kvs.ForEach(item =>
                {
                    Print.PrintEn.Print(item.Key, item.Value);
                });
                #endregion

            }
            // The second screen is cleared whether or not printing ran.
            if (PublicResources.Windows2 != null)
            {
                PublicResources.Windows2.clear();
            }
            TextPrompt.Show("", 3000);
            // Table grade is cleared and every line passes through SetMinqing before the view
            // changes.
            ol.sv_catering_grade = string.Empty;
            ol.prlist.ForEach(item => DataHelper.SetMinqing(item, false, true));
            // Dinner mode tells the server to refresh tables, reloads the table page and switches
            // to it; other modes return to the ordering view.
            if (Global.Setting.IsDinner)
            {
                PublicResources.SendSocket("common_by_shop_refresh_desk_server");
                //餐饮模式：跳转餐台类目
                PublicResources.homePageTable.Load();
                (PublicResources.ParentWindow as MainWindow).select("餐台");
            }
            else
            {
                (PublicResources.ParentWindow as MainWindow).select("点餐");
            }
        }

        /// <summary>
        /// Undoes the previous coupon and then applies the new one on paidin's text, parsed as a
        /// double. A cash coupon subtracts its money, and a discount coupon treats its money as a
        /// percentage (80 means × 0.8), undone by × 100 / 80. Example: paidin 100 with an 80%
        /// coupon gives 80; switching to a 10-off coupon first restores 100, then gives 90.
        /// Choosing the same record again changes nothing, and choosing null only undoes.
        /// </summary>
        private void SelectCoupon_funGetCoupon(CouponModel couponModel)
        {
            //判断修改之前是否有优惠券，有优惠券拿之前优惠券对象还原修改数据
            if (_couponModel != null && (couponModel == null || couponModel.sv_record_id != _couponModel.sv_record_id))
            {
                //如果是抵现
                if (_couponModel.sv_coupon_type == (int)ActivitesType.抵现)
                {
                    paidin.Text = (Convert.ToDouble(paidin.Text) + _couponModel.sv_coupon_money).ToString();
                }
                else//是折扣
                {
                    paidin.Text = (Convert.ToDouble(paidin.Text) * 100 / _couponModel.sv_coupon_money).ToString();
                }
            }

            //新选了优惠券，或换了另一张优惠券时重新计算
            if ((couponModel != null && _couponModel == null) || ((couponModel != null && _couponModel != null) && !(couponModel.sv_record_id == _couponModel.sv_record_id)))
            {//判断选中的优惠券是抵现 还是折扣优惠券
                // The earlier block already removed the old coupon, so this applies the new one to
                // a paidin with no coupon in it.
                if (couponModel.sv_coupon_type == (int)ActivitesType.抵现)
                {
                    paidin.Text = (Convert.ToDouble(paidin.Text) - couponModel.sv_coupon_money).ToString(); //实收金额减去优惠券抵折额
                }
                else
                {//如果是折扣
                    paidin.Text = (Convert.ToDouble(paidin.Text) * couponModel.sv_coupon_money / 100).ToString(); //实收金额乘以折扣
                }
            }
            // Stored even when null, so a later pick has nothing to undo.
            _couponModel = couponModel;
        }

        /// <summary>
        /// Resets the member display, order discount and payment choices. It rebuilds the payment
        /// tabs with Cash and StatedCard first, then the configured or default set, then invoice,
        /// rewires their click handler, and selects Cash and print.
        /// </summary>
        public void Init()
        {
            // Clearing the member here is what makes every reload start as a walk-in sale.
            memberRegisterModel = null;
            imageBrush2.ImageSource = new BitmapImage(new Uri("pack://application:,,,/MelveLor;component/image/cashier/员工默认头像.png", UriKind.Absolute));
            jiFenDiXian.Visibility = Visibility.Collapsed;
            jiFenDiXian.IsChecked = false;
            memberlable.Children.Clear();
            searchTB.Text = sv_mr_name.Text = sv_mr_cardno.Text = sv_mr_birthday.Text = sv_mw_sumamount.Text
                = sv_mw_availableamount.Text = sv_mw_availablepoint.Text = sv_ml_name.Text = sv_ml_commondiscount.Text = "";
            // top_bar is hidden in dinner mode when a table-fee list with an id has been set;
            // nothing in this method makes it visible again.
            if (list != null && list.sv_without_list_id > 0 && Global.Setting.IsDinner)
                top_bar.Visibility = Visibility.Collapsed;

            descount = null;
            // The read-card button is shown only when the card-reader port setting is enabled.
            if (!DataHelper.GetUserConfigIsEnable("SetTardware", "SetTardware_port", false))
                redCard.Visibility = Visibility.Collapsed;
            // The tab fields are reused instances, and WPF refuses to add an element that already
            // has a parent, so the panel has to be emptied before they are added back.
            ModePaymentPanel.Children.Clear();

            ModePaymentPanel.Children.Add(Cash);
            ModePaymentPanel.Children.Add(StatedCard);
            // A stored PaymentPattern JSON turns each optional tab on or off; without an enabled,
            // non-empty config, all nine optional tabs are shown.
            var config = DataHelper.GetUserConfigDetail("CashPaymentMethod", "CashPaymentMethodConfig");
            if (config != null && config.sv_detail_is_enable && !string.IsNullOrEmpty(config.sv_detail_value))
            {
                var model = JsonConvert.DeserializeObject<PaymentPattern>(config.sv_detail_value);
                if (model.p_scanpay)
                {
                    ModePaymentPanel.Children.Add(saomafu);
                }
                if (model.p_weChatpay)
                {
                    ModePaymentPanel.Children.Add(wx);
                }
                if (model.p_alipay)
                {
                    ModePaymentPanel.Children.Add(zfb);
                }
                if (model.p_bank)
                {
                    ModePaymentPanel.Children.Add(yhk);
                }
                if (model.p_koubei)
                {
                    ModePaymentPanel.Children.Add(publicPraise);
                }
                if (model.p_meituan55)
                {
                    ModePaymentPanel.Children.Add(shanHui);
                }
                if (model.p_meituan)
                {
                    ModePaymentPanel.Children.Add(meituan);
                }
                if (model.p_coupon)
                {
                    ModePaymentPanel.Children.Add(coupon);
                }
                if (model.p_shezhang)
                {
                    ModePaymentPanel.Children.Add(onCredit);
                }

                // Each enabled custom payment gets a new Tab with Index 17, and its configured
                // name becomes the tag and so the payment label.
                if (model.c_custorm_payment != null && model.c_custorm_payment.Count > 0)
                {
                    foreach (var item in model.c_custorm_payment)
                    {
                        if (item.enable)
                        {
                            var tab = new Tab
                            {
                                IsSizeChanged = true,
                                LableContent = item.name,
                                Tag = item.name,
                                Index = 17
                            };
                            // Known icon codes map to bundled images; an unknown code leaves the
                            // tab without an image.
                            if (item.icon == "xe636;")
                                tab.ImagePath = new BitmapImage(new Uri("/MelveLor;component/image/cashier/扫码.png", UriKind.RelativeOrAbsolute));
                            else if (item.icon == "xe607;")
                                tab.ImagePath = new BitmapImage(new Uri("/MelveLor;component/image/cashier/优惠券.png", UriKind.RelativeOrAbsolute));
                            else if (item.icon == "xe61a;")
                                tab.ImagePath = new BitmapImage(new Uri("/MelveLor;component/image/cashier/美团.png", UriKind.RelativeOrAbsolute));
                            else if (item.icon == "xe65f;")
                                tab.ImagePath = new BitmapImage(new Uri("/MelveLor;component/image/cashier/口碑.png", UriKind.RelativeOrAbsolute));
                            else if (item.icon == "xe600;")
                                tab.ImagePath = new BitmapImage(new Uri("/MelveLor;component/image/cashier/闪惠.png", UriKind.RelativeOrAbsolute));
                            else if (item.icon == "xe627;")
                                tab.ImagePath = new BitmapImage(new Uri("/MelveLor;component/image/cashier/银联卡.png", UriKind.RelativeOrAbsolute));


                            ModePaymentPanel.Children.Add(tab);

                        }
                    }
                }
            }
            else
            {
                // Default set used when no payment config is available.
                ModePaymentPanel.Children.Add(saomafu);
                ModePaymentPanel.Children.Add(wx);
                ModePaymentPanel.Children.Add(zfb);
                ModePaymentPanel.Children.Add(yhk);
                ModePaymentPanel.Children.Add(publicPraise);
                ModePaymentPanel.Children.Add(shanHui);
                ModePaymentPanel.Children.Add(meituan);
                ModePaymentPanel.Children.Add(coupon);
                ModePaymentPanel.Children.Add(onCredit);


            }


            // Invoice is always the last tab, whichever branch ran above.
            ModePaymentPanel.Children.Add(invoice);



            // Removing the handler before adding it stops repeated Init calls from stacking
            // handlers on the reused tabs; this covers every Tab found under ModePayment.
            var tabs = ModePayment.FindChildren<MelveLor.OrderList.Tab>();
            foreach (var tab in tabs)
            {
                tab.MouseDown -= CashierHome_MouseDown;
                tab.MouseDown += CashierHome_MouseDown;
            }

            //默认选中的为：现金
            setSelect(Cash);
            // PayTypeDic must mirror what is selected: slot 1 holds Cash, matching the setSelect
            // call just above.
            PayTypeDic.Clear();
            PayTypeDic.Add(1, Cash);
            // The print toggle starts selected on each load, so IsSucceedFun prints unless it is
            // switched off.
            setSelect(print);
        }


        /// <summary>
        /// Click handler for all payment tabs. SearchMember also calls it directly with a null
        /// event, so it must never read e.
        /// </summary>
        void CashierHome_MouseDown(object sender, MouseButtonEventArgs e)
        {
            //如果当前页面存在会员支付密码验证页面就remove掉
            PublicResources.remove(fuk);

            // Every branch below is chosen by tab.Index, compared with the Pay enum.
            MelveLor.OrderList.Tab tab = sender as MelveLor.OrderList.Tab;

            #region 储值卡底层验证
            //如果点击的是储值卡支付方式，没有选择会员，弹出提示：请选择会员
            if ((tab.Index == Convert.ToInt32(Pay.储值卡) || tab.Index == Convert.ToInt32(Pay.赊账)) && (memberRegisterModel == null || memberRegisterModel.member_id == "0"))
            {
                PublicResources.MainGrid.Children.Add(new TextPrompt("请选择会员", 1000));
                return;
            }
            #endregion

            // Cash and stored value are group 1, scan pay and the other methods group 2; in
            // combined payment these are the two slots.
            if (tab.Index == Convert.ToInt32(Pay.现金) || tab.Index == Convert.ToInt32(Pay.储值卡))
            {
                ClearTabSelect(1, tab);
            }
            else if (tab.Index == Convert.ToInt32(Pay.扫码支付))
            {
                // ClearTabSelect updates the labels before the check below, so the scan control
                // binds to the amount box that now carries the scan tag, receivables first.
                ClearTabSelect(2, tab);

                if (!(PublicResources.Windows2 is null))
                {
                    //扫码支付
                    if (lblReceivables.Text.ToString().IndexOf("扫码支付") >= 0)
                    {
                        fuk = new MelveLor.NegativeScreen.fukuan(receivables);

                        PublicResources.Windows2.content.Children.Add(fuk);
                    }
                    else if (lblDueIn.Text.ToString().IndexOf("扫码支付") >= 0)
                    {
                        fuk = new MelveLor.NegativeScreen.fukuan(DueIn);
                        PublicResources.Windows2.content.Children.Add(fuk);
                    }

                }

            }
            else if (tab.Index == Convert.ToInt32(Pay.自定义支付方式) || tab.Index == Convert.ToInt32(Pay.微信) || tab.Index == Convert.ToInt32(Pay.银行卡) || tab.Index == Convert.ToInt32(Pay.口碑) || tab.Index == Convert.ToInt32(Pay.闪惠) || tab.Index == Convert.ToInt32(Pay.赊账) || tab.Index == Convert.ToInt32(Pay.支付宝) || tab.Index == Convert.ToInt32(Pay.美团))
            {
                ClearTabSelect(2, tab);
            }
            else if (tab.Index == Convert.ToInt32(Pay.优惠券))
            {
                // The coupon picker needs a numeric paidin; the pattern allows digits with at most
                // one dot and refuses a lone ".", and an empty value is caught first.
                if (string.IsNullOrEmpty(paidin.Text))
                {
                    PublicResources.MainGrid.Children.Add(new TextPrompt(paidin.Text + ",必须输入数字", 1000));
                    return;
                }

                if (paidin.Text == "." || !Regex.IsMatch(paidin.Text, @"^\d*[.]?\d*$"))
                {
                    PublicResources.MainGrid.Children.Add(new TextPrompt("修改后的实收金额，只能输入数字", 1000));
                    return;
                }


                // The picker gets the current amount and coupon; the result returns through
                // SelectCoupon_funGetCoupon.
                SelectCoupon sc = new SelectCoupon();
                sc.order_receivable = Convert.ToDouble(paidin.Text); //传入应收金额
                sc.couponModel = _couponModel;

                //选择之后的优惠券
                sc.funGetCoupon += SelectCoupon_funGetCoupon;
                PublicResources.MainGrid.Children.Add(sc);
            }
            else if (tab.Index == Convert.ToInt32(Pay.打印) || tab.Index == Convert.ToInt32(Pay.发票))
            {
                // Print and invoice are independent toggles and never enter PayTypeDic.
                if (tab.IsSelect)
                {
                    setUnSelect(tab);
                }
                else
                {
                    setSelect(tab);
                }
            }
            else if (tab.Index == Convert.ToInt32(Pay.钱箱))
            {
                // Sends an empty PrintDocument to the default printer.
                System.Drawing.Printing.PrintDocument PrintDocument1 = new System.Drawing.Printing.PrintDocument();
                PrintDocument1.Print();
            }
            else if (tab.Index == Convert.ToInt32(Pay.折扣))
            {
                // A salesclerk is refused only when permissions are activated and change_Receive
                // is false; a null permission object allows the action.
                if (Global.Setting.Salesclerk.Permission != null)
                {
                    JObject permission = Global.Setting.Salesclerk.Permission;
                    if (permission.GetValue<bool>("FrontManage.isActivate") && !permission.GetValue<bool>("FrontManage.change_Receive"))
                    {
                        PublicResources.MainGrid.Children.Add(new TextPrompt("您没有操作折扣的权限，请联系管理员", 1000));
                        return;
                    }
                }
                // The keypad works in tenths: the current 0.85 shows as 8.5 and no discount as 10,
                // and Verify accepts 0 to 10.
                new KeypadOfNumber(descount.HasValue ? descount.Value * 10 : 10)
                {
                    Confirm = (val) =>
                    {
                        // Converts back to a fraction (8.5 becomes 0.85) and reprices every
                        // discountable line with it.
                        descount = val / 10;
                        CalculatePrice();
                    },
                    Verify = (val) => new ResultInfo<bool> { Msg = "请输入[0-10]之间的数字", IsSucc = val >= 0 && val <= 10 }
                }.Show();
            }
            else if (tab.Index == Convert.ToInt32(Pay.组合支付))
            {
                // Flips combined payment, resets both labels, empties both slots and puts Cash
                // back in slot 1, so entering or leaving combined mode always starts from Cash.
                tab.IsSelect = !tab.IsSelect;

                lblDueIn.Text = "待收";
                lblReceivables.Text = "现金";

                if (tab.IsSelect) setSelect(tab); else setUnSelect(tab);
                if (PayTypeDic.ContainsKey(1)) { setUnSelect(PayTypeDic[1]); PayTypeDic.Remove(1); }
                if (PayTypeDic.ContainsKey(2)) { setUnSelect(PayTypeDic[2]); PayTypeDic.Remove(2); }
                setSelect(Cash);
                if (PayTypeDic.ContainsKey(1))
                    PayTypeDic[1] = Cash;
                else
                    PayTypeDic.Add(1, Cash);

            }
        }

        /// <summary>
        /// 清除其它相关的选项：1与2为支付方式，3为其它
        /// 保证最多只存在两个数据：PayTypeDic = { {1: obj1}, {2, obj2} }
        /// </summary>
        /// <param name="groupId"></param>
        /// <param name="operTab"></param>
        void ClearTabSelect(int groupId, MelveLor.OrderList.Tab operTab)
        {
            //如果为组合支付方式，需要单独处理
            if (CombinationOfPay.IsSelect)
            {
                //判断当前是否已经达到最大支付方式数据（即已存在两个数据）
                if (PayTypeDic.Count == 2 && ((PayTypeDic[1].Index == 1 && PayTypeDic[2].Index == 2)
                    || (PayTypeDic[1].Index == 2 && PayTypeDic[2].Index == 1)))
                {
                    // In combined mode with Cash and StatedCard filling both slots, the click is
                    // redirected to whichever slot already holds the clicked tab. For example,
                    // StatedCard in slot 1 and Cash in slot 2 with Cash clicked (group 1) means
                    // groupId becomes 2.
                    if (PayTypeDic[1].Index == operTab.Index)
                        groupId = 1;
                    else if (PayTypeDic[2].Index == operTab.Index)
                        groupId = 2;
                }

                //如果要改变的是支付方式1，但只存一个PayTypeDic数据，且不是同一项时，则为添加操作
                if (groupId == 1 && PayTypeDic.Count == 1 && PayTypeDic.ContainsKey(groupId) && PayTypeDic[groupId].Index != operTab.Index
                    && !operTab.IsSelect)
                {
                    // Adds a second method: slot 1 is the only one filled and a different,
                    // unselected group-1 tab was clicked, so the new tab goes into slot 2.
                    operTab.IsSelect = true;
                    PayTypeDic.Add(2, operTab);
                    setSelect(operTab);

                }
                else if (PayTypeDic.ContainsKey(groupId))
                {
                    // Clicking the tab already in the slot removes it; clicking another tab
                    // replaces the slot's occupant.
                    MelveLor.OrderList.Tab t = PayTypeDic[groupId];
                    bool isSelect = t.IsSelect;
                    setUnSelect(t);
                    if (t.Index == operTab.Index && isSelect)
                    {
                        PayTypeDic.Remove(groupId);
                    }
                    else
                    {
                        operTab.IsSelect = true;
                        PayTypeDic[groupId] = operTab;
                        setSelect(operTab);
                    }

                    //如果已不存在支付方式，设置为当前点击
                    if (PayTypeDic.Count == 0)
                    {
                        // If removal emptied PayTypeDic, the clicked tab is put back, so the last
                        // remaining method can never be deselected; clicking the only selected
                        // Cash leaves Cash selected.
                        operTab.IsSelect = true;
                        PayTypeDic.Add(groupId, operTab);
                        setSelect(operTab);
                    }
                }
                else
                {
                    // An empty target slot simply receives the clicked tab.
                    operTab.IsSelect = true;
                    PayTypeDic.Add(groupId, operTab);
                    setSelect(operTab);
                }

                // With one method its tag is the receivables label and the due-in label shows 待收;
                // with two, slot 1 labels receivables and slot 2 labels due-in.
                if (PayTypeDic.Count == 1)
                {
                    if (PayTypeDic.ContainsKey(1))
                        lblReceivables.Text = PayTypeDic[1].Tag + "";
                    else if (PayTypeDic.ContainsKey(2))
                        lblReceivables.Text = PayTypeDic[2].Tag + "";

                    lblDueIn.Text = "待收";
                }
                else
                {
                    // Keys are only ever 1 or 2, so a count of 2 guarantees both slots exist here.
                    lblReceivables.Text = PayTypeDic[1].Tag + "";
                    lblDueIn.Text = PayTypeDic[2].Tag + "";
                }
            }
            else
            {
                // Single-payment mode: everything is cleared and the clicked tab becomes the only
                // method.
                foreach (var item in PayTypeDic)
                {
                    item.Value.IsSelect = false;
                    setUnSelect(item.Value);
                }
                PayTypeDic.Clear();
                PayTypeDic.Add(groupId, operTab);
                setSelect(operTab);

                lblDueIn.Text = "待收";
                lblReceivables.Text = operTab.Tag + "";
            }
        }


        /// <summary>
        /// 设置选中
        /// </summary>
        /// <param name="tab"></param>
        void setSelect(MelveLor.OrderList.Tab tab)
        {
            // Sets only the grey background and the flag; callers must keep PayTypeDic in step
            // themselves.
            tab.GridBackground = new SolidColorBrush(Color.FromRgb(180, 180, 180));
            tab.IsSelect = true;
        }
        /// <summary>
        /// 设置没选中
        /// </summary>
        /// <param name="tab"></param>
        void setUnSelect(MelveLor.OrderList.Tab tab)
        {
            // Sets only the white background and the flag, the reverse of setSelect.
            tab.GridBackground = new SolidColorBrush(Color.FromRgb(255, 255, 255));
            tab.IsSelect = false;
        }

        /// <summary>
        /// Search button; runs the same lookup as pressing Enter in the search box.
        /// </summary>
        void memberSearch_MouseDown(object sender, MouseButtonEventArgs e)
        {
            this.SearchMember();
        }

        /// <summary>
        /// The picker's choice fills the search box with its card number and searches again, so the
        /// picked member goes through the same status checks.
        /// </summary>
        void SelectUserMain_getSelectMember(MemberRegisterModel mrm)
        {
            searchTB.Text = mrm.sv_mr_cardno;
            SearchMember();
        }



        /// <summary>
        /// Clears the member and its display at once, so a failed or cancelled search leaves no
        /// member selected. The lookup runs on a background thread and the result is applied
        /// through the dispatcher.
        /// </summary>
        void SearchMember()
        {
            jiFenDiXian.Visibility = Visibility.Collapsed;
            jiFenDiXian.IsChecked = false;
            memberlable.Children.Clear();
            sv_mr_name.Text = sv_mr_cardno.Text = sv_mr_birthday.Text = sv_mw_sumamount.Text
                = sv_mw_availableamount.Text = sv_mw_availablepoint.Text = sv_ml_name.Text = sv_ml_commondiscount.Text = "";
            memberRegisterModel = null;
            int total = 0;
            // Captured before the thread starts, so later typing does not change this search.
            string see = searchTB.Text.Trim().ToString();
            Loading loading = new Loading();
            loading.Show();
            ThreadHelper.CreateThread(() =>
            {
                ResultInfo<List<MemberRegisterModel>> result = new ResultInfo<List<MemberRegisterModel>>();
                try
                {
                    // An empty keyword returns before any query, but finally still runs; IsSucc is
                    // false and Msg is empty, so the member picker opens with an empty filter.
                    if (string.IsNullOrEmpty(see))
                        return;

                    // Only the first returned member (l[0]) is used below.
                    result.Data = new MemberBLL().GetMemberList(null, null, null, null, null, null, 0, null, 0, 0, 1, 1, out total, see);
                    result.IsSucc = true;
                }
                catch (Exception ex)
                {
                    AppLogger.Error(ex.Message, ex);
                    result.Msg = "搜索会员期间，程序发生错误";
                }
                finally
                {
                    // Success or failure, the result is handled on the UI thread inside finally.
                    DispatcherHelper.Invoke(() =>
                    {
                        // A cancelled loading dialog throws the result away, so no prompt or
                        // picker appears.
                        if (loading.IsCancel)
                            return;
                        loading.Close();
                        // No match with no error message opens the member picker prefilled with
                        // the keyword.
                        if (!result.IsSucc || result.Data == null || result.Data.Count == 0)
                        {
                            //无这个人
                            if (!string.IsNullOrEmpty(result.Msg))
                            {
                                //搜索失败
                                TextPrompt.Show(result.Msg, 1000);
                                return;
                            }
                            MelveLor.Member.SelectUserMain sum = new MelveLor.Member.SelectUserMain();
                            sum.labSelect.Str = see;
                            sum.getSelectMember += new MelveLor.Member.SelectUserMain.GetSelectMember(SelectUserMain_getSelectMember);
                            PublicResources.MainGrid.Children.Add(sum);

                        }
                        else
                        {
                            //有这个人
                            List<MemberRegisterModel> l = result.Data;
                            // Lost, deleted and expired cards are each refused before
                            // memberRegisterModel is assigned, so they never reach pricing.
                            if (l[0].sv_mr_status == (int)MemberStatusModel.挂失)  //1挂失
                            {
                                PublicResources.MainGrid.Children.Add(new TextPrompt("此卡以挂失", 1000));
                                return;
                            }
                            if (l[0].sv_isdelete)
                            {
                                PublicResources.MainGrid.Children.Add(new TextPrompt("此卡以删除", 1000));
                                return;
                            }
                            if (l[0].isOverdue)
                            {
                                PublicResources.MainGrid.Children.Add(new TextPrompt("此卡已在" + l[0].sv_mr_deadline + "过期", 1000));
                                return;
                            }

                            // From here on the member's prices and discount apply to every
                            // calculation.
                            memberRegisterModel = l[0];
                            sv_mr_name.Text = l[0].sv_mr_name;    //会员姓名
                            sv_ml_name.Text = l[0].sv_ml_name;
                            // The discount is stored in tenths, so "8.5" shows as "(85%)"; pricing
                            // divides the same value by 10.
                            sv_ml_commondiscount.Text = "(" + (l[0].sv_ml_commondiscount.ToObject<decimal>() * 10) + "%)";
                            sv_mw_availablepoint.Text = l[0].sv_mw_availablepoint + "";
                            sv_mw_availableamount.Text = l[0].sv_mw_availableamount + "";
                            sv_mw_sumamount.Text = l[0].sv_mw_sumamount + "";
                            // Birthday is shown as month-day, or left empty when missing.
                            sv_mr_birthday.Text = l[0].sv_mr_birthday == null ? "" : Convert.ToDateTime(l[0].sv_mr_birthday).ToString("MM-dd");
                            sv_mr_cardno.Text = l[0].sv_mr_cardno;
                            if (memberRegisterModel != null && !string.IsNullOrEmpty(memberRegisterModel.sv_mr_headimg))
                            {
                                // The head image path is appended to Global.ImagesUrl.
                                Uri retPhotoUri = new Uri(Global.ImagesUrl + memberRegisterModel.sv_mr_headimg);
                                imageBrush2.ImageSource = new BitmapImage(retPhotoUri);
                            }
                            else
                            {
                                imageBrush2.ImageSource = new BitmapImage(new Uri("pack://application:,,,/MelveLor;component/image/cashier/员工默认头像.png", UriKind.Absolute));
                            }
                            // membertag is a JSON list of name and colour pairs, and each pair
                            // becomes a coloured label.
                            if (!string.IsNullOrEmpty(l[0].membertag + ""))
                            {
                                List<sv_tagadd> TWLIST = JsonConvert.DeserializeObject<List<sv_tagadd>>(l[0].membertag + "");
                                if (TWLIST != null)
                                {
                                    foreach (sv_tagadd twm in TWLIST)
                                    {
                                        AddMemberLable(twm.name, HexadecimalToColor(twm.clord));
                                    }
                                }

                            }
                            // The member's payment default is chosen through the click handler so
                            // PayTypeDic and the labels update: stored value when the balance is
                            // positive, cash otherwise.
                            if (memberRegisterModel.sv_mw_availableamount>0)
                            {
                                CashierHome_MouseDown(StatedCard, null);
                                setSelect(StatedCard);
                                StatedCard.IsSelect = true;
                            }
                            else
                            {
                                CashierHome_MouseDown(Cash, null);
                                setSelect(Cash);
                                Cash.IsSelect = true;
                            }
                       
                            // Reprices with the member's prices and discount now in place.
                            CalculatePrice();
                        }
                    }, DispatcherPriority.Normal);
                }

            }, ThreadPriority.Normal);
        }

        /// <summary>
        /// Enter in the search box starts the member lookup.
        /// </summary>
        void SearchTB_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
                this.SearchMember();
        }

        /// <summary>
        /// Runs at idle on the UI thread. r is the receivables amount and p is paidin, the amount
        /// due. If r is below p, the remainder goes to DueIn for a second method; otherwise the
        /// excess becomes change. Example: p 100 and r 60 give DueIn 40, while r 120 gives change
        /// 20.
        /// </summary>
        void Receivables_TextChanged(object sender, TextChangedEventArgs e)
        {
            DispatcherHelper.RunInSystemIdle(new DelegateInfo
            {
                Name = "修改收款" + this.GetHashCode(),
                Task = new Action(() =>
                {
                    // Both outputs reset first, so equal boxes leave change and DueIn at 0.
                    change.Text = "0";
                    DueIn.Text = "0";
                    if (receivables.Text == paidin.Text)
                        return;

                    decimal r = receivables.Text.ToObject<decimal>();
                    decimal p = paidin.Text.ToObject<decimal>();

                    // Amounts are shown with up to two decimals.
                    if (r < p)
                        DueIn.Text = (p - r).ToString("0.##");
                    else
                        change.Text = (r - p).ToString("0.##");

                    // The customer display, if enabled, shows r alone in single-method mode; with
                    // a second method it adds the remainder, which shows p.
                    UserModuleConfigdetailModel cfg = DataHelper.GetUserConfigDetail("Set_Hardware_CusDisplay", "Set_Hardware_CusDisplay_Port");
                    if (cfg != null && cfg.sv_detail_is_enable)
                    {
                        decimal money = r;
                        if (lblDueIn.Text != "待收")
                            money += (p - r);
                        string portname = cfg.sv_detail_value;
                        int baudRate = DataHelper.GetUserConfigValue("Set_Hardware_CusDisplay", "Set_Hardware_CusDisplay_Baud", "2400").ToObject<int>();
                        new EventHelper().CustomerDisplay(portname, baudRate, "One", 8, 3, money.ToString("0.##"));
                    }
                })
            });
        }

        /// <summary>
        /// Settle button: checks the guard and permissions and the order, fills ol from the screen,
        /// validates payments, computes points, fetches the daily serial number off the UI thread,
        /// then routes to scan payment or the password and post path.
        /// </summary>
        void SettleAccounts_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Refuses a second click while the serial fetch or the post is still running.
            if (IsSettling)
            {
                TextPrompt.Show("", 1000);
                return;
            }

            // Refused only when permissions are activated and Cashlebtn is false.
            if (Global.Setting.Salesclerk.Permission != null)
            {
                JObject permission = Global.Setting.Salesclerk.Permission;
                if (permission.GetValue<bool>("FrontManage.isActivate") && !permission.GetValue<bool>("FrontManage.Cashlebtn"))
                {
                    PublicResources.MainGrid.Children.Add(new TextPrompt("您没有操作结账的权限，请联系管理员", 1000));
                    return;
                }
            }
            // An empty or missing order cannot be settled.
            if (PublicResources.orderList == null || PublicResources.orderList.prlist == null || PublicResources.orderList.prlist.Count == 0)
            {
                TextPrompt.Show("", 1000);
                return;
            }
            // Sends the change amount to the customer display before any check.
            UserModuleConfigdetailModel cfg = DataHelper.GetUserConfigDetail("Set_Hardware_CusDisplay", "Set_Hardware_CusDisplay_Port");
            if (cfg != null && cfg.sv_detail_is_enable)
            {
                string portname = cfg.sv_detail_value;
                int baudRate = DataHelper.GetUserConfigValue("Set_Hardware_CusDisplay", "Set_Hardware_CusDisplay_Baud", "2400").ToObject<int>();
                new EventHelper().CustomerDisplay(portname, baudRate, "One", 8, 4, change.Text);
            }
            ol = PublicResources.orderList;
            ol.consumeusername = Global.Setting.UserInfo.sv_us_name;
            // "0" marks a walk-in order; IsSucceedFun relies on this when deciding whether to
            // print member details.
            ol.user_cardno = memberRegisterModel != null ? memberRegisterModel.member_id : "0";
            ol.sv_mr_name = memberRegisterModel?.sv_mr_name;
            ol.user_id = Global.Setting.UserInfo.user_id;
            // The member discount goes from tenths to a fraction ("9" becomes 0.9); 1 means no
            // member.
            ol.sv_member_discount = memberRegisterModel == null ? 1 : (memberRegisterModel.sv_ml_commondiscount.ToObject<decimal>() / 10);
            ol.sv_remarks = textBox.Text;
            // paidin's amount goes into order_change and the change box into sv_give_change; both
            // are parsed with Convert.ToDecimal and throw on non-numeric text.
            ol.order_change = Convert.ToDecimal(paidin.Text);
            ol.sv_give_change = Convert.ToDecimal(change.Text);
            ol.order_discount = 1; //订单总折扣
            // The keypad discount is rounded to two places, or 1 when none was entered.
            ol.order_discount_new = Math.Round(descount.HasValue ? descount.Value : 1, 2); //抹角折扣，用于结算打印
            // The first and second method amounts come from receivables and DueIn, and their names
            // from the two labels.
            ol.order_money = Convert.ToDecimal(receivables.Text);
            ol.order_money2 = Convert.ToDecimal(DueIn.Text);
            ol.order_payment = lblReceivables.Text.ToString();
            ol.order_payment2 = lblDueIn.Text.ToString();
            //底层判断储值卡交易 start 
            if ((ol.order_payment2.Equals("储值卡") || ol.order_payment.Equals("储值卡")) && memberRegisterModel == null)
            {
                PublicResources.MainGrid.Children.Add(new TextPrompt("没有选择会员，不能使用储值卡支付，请切换支付方式", 1000));
                return;
            }
            // DueIn above 0 with no second method means the tendered amount is below the amount
            // due, so settlement stops.
            if ("待收".Equals(ol.order_payment2) && ol.order_money2 > 0)
            {
                PublicResources.MainGrid.Children.Add(new TextPrompt("请检查当前待收金额和实收金额是否正确！", 1000));
                return;
            }
            //end
            ol.sv_order_total_money = orgMonery;
            ol.order_receivabley = orgMonery;
            // sumMonery is already reduced by any spend reward, point redemption and rounding.
            ol.order_receivable = sumMonery;
            // Falls back to the account's user id when no salesclerk is signed in.
            ol.order_operator = Global.Setting.Salesclerk.SalesclerkId ?? Global.Setting.UserInfo.user_id;
            ol.WhetherAsCatering = Global.Setting.IsCatering;
            ol.deserved = deserved;
            // The amount removed by WipeZero travels with the order.
            ol.free_change = FeeChange;
            ol.rankDemotion = DataHelper.GetUserConfigIsEnable("rankDemotion", "rankDemotion", false);
            ol.availableIntegralSwitch = DataHelper.GetUserConfigIsEnable("availableIntegralSwitch", "availableIntegralSwitch", true);
            ol.rankPromotionIsON = DataHelper.GetUserConfigIsEnable("rankPromotion", "rankPromotion", false);
            ol.integral = integral;
            ol.sv_coupon_amount = 0;  //优惠券抵现金额
            ol.sv_coupon_discount = 0;  //优惠券折扣金额
            ol.sv_record_id = 0;  //优惠券表唯一标识
            // A cash coupon sends its money as an amount and a discount coupon as a discount
            // value; the record id is sent in both cases.
            if (_couponModel != null)
            {
                if (_couponModel.sv_coupon_type == (int)ActivitesType.抵现)
                {
                    ol.sv_coupon_amount = Convert.ToDecimal(_couponModel.sv_coupon_money);
                    ol.sv_coupon_discount = 0;
                    ol.sv_record_id = _couponModel.sv_record_id;
                }
                else
                {
                    ol.sv_coupon_amount = 0;
                    ol.sv_coupon_discount = Convert.ToDecimal(_couponModel.sv_coupon_money);
                    ol.sv_record_id = _couponModel.sv_record_id;
                }
            }
            // The payment code stays empty here.
            ol.authcode = ""; //付款码；如果是扫码支付则需要
            ol.sv_order_source = 0;
            ol.givingtype = givingtype;
            // Points are computed only when grading is on; otherwise order_integral keeps whatever
            // it had before.
            ol.MembershipGradeGroupingIsON = DataHelper.GetUserConfigIsEnable("MembershipGradeGrouping", "MembershipGradeGrouping", true);
            //积分计算
            if (ol.MembershipGradeGroupingIsON)
            {
                // A points-type spend reward adds its deserved amount to the points.
                decimal integral = 0;
                if (ol.givingtype == (int)ActivityEnum.满赠送积分赠送)
                    integral += ol.deserved;

                // sv_uc_pointtocashset is a JSON array of [amount, points]; the default
                // ["100","1"] gives 1 point per 100 spent.
                JArray jarg = null;
                if (Global.Setting.UserInfo.userconfig == null || string.IsNullOrEmpty(Global.Setting.UserInfo.userconfig.sv_uc_pointtocashset + ""))
                {
                    jarg = new JArray()
                    {
                        "100",
                        "1"
                    };
                }
                else
                {
                    jarg = JArray.Parse(Global.Setting.UserInfo.userconfig.sv_uc_pointtocashset + "");
                }
                // Both values are read from the array by index.
                decimal prices = jarg.GetValue<decimal>("[0]");
                decimal integrals = jarg.GetValue<decimal>("[1]");
                // If either value is 0, only the reward points count.
                if (prices != 0 && integrals != 0)
                {

                    // Products with their own point value earn it per weight or per unit,
                    // depending on pricing method.
                    var pros = ol.prlist.Where(p => p.sv_product_integral > 0);
                    if (pros.Count() > 0)
                    {
                        integral += pros.Where(q => q.sv_pricing_method == EnumPricingMethod.计重商品).Sum(q => ((decimal)q.sv_product_integral.Value) * q.sv_p_weight.ToObject<decimal>());
                        integral += pros.Where(q => q.sv_pricing_method == EnumPricingMethod.统一价格).Sum(q => ((decimal)q.sv_product_integral.Value) * q.product_num.ToObject<decimal>());
                    }
                    // All other products earn by rate on their line totals; with the default rate,
                    // 250 earns 2.5, and fixed points of 3 × 2 bring the sum to 8.5.
                    decimal allSum = ol.prlist.Except(pros).Sum(q => q.product_total);

                    integral += (allSum / prices) * integrals;
                }
                // The cast truncates, so 8.5 becomes 8.
                ol.order_integral = ((int)integral);
            }
            if (memberRegisterModel != null)
            {
                #region 基本验证
                // A card is treated as expired when flagged or when its deadline has passed,
                // checked again at settle time.
                if (memberRegisterModel.isOverdue || (memberRegisterModel.sv_mr_deadline != null && DateTime.Now >= memberRegisterModel.sv_mr_deadline))
                {
                    PublicResources.MainGrid.Children.Add(new TextPrompt("该会员卡已于" + memberRegisterModel.sv_mr_deadline + "过期，不能支付", 1000));
                    return;
                }
                if (memberRegisterModel.sv_isdelete)
                {
                    PublicResources.MainGrid.Children.Add(new TextPrompt("该会员卡已删除，不能使用", 1000));
                    return;
                }
                if (memberRegisterModel.sv_mr_status == (int)MemberStatusModel.挂失)
                {
                    PublicResources.MainGrid.Children.Add(new TextPrompt("该会员卡已挂失，不能使用", 1000));
                    return;
                }
                #endregion
                #region 底层验证储值卡支付
                // Stored value in either slot may not exceed the amount due.
                if ("储值卡".Equals(ol.order_payment) && ol.order_money > Convert.ToDecimal(paidin.Text))
                {
                    PublicResources.MainGrid.Children.Add(new TextPrompt("储值卡支付金额大于了应收金额", 1000));
                    return;
                }
                if ("储值卡".Equals(ol.order_payment2) && ol.order_money2 > Convert.ToDecimal(paidin.Text))
                {
                    PublicResources.MainGrid.Children.Add(new TextPrompt("储值卡支付金额大于了应收金额", 1000));
                    return;
                }

                // Stored value in either slot may not exceed the member's balance.
                if ("储值卡".Equals(ol.order_payment) && ol.order_money > memberRegisterModel.sv_mw_availableamount)
                {
                    PublicResources.MainGrid.Children.Add(new TextPrompt("储值卡余额不足", 1000));
                    return;
                }
                if ("储值卡".Equals(ol.order_payment2) && ol.order_money2 > memberRegisterModel.sv_mw_availableamount)
                {
                    PublicResources.MainGrid.Children.Add(new TextPrompt("储值卡余额不足", 1000));
                    return;
                }
                #endregion
            }

      
            // The guard is raised before the serial fetch and lowered in its dispatcher callback;
            // Post_settle raises it again for the post.
            IsSettling = true;
            Loading loading = new Loading();
            loading.Show();
            ThreadHelper.CreateThread(() =>
            {
                ResultInfo<bool> result = new ResultInfo<bool>();
                try
                {
                    // Asks for the daily serial number with plusone=true; a failed call or a
                    // failed response ends settlement with its message.
                    string url = string.Format("/System/GetDailySerialNumber?key={0}&plusone=true", Global.Setting.Token);
                    var jresult = new HttpHelper().HttpGet<CheckResult>(url);

                    if (!jresult.IsSucc)
                    {
                        result.Msg = jresult.Msg; return;
                    }
                    var obj = jresult.Data;
                    if (!obj.succeed || obj.values == null)
                    {
                        result.Msg = "获取流水号失败" + obj.ToErrorMsg();
                        return;
                    }
                    // The serial is stored as text.
                    ol.everyday_serialnumber = obj.values + "";

                    // The running number comes from user config only for ordinary orders; reverse
                    // settlements and orders with a table-fee list keep the one they already have.
                    if (!ol.IsAntiSettlement && ol.sv_without_list_id == 0)//反结时不考虑
                    {
                        sv_userconfig model = _productbll.GetUserPage();
                        PointtoCashSetModel numbers2 = JsonConvert.DeserializeObject<PointtoCashSetModel>(model.sv_uc_serialnumberset + "");
                        ol.order_running_id = numbers2.nomber;
                    }

                    result.IsSucc = true;
                }
                catch (Exception ex)
                {
                    AppLogger.Error(ex.Message, ex);
                    result.Msg = "获取每日流水号期间，程序发生错误！";
                }
                finally
                {
                    // finally means every outcome, including an exception, lowers the guard and
                    // closes the loading dialog.
                    DispatcherHelper.Invoke(() =>
                    {
                        // Lowered before the branches below, so the guard is off while the scan or
                        // password dialog is open.
                        IsSettling = false;
                        loading.Close();
                        if (!result.IsSucc)
                        {
                            TextPrompt.Show(result.Msg, 1000);
                            return;
                        }

                        // Order time is always now; creation time is set only when it is still
                        // DateTime.MinValue.
                        ol.order_datetime = DateTime.Now;
                        if (ol.sv_creation_date == DateTime.MinValue)
                            ol.sv_creation_date = DateTime.Now;
                        if (ol.prlist != null && ol.prlist.Count > 0)
                        {
                            // Taste money is subtracted from each paying line because
                            // CalculatePrice included it in product_total; RestoreTasteMoney uses
                            // the same filter to add it back if posting fails or is cancelled.
                            foreach (var item in ol.prlist)
                            {
                                item.sv_without_product_id = 0;
                                // Gift lines and returned lines were never priced with taste
                                // money, so they are left as they are.
                                if (!item.sv_product_is_give && item.sv_return_status != (int)StatusModel.已退)
                                {  //还原备份数据
                                    item.product_unitprice -= item.sv_taste_single_money;
                                    item.product_total -= item.sv_taste_total_money;
                                }
                                item.KitchenPrinter = null;
                                item.sv_product_print_status = (int)printStatus.正常打印;
                                // The per-line original discount is the member's fraction, or 0
                                // without a member.
                                item.product_orig_discount = memberRegisterModel == null ? 0 : (memberRegisterModel.sv_ml_commondiscount.ToObject<decimal>() / 10);
                                // The line status is copied from its return status before posting.
                                item.order_stutia = (int)item.sv_return_status;
                            }
                        }

                        // Scan pay always goes to the scan dialog; the wx and zfb tags go there
                        // only when their pay switch is on in the user config.
                        if ("扫码支付".Equals(ol.order_payment2) || "扫码支付".Equals(ol.order_payment) || ("微信".Equals(ol.order_payment2) && Global.Setting.UserInfo.userconfig.sv_enable_wechatpay) || ("微信".Equals(ol.order_payment) && Global.Setting.UserInfo.userconfig.sv_enable_wechatpay) || ("支付宝".Equals(ol.order_payment2) && Global.Setting.UserInfo.userconfig.sv_enable_alipay) || ("支付宝".Equals(ol.order_payment) && Global.Setting.UserInfo.userconfig.sv_enable_alipay))
                        {
                            PublicResources.MainGrid.Children.Add(new ScanThePayment(ol, this));
                        }
                        else
                        {
                            // Otherwise wx and zfb labels in either slot are rewritten with the 记账
                            // suffix before posting.
                            if ("微信".Equals(ol.order_payment2))
                            {
                                ol.order_payment2 = "微信记账";
                            }

                            if ("微信".Equals(ol.order_payment))
                            {
                                ol.order_payment = "微信记账";
                            }

                            if ("支付宝".Equals(ol.order_payment2))
                            {
                                ol.order_payment2 = "支付宝记账";
                            }

                            if ("支付宝".Equals(ol.order_payment))
                            {
                                ol.order_payment = "支付宝记账";
                            }

                            //如果包含储值卡支付、&开启密码支付验证&有密码
                            if (memberRegisterModel != null && ("储值卡".Equals(ol.order_payment) || "储值卡".Equals(ol.order_payment2)) && Global.Setting.UserInfo.userconfig.sv_uc_isenablepwd && !string.IsNullOrEmpty(memberRegisterModel.sv_mr_pwd))
                            {
                                //如果当前会员有密码显示输入密码操作
                                new MelveLor.View.Controls.InputPwd
                                {
                                    // Shown only when stored value is in either slot, password
                                    // payment is enabled and the member has a password. The input
                                    // must equal sv_mr_pwd to continue, and cancelling adds the
                                    // taste money back.
                                    Title = "会员密码",
                                    Confirmed = (pwd) => InputPwd_continueFun(),
                                    Cancelled = RestoreTasteMoney,
                                    Verify = (pwd) => new ResultInfo<bool> { IsSucc = pwd == memberRegisterModel.sv_mr_pwd }
                                }.Show();
                            }
                            else
                            {
                                // With no password needed, posting starts immediately.
                                InputPwd_continueFun();
                            }

                        }

                    }, DispatcherPriority.Normal);
                }

            }, ThreadPriority.Normal);
        }
        /// <summary>
        /// 继续结账
        /// </summary>
        private void InputPwd_continueFun()
        {
            // Only orders with a table read the table-clearing setting.
            if (this.ol.sv_table_id != 0)
            {
                this.ol.NotClearTable = DataHelper.GetUserConfigIsEnable("ReceptionCashierSet",
                                "IsAlertClearTable", false);
            }
            // Posts the order after the optional table flag is set.
            Post_settle();
        }
        void Post_settle()
        {
            #region 再线程结账了
            // Guard raised for the whole post; the callback lowers it again.
            IsSettling = true;
            Loading loading = new Loading("正在结算...");
            loading.Show();
            ThreadHelper.CreateThread(() =>
            {
                // The server call runs on a background thread; the result is handled through the
                // dispatcher.
                var cr = _productbll.Post_settle(ol);
                DispatcherHelper.Invoke(() =>
                {
                    loading.Close();
                    IsSettling = false;
                    // On failure the error is shown and taste money is added back, so the screen
                    // returns to its pre-settle prices.
                    if (!cr.succeed)
                    {
                        TextPrompt.Show("结算失败：" + cr.errmsg);
                        RestoreTasteMoney();
                    }
                    else
                    {
                        // The server's result becomes the running number printed by IsSucceedFun.
                        ol.order_running_id = cr.Result + "";
                        IsSucceedFun();
                    }

                }, DispatcherPriority.Normal);
            }, ThreadPriority.Normal);
            #endregion
        }

        /// <summary>
        /// 结账未完成时还原扣除的口味金额
        /// </summary>
        private void RestoreTasteMoney()
        {
            // Reverses the settle-time subtraction with the same gift and return filter, then
            // reprices.
            if (ol.prlist != null)
            {
                foreach (var item in ol.prlist)
                {
                    // Only lines whose taste money was taken off get it back.
                    if (!item.sv_product_is_give && item.sv_return_status != (int)StatusModel.已退)
                    {
                        item.product_unitprice += item.sv_taste_single_money;
                        item.product_total += item.sv_taste_total_money;
                    }
                }
            }
            // CalculatePrice then rewrites product_total for every priced line.
            CalculatePrice();
        }

        void jiFenDiXian_Click(object sender, RoutedEventArgs e)
        {
            CalculatePrice();
        }

        void Member_select(MemberRegisterModel mrm)
        {
            // A recharge dialog result applies only when it is for the member already on screen;
            // the total points, balance and their labels are refreshed.
            if (memberRegisterModel != null && memberRegisterModel.member_id == mrm.member_id)
            {
                memberRegisterModel.sv_mw_sumpoint = mrm.sv_mw_sumpoint;
                memberRegisterModel.sv_mw_availableamount = mrm.sv_mw_availableamount;
                sv_mw_availablepoint.Text = mrm.sv_mw_availablepoint + "";
                sv_mw_availableamount.Text = mrm.sv_mw_availableamount + "";
            }
        }




        /// <summary>
        /// Darkens the pressed panel by 30, and Grid_MouseUp lightens it by the same amount; both
        /// expect a SolidColorBrush background.
        /// </summary>
        private void Grid_MouseDown_1(object sender, MouseButtonEventArgs e)
        {
            (sender as Panel).Background = new SolidColorBrush(PublicResources.GetDark((((sender as Panel).Background) as SolidColorBrush).Color, 30));
            // Prints the pre-settlement receipt.
            preDrilledPrint();
        }
        /// <summary>
        /// Pre-settlement receipt: fills the shared order the same way as settling, strips taste
        /// money, prints the receipt and puts taste money back. No serial number is fetched and no
        /// order is posted.
        /// </summary>
        private void preDrilledPrint()
        {
            if (PublicResources.orderList == null || PublicResources.orderList.prlist == null || PublicResources.orderList.prlist.Count == 0)
            {
                TextPrompt.Show("", 1000);
                return;
            }
            // Works on the shared order directly instead of the ol field.
            var ol = PublicResources.orderList;
            ol.consumeusername = Global.Setting.UserInfo.sv_us_name;
            ol.user_cardno = memberRegisterModel != null ? memberRegisterModel.member_id : "0";
            ol.sv_mr_name = memberRegisterModel?.sv_mr_name;
            ol.user_id = Global.Setting.UserInfo.user_id;
            ol.sv_member_discount = memberRegisterModel == null ? 1 : (memberRegisterModel.sv_ml_commondiscount.ToObject<decimal>() / 10);
            ol.sv_remarks = textBox.Text;
            ol.order_change = Convert.ToDecimal(paidin.Text);
            ol.sv_give_change = Convert.ToDecimal(change.Text);
            ol.order_discount = 1; //订单总折扣
            ol.order_discount_new = Math.Round(descount.HasValue ? descount.Value : 1, 2); //抹角折扣，用于结算打印
            ol.order_money = Convert.ToDecimal(receivables.Text);
            ol.order_money2 = Convert.ToDecimal(DueIn.Text);
            ol.order_payment = lblReceivables.Text.ToString();
            ol.order_payment2 = lblDueIn.Text.ToString();
            ol.sv_order_total_money = orgMonery;
            ol.order_receivabley = orgMonery;
            ol.order_receivable = sumMonery;
            ol.order_operator = Global.Setting.Salesclerk.SalesclerkId ?? Global.Setting.UserInfo.user_id;
            // Catering is always set here, whatever the global mode.
            ol.WhetherAsCatering = true;
            ol.deserved = deserved;
            ol.free_change = FeeChange;
            ol.rankDemotion = DataHelper.GetUserConfigIsEnable("rankDemotion", "rankDemotion", false);
            ol.availableIntegralSwitch = DataHelper.GetUserConfigIsEnable("availableIntegralSwitch", "availableIntegralSwitch", true);
            ol.rankPromotionIsON = DataHelper.GetUserConfigIsEnable("rankPromotion", "rankPromotion", false);
            ol.MembershipGradeGroupingIsON = DataHelper.GetUserConfigIsEnable("MembershipGradeGrouping", "MembershipGradeGrouping", true);
            ol.integral = integral;
            ol.sv_coupon_amount = 0;  //优惠券抵现金额
            ol.sv_coupon_discount = 0;  //优惠券折扣金额
            ol.sv_record_id = 0;  //优惠券表唯一标识
            if (_couponModel != null)
            {
                if (_couponModel.sv_coupon_type == (int)ActivitesType.抵现)
                {
                    ol.sv_coupon_amount = Convert.ToDecimal(_couponModel.sv_coupon_money);
                    ol.sv_coupon_discount = 0;
                    ol.sv_record_id = _couponModel.sv_record_id;
                }
                else
                {
                    ol.sv_coupon_amount = 0;
                    ol.sv_coupon_discount = Convert.ToDecimal(_couponModel.sv_coupon_money);
                    ol.sv_record_id = _couponModel.sv_record_id;
                }
            }
            ol.authcode = ""; //付款码；如果是扫码支付则需要
            ol.sv_order_source = 0;
            ol.givingtype = givingtype;
            //积分计算
            if (Global.Setting.UserInfo != null && Global.Setting.UserInfo.userconfig != null)
            {
                // The amount and points of the [amount, points] pair are read as strings; both
                // must parse as positive integers for rate points to count.
                string intd = JsonConvert.DeserializeObject<JArray>(Global.Setting.UserInfo.userconfig.sv_uc_pointtocashset + "")[0] + "";
                string intc = JsonConvert.DeserializeObject<JArray>(Global.Setting.UserInfo.userconfig.sv_uc_pointtocashset + "")[1] + "";
                decimal integral = 0;
                if (ol.MembershipGradeGroupingIsON)
                {
                    // Without a usable rate only the reward points below can be added.
                    if (!string.IsNullOrWhiteSpace(intd) && !string.IsNullOrWhiteSpace(intc) && Convert.ToInt32(intd) > 0 && Convert.ToInt32(intc) > 0)
                    {
                        if (ol != null && ol.prlist != null && ol.prlist.Count > 0)
                        {
                            // A non-null product point value, including 0, marks a fixed-point
                            // line; null values go to the rate group.
                            var isbreakprolist = ol.prlist.Where(p => p.sv_product_integral >= 0);
                            var isnotbreakprolist = ol.prlist.Where(p => !(p.sv_product_integral >= 0));
                            decimal ranval;
                            if (isbreakprolist.Any())
                            {
                                // With fixed-point lines present, the rate applies to the other
                                // lines' totals; without them it applies to the whole receivable.
                                ranval = isnotbreakprolist.Sum(p => p.product_total) * ol.order_discount;
                            }
                            else
                            {
                                ranval = ol.order_receivable;
                            }

                            // With rate 100:1 and 250 eligible, 2.5 points result.
                            integral = (ranval / Convert.ToInt32(intd)) * Convert.ToInt32(intc);
                            // Rate points are floored first (2.5 becomes 2) before fixed points
                            // are added.
                            ol.order_integral = (int)Math.Floor(integral);
                            integral = ol.order_integral;

                            if (isbreakprolist != null)
                            {
                                // Fixed points are per weight for weighed goods and per unit
                                // otherwise.
                                foreach (order_product item in isbreakprolist)
                                {
                                    if (item.sv_pricing_method == EnumPricingMethod.计重商品)
                                    {
                                        integral += decimal.Parse(item.sv_product_integral.ToString()) * decimal.Parse(item.sv_p_weight.ToString());
                                    }
                                    else
                                    {
                                        integral += decimal.Parse(item.sv_product_integral.ToString()) * decimal.Parse(item.product_num.ToString());
                                    }
                                }
                            }
                        }
                    }
                    // The points-type spend reward is added last.
                    if (ol.givingtype == (int)ActivityEnum.满赠送积分赠送)
                    {
                        integral += ol.deserved;
                    }
                }
                if (ol.MembershipGradeGroupingIsON)
                {
                    // Convert.ToInt32 rounds to the nearest even integer, so 3.5 becomes 4 here,
                    // while the settle path truncates.
                    ol.order_integral = Convert.ToInt32(integral);
                }
            }
            // The same card and stored-value checks as settling, so a receipt is never printed for
            // a payment that would be refused.
            if (memberRegisterModel != null)
            {
                #region 基本验证
                if (memberRegisterModel.isOverdue || (memberRegisterModel.sv_mr_deadline != null && DateTime.Now >= memberRegisterModel.sv_mr_deadline))
                {
                    PublicResources.MainGrid.Children.Add(new TextPrompt("该会员卡已于" + memberRegisterModel.sv_mr_deadline + "过期，不能支付", 1000));
                    return;
                }
                if (memberRegisterModel.sv_isdelete)
                {
                    PublicResources.MainGrid.Children.Add(new TextPrompt("该会员卡已删除，不能使用", 1000));
                    return;
                }
                if (memberRegisterModel.sv_mr_status == (int)MemberStatusModel.挂失)
                {
                    PublicResources.MainGrid.Children.Add(new TextPrompt("该会员卡已挂失，不能使用", 1000));
                    return;
                }
                #endregion
                #region 底层验证储值卡支付
                if ("储值卡".Equals(ol.order_payment) && ol.order_money > Convert.ToDecimal(paidin.Text))
                {
                    PublicResources.MainGrid.Children.Add(new TextPrompt("储值卡支付金额大于了应收金额", 1000));
                    return;
                }
                if ("储值卡".Equals(ol.order_payment2) && ol.order_money2 > Convert.ToDecimal(paidin.Text))
                {
                    PublicResources.MainGrid.Children.Add(new TextPrompt("储值卡支付金额大于了应收金额", 1000));
                    return;
                }

                if ("储值卡".Equals(ol.order_payment) && ol.order_money > memberRegisterModel.sv_mw_availableamount)
                {
                    PublicResources.MainGrid.Children.Add(new TextPrompt("储值卡余额不足", 1000));
                    return;
                }
                if ("储值卡".Equals(ol.order_payment2) && ol.order_money2 > memberRegisterModel.sv_mw_availableamount)
                {
                    PublicResources.MainGrid.Children.Add(new TextPrompt("储值卡余额不足", 1000));
                    return;
                }

                #endregion
            }
            // Times and line fields are set the same way as at settlement.
            ol.order_datetime = DateTime.Now;
            if (ol.sv_creation_date == DateTime.MinValue)
                ol.sv_creation_date = DateTime.Now;
            // Taste money is taken off before the printer data is built, as for posting.
            if (ol.prlist != null && ol.prlist.Count > 0)
            {
                foreach (var item in ol.prlist)
                {
                    item.sv_without_product_id = 0;
                    if (!item.sv_product_is_give && item.sv_return_status != (int)StatusModel.已退)
                    {  //还原备份数据
                        item.product_unitprice -= item.sv_taste_single_money;
                        item.product_total -= item.sv_taste_total_money;
                    }
                    item.KitchenPrinter = null;
                    item.sv_product_print_status = (int)printStatus.正常打印;
                    item.product_orig_discount = memberRegisterModel == null ? 0 : (memberRegisterModel.sv_ml_commondiscount.ToObject<decimal>() / 10);
                    item.order_stutia = (int)item.sv_return_status;
                }
            }
            // wx and zfb labels are rewritten with no scan-pay check, because nothing is charged
            // here.
            if ("微信".Equals(ol.order_payment2))
            {
                ol.order_payment2 = "微信记账";
            }

            if ("微信".Equals(ol.order_payment))
            {
                ol.order_payment = "微信记账";
            }

            if ("支付宝".Equals(ol.order_payment2))
            {
                ol.order_payment2 = "支付宝记账";
            }

            if ("支付宝".Equals(ol.order_payment))
            {
                ol.order_payment = "支付宝记账";
            }
            // Printer data is built on the UI thread before the taste money is added back below.
            var printerData = ol.ToPrinterTemplateData(Global.Setting.UserInfo, memberRegisterModel);
            // The template is built on a background thread, and printing goes back through the
            // dispatcher.
            ThreadHelper.CreateThread(() =>
            {
                printerData.Title = "预结单";
                var pageinfo = printerData.ToTemplate(PrinterTemplateType.结账单);
                DispatcherHelper.Invoke(() =>
                {
                    Print.PrintEn.Print(pageinfo, PrinterTemplateType.结账单);
                }, DispatcherPriority.Normal);
            }, ThreadPriority.Normal);
            //打印厨显完成，构建倒回还原流程，
            if (ol.prlist != null && ol.prlist.Count > 0)
            {
                // Adds back exactly what was taken off, using the same filter.
                foreach (var item in ol.prlist)
                {
                    item.sv_without_product_id = 0;
                    if (!item.sv_product_is_give && item.sv_return_status != (int)StatusModel.已退)
                    {  //还原备份数据
                        item.product_unitprice += item.sv_taste_single_money;
                        item.product_total += item.sv_taste_total_money;
                    }
                }
            }
            // Reprices so the screen matches the order again.
            CalculatePrice();
        }

        /// <summary>
        /// Reverses the press darkening from Grid_MouseDown_1.
        /// </summary>
        void Grid_MouseUp(object sender, MouseButtonEventArgs e)
        {
            (sender as Panel).Background = new SolidColorBrush(PublicResources.GetDark((((sender as Panel).Background) as SolidColorBrush).Color, -30));

        }

        void UserControl_KeyDown(object sender, KeyEventArgs e)
        {
            // F2 reads a member card.
            if (Key.F2 == e.Key)
            {
                RedCard();
            }
        }

        /// <summary>
        /// Reads a card only when the reader setting is on: it checks the device, then reads the
        /// card number with the configured password, then searches.
        /// </summary>
        private void RedCard()
        {
            if (DataHelper.GetUserConfigIsEnable("SetTardware", "SetTardware_port", false))
            {
                // The device check and the read both use port 0 at 115200 baud.
                Selvania.Common.IC4442Result result = Selvania.Common.URFHelper.URFCheckICDevice((short)0, 115200);
                if (result.Success)
                {
                    // The reader password comes from user config, defaulting to empty.
                    result = Selvania.Common.URFHelper.URFReadCardNo(DataHelper.GetUserConfigValue("SetTardware", "SetTardware_pwd", ""), (short)0, 115200);
                    if (result.Success && !string.IsNullOrEmpty(result.Message))
                    {
                        // The message starts with a two-digit length followed by the number, so
                        // "0812345678" gives "12345678".
                        int cardnoNum = Convert.ToInt32(result.Message.Substring(0, 2));
                        searchTB.Text = result.Message.Substring(2, cardnoNum);
                        SearchMember();
                    }
                    else
                    {
                        PublicResources.MainGrid.Children.Add(new TextPrompt(result.Message, 1000));
                    }
                }
                else
                {
                    PublicResources.MainGrid.Children.Add(new TextPrompt(result.Message, 1000));
                }
            }
        }

        void Btn_Back_Click(object sender, RoutedEventArgs e)
        {
        
                // Leaving the cashier view clears the hosting ContentControl when there is one.
                ContentControl cc = this.Parent as ContentControl;
                if (cc != null) cc.Content = null;
        }

        void Btn_Recharge_Click(object sender, RoutedEventArgs e)
        {

            // A null permission object allows recharge; an empty one refuses it.
            if (Global.Setting.Salesclerk.Permission != null)
            {
                JObject permission = Global.Setting.Salesclerk.Permission;
                bool bl = true;
                // Catering mode checks a different permission key from retail.
                if (!permission.HasValues)
                    bl = false;
                else if (Global.Setting.IsCatering)
                {
                    // Refused only when permissions are activated and the relevant key is false.
                    if (permission.GetValue<bool>("FrontManage.isActivate") && !permission.GetValue<bool>("FrontManage.key_recharge_catering"))
                        bl = false;
                }
                else
                {
                    if (permission.GetValue<bool>("FrontManage.isActivate") && !permission.GetValue<bool>("FrontManage.chongji"))
                        bl = false;
                }
                if (!bl)
                {
                    TextPrompt.Show("您没有储值的权限，请联系管理员", 1000);
                    return;
                }
            }
            // The dialog receives the current member, which may be null.
            MelveLor.Member.MemberPrepaid mp = new MelveLor.Member.MemberPrepaid(memberRegisterModel);
            // Member_select is the callback for a completed recharge.
            mp.select += new MelveLor.Member.MemberPrepaid.FunSelect(Member_select);
            PublicResources.MainGrid.Children.Add(mp);
        }

        void Btn_NewMenber_Click(object sender, RoutedEventArgs e)
        {
            if (Global.Setting.Salesclerk.Permission != null)
            {
                // New-member permission is checked without the isActivate condition used
                // elsewhere.
                if (!Global.Setting.Salesclerk.Permission.GetValue<bool>("Member.AddMember"))
                {
                    TextPrompt.Show("您没有新增会员的权限，请联系管理员", 1000);
                    return;
                }
            }
            // Opens the new-member window.
            new View.Member.NewMember().Show();
        }

        void Btn_ReadCard_Click(object sender, RoutedEventArgs e)
        {
            RedCard();
        }

        /// <summary>
        /// True only while the serial fetch or the post is running, not while a dialog waits
        /// between the two.
        /// </summary>
        public bool IsSettling { get; set; }

        private void paidin_GotFocus(object sender, RoutedEventArgs e)
        {
            // When editing paidin is refused, focus moves back to receivables.
            if (!CanChangePaidIn())
            {
                receivables.Focus();
                receivables.SelectAll();
                return;
            }
            // The keypad starts from paidin's value; Convert.ToDecimal throws on non-numeric text.
            new KeypadOfNumber(Convert.ToDecimal(paidin.Text))
            {
                Confirm = (val) =>
                {
                    // An unchanged value keeps the current discount.
                    if (val.ToString("0.##") == paidin.Text)
                        return;
                    // Turns the target amount into an order discount and reprices; CalculatePrice
                    // then enforces each product's floor.
                    descount = GetOrderDescount(val);
                    CalculatePrice();
                },
                Verify = (val) =>
                {
                    // The target may not go below minPriceTatal, the sum of every line priced at
                    // its floor.
                    return new ResultInfo<bool> { IsSucc = val >= minPriceTatal, Msg = "不能低于最低金额：￥" + minPriceTatal.ToString("0.##") };
                }
            }.Show();
        }

        /// <summary>
        /// 免抹零金额
        /// </summary>
        public decimal FeeChange
        {
            // Amount removed by WipeZero for the current price.
            get
            {
                return feeChange;
            }
            set
            {
                // The label refreshes only when the amount changes.
                if (feeChange == value)
                    return;
                feeChange = value;
                OnFeeChanged(value);
            }
        }

        void OnFeeChanged(decimal value)
        {
            // Rounded to 3 places, a zero amount hides the label.
            txt_wipe_zero.Text = Math.Round(value, 3) == 0 ? null : "￥" + value.ToString("0.##");
        }

        /// <summary>
        /// Finds one discount that, after per-product floors, makes the total reach val. Example:
        /// two lines of 100 with floors 0.9 and 0 and a target of 150 start at 0.75; the first line
        /// is held at 90, leaving 60 over 100, so 0.6 is returned. CalculatePrice then gives 90
        /// plus 60, which is 150.
        /// </summary>
        decimal GetOrderDescount(decimal val)
        {
            // Fixed, member-priced and taste amounts are not discountable, so they come off the
            // target first.
            decimal t = val - no_desc_monery;
            GetGift();
            // An instant spend reduction is added back because CalculatePrice subtracts it again;
            // GetGift also lowers sumMonery, but the next CalculatePrice resets it.
            if (givingtype == 2)
                t += deserved;
            // CanChangePaidIn makes sure this sum is positive before the division below.
            decimal sum = products.Sum(q => q.OriginalPrice);

            // The first guess spreads the target evenly over all discountable lines.
            decimal d = t / sum;
            // Highest floors first, so the lines held at their floor are taken out before the rest
            // are reconsidered.
            var prolist = products.OrderByDescending(q => q.MinDescount);
            foreach (var item in prolist)
            {
                // Each line takes the larger of the guess and its floor.
                decimal x = Math.Max(d, item.MinDescount);
                t -= item.OriginalPrice * x;
                sum -= item.OriginalPrice;
                // Stops once the target or the remaining lines run out.
                if (t < 0 || sum <= 0)
                {
                    break;
                }
                // New guess for the remaining lines.
                decimal y = t / sum;
                // Stops when the guess no longer changes.
                if (d == y)
                {
                    break;
                }

                d = y;
            }
            return d;

        }

        /// <summary>
        /// Works out the spend reward for the member's level from the first matching config entry.
        /// The threshold must be positive and not above orgMonery. Commission type 1 takes a
        /// percentage of orgMonery truncated to an integer (threshold 100, value 10, total 250
        /// gives 25); any other type takes the value itself. Giving type 1 only reports points, and
        /// any other type lowers sumMonery.
        /// </summary>
        private void GetGift()
        {
            deserved = 0;
            givingtype = 0;
            serAdd.Text = null;

            // A zero or negative order gets no reward.
            if (orgMonery <= 0)
                return;

            // A walk-in uses level -1, so only config entries for -1 apply.
            int level_id = memberRegisterModel == null ? -1 : memberRegisterModel.memberlevel_id;//获取会员的会员等级
            List<UserModuleConfigdetailModel> cfglist = null;
            var cfglists = DataHelper.GetUserConfigDetails("Preferential", "ConsumptionReduction");
            // Only the first entry for the level is used.
            if (cfglists != null)
                cfglist = cfglists.Where(q => q.sv_user_leveltype_id == level_id).ToList();

            if (cfglist == null || cfglist.Count == 0)
                return;
            // The entry must be enabled, with a threshold and a positive value.
            var cfg = cfglist[0];


            if (!cfg.sv_detail_is_enable)//是否启用
                return;
            // The threshold must be positive and not above the undiscounted total.
            if (cfg.sv_detali_proportionalue <= 0 || cfg.sv_detali_proportionalue > orgMonery)
                return;
            if (string.IsNullOrEmpty(cfg.sv_detail_value))
                return;
            decimal val = cfg.sv_detail_value.ToObject<decimal>();
            if (val <= 0)
                return;
            // Truncated to an integer in both branches.
            if (cfg.sv_p_commissiontype == 1)
                deserved = (int)((val / 100) * orgMonery);
            else
                deserved = (int)val;

            if (deserved <= 0)
                return;
            // Reward type: 1 means points; other values reduce the price.
            givingtype = cfg.sv_user_givingtype;
            //0不赠送 1赠送积分 2立减

            StringBuilder sb = new StringBuilder();
            sb.Append(string.Format("应收{0}元，", orgMonery.ToString("0.##")));
            // Only the promotion text is built here; the points are added at settlement.
            if (givingtype == 1)
            {
                sb.Append(string.Format("活动满{0}元，赠送{1}{2}积分", cfg.sv_detali_proportionalue.ToString("0.##"), deserved.ToString("0.##"), cfg.sv_p_commissiontype == 1 ? val.ToString("p0") : string.Empty));
            }
            else
            {
                sb.Append(string.Format("活动满{0}元，立减{1}{2}元", cfg.sv_detali_proportionalue.ToString("0.##"), deserved.ToString("0.##"), cfg.sv_p_commissiontype == 1 ? val.ToString("p0") : string.Empty));
                // Lowers the amount due by the reward.
                sumMonery -= deserved;
            }

            serAdd.Text = sb.ToString();
        }

        /// <summary>
        /// Offers point redemption when the member's config allows it, and applies it when the box
        /// is ticked. Example: 550 points at 100 per unit allow 5; with 3.2 due, 3.2 is taken, 320
        /// points are used and nothing remains due.
        /// </summary>
        public void ChangeIntegral()
        {
            integralMonery = 0;
            integral = 0;
            jiFenDiXian.Visibility = Visibility.Collapsed;
            // Nothing is offered without a member, a redemption config or a positive amount.
            if (memberRegisterModel == null || Global.Setting.UserInfo.userconfig == null || string.IsNullOrEmpty(Global.Setting.UserInfo.userconfig.sv_uc_dixian + "") || sumMonery <= 0)
                return;

            // sv_uc_dixian is a JSON object with "whether" and "auto", where auto is points per
            // currency unit.
            var x = JsonConvert.DeserializeObject<JObject>(Global.Setting.UserInfo.userconfig.sv_uc_dixian + "");
            decimal auto = x.GetValue<decimal>("auto");
            if (!x.GetValue<bool>("whether") || memberRegisterModel.sv_mw_availablepoint <= 0 || auto <= 0)
                return;
            // Only whole currency units can be redeemed.
            var y = (int)(memberRegisterModel.sv_mw_availablepoint / auto);
            if (y <= 0)
                return;
            jiFenDiXian.Visibility = Visibility.Visible;
            jiFenDiXian.Content = string.Format("可使用{0}积分抵{1}元", memberRegisterModel.sv_mw_availablepoint, y);
            // The offer is shown but not applied until the box is ticked.
            if (!jiFenDiXian.IsChecked.Value)
                return;
            // Redemption never goes above the amount due.
            integralMonery = Math.Min(sumMonery, y);
            // Points used are truncated to an integer.
            integral = (int)(integralMonery * auto);
            sumMonery -= integralMonery;

        }


        private void WipeZero()
        {
            // A negative amount is not rounded.
            if (sumMonery < 0) return;
            string value = Global.Setting.UserInfo.userconfig.sv_uc_saletozeroset + "";
            if (string.IsNullOrEmpty(value))
                return;
            // The rounding config needs "whether" and "auto" set.
            var a = JsonConvert.DeserializeObject<sv_uc_saletozeroset>(Global.Setting.UserInfo.userconfig.sv_uc_saletozeroset + "");
            if (!a.whether || a.auto == null)
                return;
            //0 分角 元 自动抹零至角 
            //1 分角 元 自动抹零至元 
            //5 角 元 作为整数 自动四舍五入 
            //6 分角 元 作为整数 自动四舍五入  
            decimal s = 0;
            string r;
            // The auto value chooses the rounding mode.
            switch (a.auto.ToObject<int>())
            {
                // Mode 0: 123.45 truncates to "123.4" and dropping its last character leaves
                // "123.", which parses as 123.
                case 0:
                    r = (Math.Truncate(sumMonery * 10) / 10).ToString("f1");
                    r = r.Remove(r.Length - 1);
                    s = decimal.Parse(r);
                    break;
                // Mode 1: 123.45 stays "123.45" and dropping its last character leaves 123.4.
                case 1:
                    r = (Math.Truncate(sumMonery * 100) / 100).ToString("f2");
                    r = r.Remove(r.Length - 1);
                    s = decimal.Parse(r);
                    break;
                // Mode 5 rounds to one decimal with banker's rounding, so 123.45 becomes 123.4.
                case 5:
                    s = Math.Round(sumMonery, 1);
                    break;
                // Mode 6 rounds to a whole number.
                case 6:
                    s = Math.Round(sumMonery, 0);
                    break;
            }
            // The removed amount is stored, for example 0.05 when 123.45 becomes 123.4.
            FeeChange = Math.Round(sumMonery - s, 4);
            sumMonery = s;

        }

        /// <summary>
        /// paidin may be edited only with permission, with discountable lines that have a positive
        /// total, and while point redemption is off.
        /// </summary>
        private bool CanChangePaidIn()
        {
            if (Global.Setting.Salesclerk.Permission != null)
            {
                JObject permission = Global.Setting.Salesclerk.Permission;
                if (permission.GetValue<bool>("FrontManage.isActivate") && !permission.GetValue<bool>("FrontManage.change_Receive"))
                {
                    PublicResources.MainGrid.Children.Add(new TextPrompt("您没有操作折扣的权限，请联系管理员", 1000));
                    return false;
                }
            }
            // This also keeps GetOrderDescount from dividing by zero.
            if (products.Count == 0 || products.Sum(q => q.OriginalPrice) <= 0)
            {
                TextPrompt.Show("", 1000);
                return false;
            }
            // Redemption already changed the total, so paidin stays locked while the box is
            // ticked.
            if (jiFenDiXian.IsChecked.Value)
            {
                TextPrompt.Show("", 1000);
                return false;
            }
            return true;

        }
        /// <summary>
        /// Discountable lines from the last CalculatePrice run, with prices and floors used by
        /// GetOrderDescount.
        /// </summary>
        List<ProductInfo> products = new List<ProductInfo>();
        /// <summary>
        /// Lowest amount paidin may be set to.
        /// </summary>
        decimal minPriceTatal = 0;
        /// <summary>
        /// Reward amount and type set by GetGift.
        /// </summary>
        int deserved = 0, givingtype = 0;
        /// <summary>
        /// Points used by redemption, set by ChangeIntegral and sent with the order.
        /// </summary>
        int integral = 0;
        /// <summary>
        /// integralMonery is the amount redeemed by points; no_desc_monery is the amount the order
        /// discount cannot change.
        /// </summary>
        decimal integralMonery = 0, no_desc_monery = 0;
        /// <summary>
        /// Reprices the shared order at idle on the UI thread. Gift and returned lines are skipped.
        /// Lines with product_id 0 count at full price and are not discountable; other lines add
        /// their taste money, then take the member price or a discount held at the line's floor.
        /// The reward, redemption and rounding are applied in that order, and both amount boxes are
        /// filled.
        /// </summary>
        public void CalculatePrice()
        {
            // Queued for system idle instead of running at once.
            DispatcherHelper.RunInSystemIdle(new DelegateInfo
            {
                Name = "计算收银" + this.GetHashCode(),
                Task = new Action(() =>
                {
                    // Every total starts again from zero on each run.
                    sumMonery = 0;
                    orgMonery = 0;
                    tasteTotalMoney = 0;
                    minPriceTatal = 0;
                    products = new List<ProductInfo>();
                    no_desc_monery = 0;
                    // Without an order, everything stays zero and the boxes are left as they were.
                    if (PublicResources.orderList == null || PublicResources.orderList.prlist == null)
                        return;

                    foreach (order_product product in PublicResources.orderList.prlist)
                    {
                        // Gift and returned lines add nothing to any total.
                        if (product.sv_product_is_give || product.sv_return_status == (int)StatusModel.已退) continue;

                        decimal count = product.product_num.ToObject<decimal>();
                        // Taste money per unit, for example 90 over 2 units gives 45; a quantity
                        // of 0 makes this division throw.
                        product.sv_taste_single_money = product.sv_taste_total_money / count; //90 / 2 =45

                        decimal unitPrice = product.product_price; //88
                        // The undiscounted total counts price × quantity for every counted line.
                        orgMonery += product.product_price * count; //原价=原价 +(88单价 * 数量 1)

                        // product_id 0 lines are fixed: their full amount counts as the floor, the
                        // total and the non-discountable part.
                        if (product.product_id == 0)
                        {
                            minPriceTatal += product.product_price * count;
                            sumMonery += product.product_price * count;
                            product.product_total = product.product_price * count;
                            no_desc_monery += product.product_price * count;
                        }
                        else
                        {
                            // Taste money is never discounted.
                            tasteTotalMoney += product.sv_taste_total_money;
                            minPriceTatal += product.sv_taste_total_money;
                            sumMonery += product.sv_taste_total_money;
                            orgMonery += product.sv_taste_total_money;
                            no_desc_monery += product.sv_taste_total_money;
                            // Free lines only contribute their taste money.
                            if (product.product_price <= 0)
                            {
                                continue;
                            }

                            // With a member, a positive member price replaces any discount, and
                            // that amount is not discountable either.
                            if (memberRegisterModel != null)
                            {
                                if (product.sv_p_memberprice.HasValue && product.sv_p_memberprice.Value > 0)
                                {
                                    minPriceTatal += product.sv_p_memberprice.Value * count;
                                    sumMonery += product.sv_p_memberprice.Value * count;
                                    no_desc_monery += product.sv_p_memberprice.Value * count;
                                    product.product_total = Math.Round(product.sv_p_memberprice.Value * count, 4) + product.sv_taste_total_money;
                                    continue;
                                }
                            }

                            // The floor is the larger of the minimum discount in tenths (8 becomes
                            // 0.8) and the minimum price divided by the list price.
                            decimal minDescount = 0;
                            if (!ignoreMin)
                            {
                                // The minimum discount field is compared with 0 before being
                                // divided by 10.
                                if (product.sv_p_mindiscount.HasValue && product.sv_p_mindiscount.Value > minDescount)//是否有最低折扣
                                    minDescount = product.sv_p_mindiscount.Value / 10;//最低折扣
                                if (product.sv_p_minunitprice.HasValue && product.sv_p_minunitprice.Value > 0)//是否有最低价格
                                {
                                    // A minimum price of 70 on 88 gives about 0.795.
                                    decimal t = product.sv_p_minunitprice.Value / product.product_price;
                                    if (t > minDescount)
                                        minDescount = t;
                                }
                            }

                            // The keypad order discount takes priority; otherwise the line's own
                            // discount applies, multiplied by the member discount.
                            decimal cur_descount = 1; //默认为原价
                            if (descount.HasValue)
                                cur_descount = descount.Value;
                            else
                            {
                                // A line with its own unit price gets its discount from that price
                                // without the per-unit taste money; otherwise it falls back to its
                                // original discount.
                                if (product.product_unitprice > 0)
                                {//订单折扣=当前输入的折扣
                                    // For example, 133 with 45 taste on a list price of 88 gives
                                    // 1.
                                    decimal a = product.product_unitprice - product.sv_taste_single_money;
                                    cur_descount = a / product.product_price;
                                }
                                else if (product.product_orig_discount > 0 && product.product_orig_discount < cur_descount)
                                    cur_descount = product.product_orig_discount;
                                // The member discount in tenths is multiplied in only when it is
                                // above the floor.
                                if (memberRegisterModel != null && !string.IsNullOrEmpty(memberRegisterModel.sv_ml_commondiscount))
                                {
                                    decimal memberDescount = memberRegisterModel.sv_ml_commondiscount.ToObject<decimal>() / 10;
                                    // For example, 0.9 on a line discount of 1 gives 0.9.
                                    if (memberDescount > 0 && memberDescount > minDescount)
                                        cur_descount *= memberDescount;
                                }
                            }
                            // No line is ever priced below its floor.
                            if (cur_descount < minDescount)
                                cur_descount = minDescount;

                            // Each line adds its floor price to minPriceTatal.
                            minPriceTatal += unitPrice * count * minDescount;

                            // The line total includes taste money; with 88 × 2 at 0.9 plus 90 it
                            // is 248.4.
                            product.product_total = Math.Round(unitPrice * count * cur_descount, 4) + product.sv_taste_total_money;
                            product.product_discount = Math.Round(cur_descount, 4);

                            // The discounted goods amount is added to the amount due.
                            sumMonery += unitPrice * count * cur_descount;

                            // Recorded for GetOrderDescount.
                            ProductInfo p = new ProductInfo
                            {
                                UnitPrice = unitPrice,
                                Count = count,
                                OriginalPrice = unitPrice * count,
                                Descount = cur_descount,
                                MinDescount = minDescount,
                                Product = product

                            };
                            products.Add(p);

                        }

                    }
                    // Rounded to 4 places before the reward, redemption and rounding steps.
                    sumMonery = Math.Round(sumMonery, 4);

                    // The order matters: the reward lowers the amount first, then redemption, then
                    // rounding applies to what is left.
                    GetGift();

                    ChangeIntegral();

                    WipeZero();

                    // Both boxes get the same value, so change and DueIn read 0 until a tendered
                    // amount is typed into receivables, which gets focus.
                    receivables.Text = paidin.Text = sumMonery.ToString("0.##");
                    receivables.Focus();
                    receivables.SelectAll();

                    // Refreshes the second screen with the current order view.
                    PublicResources.Windows2?.shuaxing(PublicResources.CounterMain);

                })
            });
        }
    }
}
