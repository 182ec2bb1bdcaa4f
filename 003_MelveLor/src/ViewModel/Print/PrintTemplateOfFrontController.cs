/*
 * Drives a screen that shows and edits one receipt-style print template, chosen by
 * PrinterTemplateType. The constructor fills one of four data objects (ctd, mtd, cttd or ptd) with
 * fixed literal values according to the type. On load, that object is turned into a PageInfo by
 * its template extension. PageInfo is then rendered into the bound FlowDocument and wrapped in a
 * SettingOfPageInfo editor exposed as Display. Print sends PageInfo to PrintEn, Save hands it to
 * SaveTemplate, and Refresh re-renders the document from the current PageInfo; LoadedExecute reads
 * the same data field that Init created for the type.
 */
using Selvania.Common;
using Selvania.IBLL;
using Selvania.Model;
using Selvania.Model.Extension;
using MelveLor.Command;
using MelveLor.Print;
using MelveLor.Properties;
using MelveLor.View.Controls;
using MelveLor.View.Print.PrintTemplateSetting;
using System;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Input;

namespace MelveLor.ViewModel.Print
{
    public sealed class PrintTemplateOfFrontController : ViewModelBase
    {
        /// <summary>
        /// The type is stored before Init runs because Init branches on it to decide which data
        /// field to create. No shown code assigns it again.
        /// </summary>
        public PrintTemplateOfFrontController(PrinterTemplateType type)
        {
            this.type = type;
            Init();
        }

        public ICommand PrintCommand { get; private set; }
        public ICommand SaveCommand { get; private set; }
        public ICommand RefreshCommand { get; private set; }

        /// <summary>
        /// Each command ignores the parameter passed to it.
        /// </summary>
        protected override void InitCommand()
        {
            base.InitCommand();
            PrintCommand = new DelegateCommand(obj => PrintExecute());
            SaveCommand = new DelegateCommand(obj => SaveExecute());
            RefreshCommand = new DelegateCommand(obj => RefreshExecute());
        }

        /// <summary>
        /// Builds PageInfo from the data object that Init created, with a Loading window open in
        /// the meantime. obj is converted to bool and passed as is_default to every builder; what
        /// it selects is decided inside those builders.
        /// </summary>
        protected override void LoadedExecute(object obj)
        {
            base.LoadedExecute(obj);
            var is_default = obj.ToObject<bool>();
            var loading = new Loading();
            loading.Show();
            // The template is built inside the lambda given to ThreadHelper.CreateThread. Every
            // step that touches the Loading window or the bound properties is passed to
            // DispatcherHelper.Invoke.
            ThreadHelper.CreateThread(() =>
            {
                try
                {
                    // These tests mirror Init: DailyConnectReport reads ctd, TopUpRecord reads
                    // mtd, ChangeTable reads cttd, and every other type reads ptd. A type that is
                    // routed differently here than in Init would reach a field that was never
                    // created. For the connect report, the second argument is the negation of
                    // Global.Setting.IsCatering.
                    if (type == PrinterTemplateType.DailyConnectReport)
                        PageInfo = ctd.ToConnectTemplete(is_default, !Global.Setting.IsCatering);
                    else if (type == PrinterTemplateType.TopUpRecord)
                        PageInfo = mtd.ToTopUpTemplete(is_default);
                    else if (type == PrinterTemplateType.ChangeTable)
                    {
                        PageInfo = cttd.ToChangeChannelsTemplete(is_default);
                    }
                    else
                    {
                        // For types that use ptd, this switch overwrites the Title set in Init
                        // before ToTemplate reads it. The two label types, and any type not
                        // listed, keep Init's Title.
                        switch (type)
                        {
                            case PrinterTemplateType.ContentOfPurchase:
                                ptd.Title = "结账单";
                                break;
                            case PrinterTemplateType.SettleBill:
                                ptd.Title = "结账单";
                                break;
                            case PrinterTemplateType.GuestBill:
                                ptd.Title = "宾客单";
                                break;
                            case PrinterTemplateType.ReceiptList:
                                ptd.Title = "小票总单";
                                break;
                            case PrinterTemplateType.TakeOutReceipt:
                                ptd.Title = "外卖单";
                                break;
                            case PrinterTemplateType.DeliverySingle:
                                ptd.Title = "配送单";
                                break;
                            case PrinterTemplateType.ReceiptOfProductionOrder:
                                ptd.Title = "厨打单";
                                break;
                            case PrinterTemplateType.RetailBarcodeLabel:
                            case PrinterTemplateType.RetailContentLabel:
                                break;
                        }
                        // ToTemplate receives the type, so this single PrinterTemplateData object
                        // serves every remaining type.
                        PageInfo = ptd.ToTemplate(type, is_default);
                    }
                }
                finally
                {
                    // This finally block runs whether or not building the template threw, so the
                    // UI step below is reached on both paths, using whatever PageInfo then holds.
                    DispatcherHelper.Invoke(() =>
                    {
                        // If the Loading window was cancelled, the result is dropped: Document and
                        // Display stay as they were, even though PageInfo has already been
                        // assigned.
                        if (loading.IsCancel)
                            return;
                        loading.Close();
                        Document = PageInfo.ToFlowDocument();
                        // SetDisplay gets the same PageInfo, so the editor and the rendered
                        // document share one object.
                        SetDisplay(PageInfo);
                    });
                }
            });
        }

        /// <summary>
        /// Prints the current PageInfo for this controller's type. When there is no PageInfo, it
        /// only shows a prompt.
        /// </summary>
        private void PrintExecute()
        {
            if (PageInfo == null)
            {
                TextPrompt.Show("没有检测到打印模板", 1000);
            }
            else
                PrintEn.Print(PageInfo, type);
        }

        /// <summary>
        /// Saves PageInfo under this controller's type while a Loading window is open. The result
        /// carries IsSucc and Msg, and Msg is shown only on failure.
        /// </summary>
        private void SaveExecute()
        {
            var loading = new Loading();
            loading.Show();
            ThreadHelper.CreateThread(() =>
            {
                var result = PageInfo.SaveTemplate(type);
                DispatcherHelper.Invoke(() =>
                {
                    if (loading.IsCancel)
                        return;
                    loading.Close();
                    if (!result.IsSucc)
                    {
                        TextPrompt.Show(result.Msg, 1000);
                    }
                    else
                        TextPrompt.Show("", 1000);
                });
            });
        }

        /// <summary>
        /// Rebuilds Document from the current PageInfo without building it again from the data
        /// object. Display is left as is; its editor's DataContext is this same PageInfo object, so
        /// the new document reflects that object's current state.
        /// </summary>
        private void RefreshExecute()
        {
            Document = PageInfo.ToFlowDocument();
        }

        /// <summary>
        /// Creates exactly one of the four data fields, chosen by type, and fills it with fixed
        /// literal values; the other three stay null.
        /// </summary>
        private void Init()
        {
            if (type == PrinterTemplateType.DailyConnectReport)
            {
                // BeginTime is midnight of the current day and EndTime is the current moment.
                // Cashier uses the salesclerk's name and falls back to sv_code_Name when that name
                // is null.
                ctd = new ConnectTemplateData
                {
                    Title = "交接班小结",
                    BeginTime = DateTime.Now.Date,
                    EndTime = DateTime.Now,
                    Cashier = Global.Setting.Salesclerk.SalesclerkName ?? Global.Setting.UserInfo.sv_code_Name,
                    ShopName = ((sv_usershop)Global.Setting.UserInfo).sv_us_name,
                    Turnover = 12345m,
                    CountOfPay = 123,
                };
                ctd.AmountByPaymentMethod = new System.Collections.Generic.Dictionary<string, decimal>() { { "现金", 10m} };
                ctd.TotalOfAmountByPaymentMethod = 60m;
                ctd.AmountByCoupon = new System.Collections.Generic.Dictionary<string, decimal>() { { "积分抵扣", 10m } };
                ctd.TotalOfAmountByCoupon = 60m;
                // Each recharge entry maps a name to a Tuple of an int and a decimal, here 1 and
                // 10m, rather than to a single amount.
                ctd.AmountByRecharge = new System.Collections.Generic.Dictionary<string, Tuple<int, decimal>>() { { "现金", new Tuple<int, decimal>(1, 10m) } };
                ctd.TotalOfAmountByRecharge = 140m;
                ctd.AmountByRefund = new System.Collections.Generic.Dictionary<string, decimal>() { { "现金", 10m} };
                ctd.TotalOfAmountByRefund = 60m;
                // CategoryList nests a GoodsList inside each CategoryInfo, giving one category
                // that holds one goods item.
                ctd.CategoryList = new System.Collections.Generic.List<CategoryInfo>() { new CategoryInfo() { TotalPrice = 99m,Name="蔬菜",
                    GoodsList = new System.Collections.Generic.List<GoodsInfo>() { new GoodsInfo() { Name="青瓜",Count=2,UnitPrice=9m,TotalPrice=18m} } } };
                ctd.TotalOfCategory = 48m;
            }
            else if (type == PrinterTemplateType.TopUpRecord)
            {
                mtd = new MemberTemplateData()
                {
                    ShopName = "大小超市",
                    Name = "张三",
                    LevelName = "黄金",
                    CardNo = "123456",
                    DealType = "充值",
                    AmountOfBefore = 300,
                    AmountOfAfter = 900,
                    Amount = 300,
                    AmountOfGive = 300,
                    PaymentMethod = "微信支付",
                    OperateTime = DateTime.Now,
                    Note = "充值备注",
                };
            }
            else if (type == PrinterTemplateType.ChangeTable)
            {
                cttd = new ChangeTableTemplateData()
                {
                    Title = "换台单",
                    ChangedTime = DateTime.Now,
                    OriginalTableName = "A1",
                    TargetTableName = "A2",
                    Note = "少油少辣",
                };
            }
            else
            {
                // ptd serves every type not handled above, including both label types. Its Title
                // here survives only for types that the switch in LoadedExecute does not list.
                ptd = new PrinterTemplateData
                {
                    ShopName = "大小超市",
                    Title = "欢迎光临",
                    TableNo = "A1",
                    OrderNo = "0000000021",
                    OrderTime = DateTime.Now,
                    SettleTime = DateTime.Now,
                    Cashier = "李四",
                    PersonNum = 2,
                    GoodsList = new System.Collections.Generic.List<GoodsInfo>() { new GoodsInfo() { Name="青椒牛肉炒火腿[大份]",Count=14,UnitPrice=0.618m,TotalPrice=78.998m} },
                    GoodsTatolCount = 14,
                    OriginalPrice = 78.998m,
                    Coupon = 10,
                    PaymentMethod = "微信支付",
                    Change = 5.125m,
                    PaidIn = 68.998m,
                    MemberName = "张三",
                    MemberCardNo = "123456",
                    AvailableAmount = 300,
                    MemberConsumption = 65,
                    Integral = 30,
                    IntegralSum = 300,
                    Phone = "13800000001",
                    Note = "不加辣",
                    Address = "示例市示例路100号",
                    Freight = 8,
                    PhoneOfMember = "13800000002",
                    AddressOfMember = "示例市示例路100号",
                    NumberOfDishes = "合计：1份",
                };
            }
        }

        /// <summary>
        /// Display is replaced only for a null value or a PageInfo. Any other value leaves the
        /// previous Display in place.
        /// </summary>
        private void SetDisplay(object value)
        {


            if (value == null)
                Display = null;
            else if (value is PageInfo)
                Display = new SettingOfPageInfo() { DataContext = value };
        }

        /// <summary>
        /// The if bodies are empty, so these setters do nothing beyond what Set itself does.
        /// </summary>
        public FlowDocument Document { get { return document; } set { if (Set(ref document, value)) { } } }
        public PageInfo PageInfo { get { return pageInfo; } set { if (Set(ref pageInfo, value)) { } } }
        public FrameworkElement Display { get { return display; } set { if (Set(ref display, value)) { } } }

        private FlowDocument document;
        private PageInfo pageInfo;
        private FrameworkElement display;
        /// <summary>
        /// Fixed at construction, this value decides which data field Init fills and which template
        /// is built, printed and saved.
        /// </summary>
        private PrinterTemplateType type;
        private ConnectTemplateData ctd;
        private PrinterTemplateData ptd;
        private MemberTemplateData mtd;
        private ChangeTableTemplateData cttd;
    }
}
