/*
 * Builds receipts and tickets from stored line templates and sends them to network printers by IP
 * and port, or to Windows printers by name. A caller sets the public placeholder fields and
 * TabList, then calls PrintInfo. PrintByTempleteName picks the target printers and copies the
 * template. It fills the {key} placeholders through AddInfoReplaceKeys and AddInfo, sorts the
 * lines into header, columns, body rows and footer, and hands them to printmess for each target.
 * These lists and the target fields are instance state shared by those calls, and a completed job
 * clears them. PrintStatementOfAccount builds a shift summary in code, and the static GetPrinters
 * and Print overloads send ready-made pages to the printers bound to a template type.
 */
using Selvania.BLL;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using MelveLor.Print;
using MelveLor.Printer;
using Selvania.Common;
using Selvania.Model;
using MelveLor.View.Print.Templates;
using Selvania.Model.Map;
using System.Windows.Documents;
using System.Printing;

namespace MelveLor.Print
{
    /// <summary>
    /// Holds one template print job as mutable instance state: the caller sets the placeholder
    /// fields, then PrintInfo fills the line lists and printer targets and resets them when it
    /// finishes. Because the lists and target fields are shared between PrintByTempleteName and
    /// printmess, one instance should not run two jobs at the same time.
    /// </summary>
    public class PrintEn
    {
        /// <summary>
        /// Printers chosen for ordinary tickets that are not routed by a per-dish printer key.
        /// PrintByTempleteName adds at most one entry per call, because it breaks out of its
        /// printer loop right after adding. The list is replaced with an empty one when the job
        /// ends.
        /// </summary>
        private List<PrinterInfo> PrinterInfolist = new List<PrinterInfo>();
        /// <summary>
        /// Template lines that are neither table columns nor footer lines. Both printmess and
        /// PrintStatementOfAccount read this list, so it must hold the current job's lines when
        /// they run. PrintByTempleteName appends to it and replaces it with an empty list at the
        /// end of a finished job.
        /// </summary>
        public List<HeadDataLine> HeaderList = new List<HeadDataLine>();
        /// <summary>
        /// One line per table row, and the first line holds the comma-joined column headings.
        /// PrintStatementOfAccount passes it to its form without rebuilding it.
        /// </summary>
        private List<HeadDataLine> BodyList = new List<HeadDataLine>();
        /// <summary>
        /// Lines with TableTop 0 that come after the first column line of the template.
        /// PrintStatementOfAccount rebuilds this list from scratch for each printer it prints to.
        /// </summary>
        private List<HeadDataLine> FooterList = new List<HeadDataLine>();

        /// <summary>
        /// Static, so every instance shares it. The shown code uses it only to turn a per-dish
        /// printer id into the id stored on a printer model.
        /// </summary>
        private static Selvania.IBLL.IOderBLL BLL = new Selvania.BLL.OderBLL();
        /// <summary>
        /// Plain holder of receipt values as public strings, with no behaviour of its own; the
        /// values that AddInfoReplaceKeys writes into templates come from the outer class's fields
        /// of the same names, not from this type.
        /// </summary>
        public class PrintEnModel
        {
            public string title;
            private string title_temp;
            public string tableNumber;
            public string oddNmbers;
            public string cashier;
            public string orderTime;
            public string amount;
            public string originalDesk;
            public string goalDesk;
            public string specification;
            public string memberPrice;
            public string expirationDate;
            public string address;
            public string retailPrice;
            public string barCode;
            public string productName;
            public string productCount;
            public string productPrice;
            public string phone;
            public string customerName;
            public string paymentMethod;
            public string customerNumber;
            public string timeForSelling;
            public string integral;
            public string coupon;
            public string total;
            public string sum;
            public string deliveryCost;
            public List<String> TabList;
        }
        public Selvania.Model.inteligemetemyzd inteligemetemyzdEntity;
        /// <summary>
        /// Each placeholder field from here on is written into every template line that contains
        /// its name in braces, such as {title}. When a value is null or blank, AddInfo removes the
        /// whole line from the printout. The only exception is articleNumb, which keeps its line.
        /// </summary>
        public string title;
        public string tableNumber;
        public string everydaySerialnumber;
        public string personNum;
        public string oddNmbers;
        public string salesclerk;
        public string cashier;
        public string orderTime;
        public string amount;
        public string originalDesk;
        public string goalDesk;
        public string specification;
        public string memberPrice;
        public string expirationDate;
        public string address;
        public string retailPrice;
        public string barCode;
        /// <summary>
        /// Set from the first TabList row in PrintByTempleteName, from fields 0, 1 and 2. These
        /// fields therefore describe only that row when they fill placeholders.
        /// </summary>
        private string productName;
        private string productCount;
        private string productPrice;
        /// <summary>
        /// Field 4 of the first TabList row. When it is blank, its template line still prints,
        /// showing a single space.
        /// </summary>
        private string articleNumb;
        public string phone;
        public string customerName;
        public string paymentMethod;
        public string customerNumber;
        public string timeForSelling;
        /// <summary>
        /// When this is empty, the {printTime} placeholder gets the current local time in the
        /// format yyyy-MM-dd HH:mm:ss.
        /// </summary>
        public string printTime;
        public string integral;
        public string integralSum;
        public string coupon;
        public string total;
        public string sum;
        public string deliveryCost;
        public string beforeTheTopUpAmount;
        public string amountAfterRecharge;
        public string givenTheAmountOf;
        public string topUpAmount;
        public string belongsToTheStore;
        public string type;
        public string paidIn;
        public string sv_mw_availableamount;
        public string note;
        public string change;
        /// <summary>
        /// Table rows as comma-separated strings. In the per-dish flow the fields are count, name,
        /// price, printer key, article number and bar code. The printer key at index 3 may be id,
        /// id|ip or id|ip|port. PrintByTempleteName works on a copy, so this list itself is not
        /// rewritten.
        /// </summary>
        public List<String> TabList;

        /// <summary>
        /// Target of a per-dish printer match, holding either an IP address or a Windows printer
        /// name. PrintByTempleteName passes it to printmess when no ordinary printer was collected,
        /// and sets it to an empty string after each finished job.
        /// </summary>
        private string ip;

        /// <summary>
        /// Saved together with ip for the matched printer. After a job these become "0000", 0, 0
        /// and 1. The height field is read only by the label form in printmess, which gets the
        /// width as an argument instead.
        /// </summary>
        private string port;
        private int height;
        private int width;
        private int printCount;

        /// <summary>
        /// Public entry for template printing; callers set the placeholder fields and TabList
        /// first. A null template name returns at once without printing anything.
        /// </summary>
        public void PrintInfo(string templateName)
        {
            PrintByTempleteName(templateName, null, null);
        }
        /// <summary>
        /// Returns without printing when the template name is null, no printer model exists, no
        /// printer matches, the kitchen switch is off, or the template is missing or has no lines.
        /// Only the kitchen-switch return and a completed job reset the instance state.
        /// </summary>
        private void PrintByTempleteName(string templateName, PrintEnModel printModel, Selvania.Model.MemberRegisterModel getMember)
        {
            if (templateName == null)
            {
                return;
            }
            // The TopUpFee template reuses the TopUp template. The flag set here later replaces
            // the text 充值 with 扣费 in every copied template line.
            bool KouFei = false;
            if ("TopUpFee".Equals(templateName))
            {
                KouFei = true;
                templateName = "TopUp";
            }
            if (Global.Setting.PrinterModels.Count == 0) return;

            // Works on a copy of TabList because rows are rewritten further down so that they fit
            // the template's columns.
            List<string> list = new List<string>();
            if (TabList != null)
            {
                foreach (var s in TabList)
                {
                    list.Add(s);
                }

            }

            /* 根据当前打印模板获取打印机IP，前提是打印点菜单或个人设置启用设备打印机*/

            //打印机ID
            string printerId = "";
            //打印机IP
            string ip_ = string.Empty;
            string port_ = string.Empty;

            // Picks at most one printer: every successful path ends with break, so later printers
            // bound to the same template are not used by this method. Printers that are disabled,
            // or whose comma-separated bindings do not include the template name, are passed over.
            foreach (var item in Global.Setting.PrinterModels)
            {
                if (PublicResources.FindIsBeing(item.sv_binding_template.Split(','), templateName) && item.sv_enabled)
                {
                    //只允许外卖或者是配送单
                    if ("TakeOutFk".Equals(templateName) || "DistributionFk".Equals(templateName))
                    {
                        //外卖打印设置, 是否打印外卖和配送
                        if (!item.sv_print_take_out)
                        {
                            continue;
                        }
                    }
                    // Cleared for each printer, so that values parsed while checking one printer
                    // do not carry into the checks for the next one.
                    printerId = "";
                    ip_ = string.Empty;
                    port_ = string.Empty;
                    //菜品打印机检查，如果当前有多个厨房打印机，每台机器只绑定一台菜品打印机
                    if (list != null && list.Count > 0)
                    {
                        // The printer key comes only from the first row, so a ticket goes to
                        // exactly one dish printer even when later rows name other printers.
                        var arr = list[0].Split(',');
                        if (arr.Length >= 4)
                        {
                            printerId = arr[3];
                        }
                    }
                    //如果前台后者补打时未绑定打印机，但仅仅启用了设备打印机，需要走之前的打印流程
                    if (string.IsNullOrEmpty(printerId) || (!"AddFood".Equals(templateName) &&
                        !"KitchenPlaySingle".Equals(templateName) &&
                        !"PushFood".Equals(templateName) &&
                        !"FoodBack".Equals(templateName) &&
                        !"RouseFood".Equals(templateName) &&
                        templateName.IndexOf("Label") == -1
                        ))
                    {
                        PrinterInfo pi = new PrinterInfo();
                        pi.ip = item.sv_printer_ip;
                        pi.port = item.sv_printer_port;
                        pi.height = item.sv_labelprint_height;
                        // Height and width are also stored on the instance, because printmess
                        // reads the label height from the field and not from the PrinterInfo
                        // entry.
                        height = item.sv_labelprint_height;
                        width = item.sv_labelprint_width;
                        pi.width = item.sv_labelprint_width;
                        pi.printCount = item.sv_print_count;
                        pi.templateName = templateName;
                        PrinterInfolist.Add(pi);
                        break;
                    }
                    // A key without '|' leaves ip_ and port_ empty, so only the id checks below
                    // can match. For example, the key "-3" gives id "-3" with no ip and no port.
                    var printerMergeInfos = printerId.Split('|');
                    printerId = printerMergeInfos[0];
                    if (printerMergeInfos.Length >= 2)
                    {
                        ip_ = printerMergeInfos[1];
                    }
                    if (printerMergeInfos.Length >= 3)
                    {
                        port_ = printerMergeInfos[2];
                    }
                    //菜品打印机id只能由数字和负号组成
                    if (printerId.ToList().Where(t => t != '1' && t != '2' && t !='3' && t != '4' && t != '5' && t != '6' && t != '7' && t != '8' && t != '9'&& t!='0'&& t!='-').ToArray().Length == 0)
                    {
                        // A positive id is first matched through the ip carried in the key, then
                        // through BLL.GetPrinterId. A zero or negative id is matched against
                        // sv_printer_id after negation, so "-3" selects the printer whose id is 3.
                        if (Convert.ToInt32(printerId) > 0)
                        {
                           
                            //菜品打印机直接填写ip对比
                            if (!string.IsNullOrWhiteSpace(ip_) && !string.IsNullOrWhiteSpace(port_) && ip_ == item.sv_printer_ip)
                            {
                                ip = ip_;
                                port = port_;
                                height = item.sv_labelprint_height;
                                width = item.sv_labelprint_width;
                                printCount = item.sv_print_count;
                                break;
                            }

                            //通过菜品打印机的唯一ID进行打印机检查
                            long printerIdLong = BLL.GetPrinterId(printerId);
                            if (!string.IsNullOrEmpty(printerId) && item.sv_printer_id == printerIdLong)
                            {
                                ip = item.sv_printer_ip;
                                port = item.sv_printer_port;
                                height = item.sv_labelprint_height;
                                width = item.sv_labelprint_width;
                                printCount = item.sv_print_count;
                                break;
                            }
                        }
                        else
                        {
                            if (!string.IsNullOrEmpty(printerId) && item.sv_printer_id == -Convert.ToInt32(printerId))
                            {
                                ip = item.sv_printer_ip;
                                port = item.sv_printer_port;
                                height = item.sv_labelprint_height;
                                width = item.sv_labelprint_width;
                                printCount = item.sv_print_count;
                                break;
                            }
                        }
                    }
                    else
                    {
                        AppLogger.Info("菜品id号错误！title:" + title, null);
                    }
                }
            }
            // Nothing is printed when the per-dish match left ip empty and the ordinary path added
            // no printer.
            if (string.IsNullOrEmpty(ip) && PrinterInfolist.Count == 0)
            {
                return;
            }
            // All kitchen variants share the AddFood template and the kitchen master switch check
            // below.
            if ("KitchenPlaySingle2".Equals(templateName) || "KitchenPlaySingle".Equals(templateName) ||
                "PushFood".Equals(templateName) || "FoodBack".Equals(templateName) ||
                "FoodBackALL".Equals(templateName) || "RouseFood".Equals(templateName))
            {
                templateName = "AddFood";
            }
            // Applies to AddFood and to names containing the lower-case text "label". The switch
            // is read from user config and defaults to off. When it is off, every job field and
            // list is reset before returning, so the next call starts clean.
            if (("AddFood".Equals(templateName) || templateName.IndexOf("label") >= 0))
            {
                if (!DataHelper.GetUserConfigIsEnable("PrintMasterSwitchInTheKitchen", "PrintMasterSwitchInTheKitchen", false))
                {
                    PrinterInfolist = new List<PrinterInfo>();
                    ip = "";
                    port = "0000";
                    height = 0;
                    width = 0;
                    printCount = 1;
                    HeaderList = new List<HeadDataLine>();
                    BodyList = new List<HeadDataLine>();
                    FooterList = new List<HeadDataLine>();
                    return;
                }
            }
 

            List<HeadDataLine> headerList = null;
            // 获取模板数据
            var template = PublicResources.print_template.FirstOrDefault(m => m.key == templateName);

  
            if (template != null && template.value != null && template.value.Count > 0)
            {
                headerList = new List<HeadDataLine>();
                foreach (var t in template.value)
                {
                    headerList.Add(new HeadDataLine
                    {
                        Align = t.Align,
                        bold = t.bold,
                        Content = t.Content,
                        Columns = t.Columns,
                        newline = t.newline,
                        RowNum = t.RowNum,
                        TableTop = t.TableTop,
                        TextFont = t.TextFont,
                        TextFontSize = t.TextFontSize,
                        Width = t.Width
                    });
                }
            }

            // A missing template, or one with no lines, ends the job without printing and without
            // resetting state.
            if (headerList == null)//模板错误
            {
                return;
            }
            var TitleList = new HeadDataLine[headerList.Count];

            try
            {
                TitleList = new HeadDataLine[headerList.Count];//  创建数组
            }
            catch (Exception)
            {
                return;
            }

            // Runs before placeholders are filled, so only the template text changes and the
            // values inserted later are left alone.
            if (KouFei)
            {
                foreach (var v in headerList)
                {
                    v.Content = v.Content.Replace("充值", "扣费");
                }
            }
            // 判断偏好设置中是否餐厅台号和零售台号
            if (!Global.Setting.IsDinner && Global.Setting.IsCatering)
            {
                foreach (var t in headerList)
                {
                    t.Content = t.Content.Replace("桌台号", "牌号");
                }
            }
            else if (Global.Setting.IsDinner)
            {
                foreach (var t in headerList)
                {
                    t.Content = t.Content.Replace("牌号", "桌台号");
                }
            }
            // The array holds the same line objects as headerList, so the removal loops below can
            // match lines by reference.
            headerList.CopyTo(TitleList);
            if (string.IsNullOrEmpty(templateName)) return;

            // Only the first row feeds the product placeholders, and field 3, the printer key, is
            // skipped. For example, "2,Tea,8,-3,A01,690" gives count 2, name Tea, price and retail
            // price 8, article A01 and bar code 690.
            if (list != null && list.Count > 0)
            {
                if (list.Count >= 1)
                {
                    string[] arr = list[0].Split(',');
                    if (arr.Length >= 3)
                    {
                        productCount = arr[0];
                        productName = arr[1];
                        productPrice = arr[2];
                        retailPrice = arr[2];
                        if (arr.Length >= 5)
                            articleNumb = arr[4];
                        if (arr.Length >= 6)
                            barCode = arr[5];
                    }
                }
            }


            var TitleList1 = new List<HeadDataLine>();

            // Returns a new, shorter array without the lines whose placeholder had no value, so
            // those lines take no part in the split that follows.
            TitleList = AddInfoReplaceKeys(TitleList, printModel, getMember);

            // Sorts the lines by TableTop. Non-zero lines become column headings, and TableTop is
            // the column's 1-based field position. Zero lines after the first heading go to the
            // footer; zero lines before it stay for the header. For example, A(0), B(1), C(2),
            // D(0) give columns B and C, footer D and header A.
            foreach (var t in TitleList)
            {
                if (t.TableTop != 0)
                {
                    TitleList1.Add(t);
                }
                else
                {
                    if (TitleList1.Count > 0)
                    {
                        FooterList.Add(t);
                    }
                }
            }

            if (list == null || list.Count == 0)
            {
                list = new List<string>();
            }

            // A row whose field count differs from the column count keeps only the fields whose
            // 1-based position equals some column's TableTop, in field order. For example, columns
            // with TableTop 1, 2 and 3 turn "2,Tea,8,-3,A01" into "2,Tea,8". A row with no
            // matching field becomes an empty string.
            for (int i = 0; i < list.Count; i++)
            {
                string[] strs = list[i].Split(',');
                if (strs.Length != TitleList1.Count)
                {
                    string nstr = "";
                    for (int j = 0; j < strs.Length; j++)
                    {
                        foreach (var t in TitleList1)
                        {
                            if (t.TableTop == j + 1)
                            {
                                nstr = nstr + strs[j] + ",";//将超出的Title项格式化一致
                                break;
                            }

                        }

                    }
                    if (!string.IsNullOrEmpty(nstr))
                    {
                        nstr = nstr.Remove(nstr.Length - 1);
                    }
                    list[i] = nstr;
                }
            }

            // The heading row is the column contents joined by commas. It is inserted as the first
            // body row, so the body has one more line than TabList.
            string titleName = "";

            for (int i = 0; i < TitleList1.Count; i++)
            {
                titleName += TitleList1[i].Content;
                if (i != TitleList1.Count - 1)
                {
                    titleName += ",";
                }
            }
            list.Insert(0, titleName);

            // Each body line carries a whole comma-separated row, with font size, width and RowNum
            // taken from the first column. When the template has no columns, the body stays empty.
            if (TitleList1 != null && TitleList1.Count > 0)
            {
                foreach (string str in list)
                {

                    HeadDataLine tload = new HeadDataLine();
                    tload.Columns = 1;
                    tload.RowNum = 1;
                    tload.Content = str;
                    tload.RowNum = TitleList1[0].RowNum;
                    tload.TextFontSize = TitleList1[0].TextFontSize;
                    tload.Width = TitleList1[0].Width;
                    BodyList.Add(tload);
                }

            }


            // Removes the column and footer lines from the array by reference. The lines left
            // over, still in template order, become the header.
            for (int i = 0; i < TitleList1.Count; i++)
            {
                for (int j = 0; j < TitleList.Length; j++)
                {
                    if (TitleList1[i] == TitleList[j])
                    {
                        TitleList[j] = null;
                    }
                }
            }

            for (int i = 0; i < FooterList.Count; i++)
            {
                for (int j = 0; j < TitleList.Length; j++)
                {
                    if (FooterList[i] == TitleList[j])
                    {
                        TitleList[j] = null;
                    }
                }
            }

            // Appends to HeaderList, so the header holds only this job's lines when the list
            // started empty, as it does after the previous job's reset.
            foreach (var t in TitleList)
            {
                if (t != null)
                {
                    HeaderList.Add(t);
                }

            }

            // Prints once for each collected printer, otherwise once to the single per-dish
            // target. TitleList1 is the same list on every call; printmess pads it to four entries
            // on the first call and then leaves it as it is.
            if (PrinterInfolist != null && PrinterInfolist.Count > 0)
            {
                foreach (PrinterInfo p in PrinterInfolist)
                {
                    printmess(TitleList1, templateName, p.ip, p.port, p.printCount, p.width);
                }
            }
            else
            {
                printmess(TitleList1, templateName, ip, port, printCount, width);
            }

            // Restores the defaults for the next job: no printers, an empty ip, port "0000", zero
            // size, one copy and empty lists.
            PrinterInfolist = new List<PrinterInfo>();
            ip = "";
            port = "0000";
            height = 0;
            width = 0;
            printCount = 1;
            HeaderList = new List<HeadDataLine>();
            BodyList = new List<HeadDataLine>();
            FooterList = new List<HeadDataLine>();

        }
        /// <summary>
        /// Prints the current HeaderList, BodyList and FooterList to one target, with the column
        /// list and the target passed in. The width is 58 when omitted. It changes the passed list
        /// and the RowNum of header and footer lines, and these changes stay after it returns.
        /// </summary>
        public void printmess(List<HeadDataLine> TitleList, string templateName, string ip, string port, int printCount, int width = 58, bool isPrintDirectly = false)
        {
            if (TitleList == null)
            {
                TitleList = new List<HeadDataLine>();
            }
            // Pads the columns into four slots that expect TableTop 1, 2, 5 and 3 in that order,
            // inserting blank lines where a column is missing. For example, columns with TableTop
            // 1 and 3 become [1, blank, blank, 3], and an empty list becomes four blanks. A list
            // of exactly four is left as is.
            if (TitleList.Count != 4)
            {

                if (TitleList.Count >= 1)
                {
                    if (TitleList[0].TableTop != 1)
                    {
                        TitleList.Insert(0, new HeadDataLine());
                    }
                }
                else
                {
                    TitleList.Add(new HeadDataLine());
                }
                if (TitleList.Count >= 2)
                {
                    if (TitleList[1].TableTop != 2)
                    {
                        TitleList.Insert(1, new HeadDataLine());
                    }
                }
                else
                {
                    TitleList.Add(new HeadDataLine());
                }
                if (TitleList.Count >= 3)
                {
                    if (TitleList[2].TableTop != 5)
                    {
                        TitleList.Insert(2, new HeadDataLine());
                    }
                }
                else
                {
                    TitleList.Add(new HeadDataLine());
                }
                if (TitleList.Count >= 4)
                {
                    if (TitleList[3].TableTop != 3)
                    {
                        TitleList.Insert(3, new HeadDataLine());
                    }
                }
                else
                {
                    TitleList.Add(new HeadDataLine());
                }
            }

            // 头部与尾部分割线行距问题
            foreach (var h in HeaderList)
                if (h.Content != null && h.Content.IndexOf("-------") == -1)
                    h.RowNum = 2;
            foreach (var h in FooterList)
                if (h.Content != null && h.Content.IndexOf("-------") == -1)
                    h.RowNum = 2;

            // A value that parses as an IP address goes to the network path, with the port string
            // turned into a number. Any other value, including an empty one, is treated as a
            // Windows printer name.
            IPAddress my_ip_address;
            if (IPAddress.TryParse(ip, out my_ip_address))
            {
                DataModel data = new DataModel();

                data.TitleList = TitleList;
                data.FooterList = FooterList;
                data.BodyList = BodyList;
                data.HeaderList = HeaderList;

                NetPrintHelper.Print(
                    data,
                    width,
                    ip,
                    PublicResources.ToInt32(port),
                    printCount,
                    isPrintDirectly);
            }
            else//Win打印机打印
            {
                // The Windows path makes the named printer the system default before it builds a
                // form.
                Externs.SetDefaultPrinter(ip);
                // Templates whose name contains "label" in any letter case, and the Clothing
                // template, print on a label form sized from the height field and the width
                // argument. Every other template, DailyStatement included, gets a CustorForm with
                // the same settings.
                if (!string.IsNullOrWhiteSpace(templateName) && (templateName.ToLower().IndexOf("label") >= 0 || "Clothing".Equals(templateName)))
                {
                    LabelPrintForm tPrintForm = new LabelPrintForm();
                    tPrintForm.pDataModel = new DataModel() { BodyList = BodyList, FooterList = FooterList, HeaderList = HeaderList, TitleList = TitleList };
                    tPrintForm.pagePadding = 0;
                    tPrintForm.printCount = (short)printCount;
                    tPrintForm.labelHeight = height;
                    tPrintForm.labelWidth = width;
                    tPrintForm.copies = 1;
                    if (!string.IsNullOrEmpty(ip))
                    {
                        tPrintForm.printerName = ip;
                    }
                    tPrintForm.print(1);
                }
                else if ("DailyStatement".Equals(templateName))
                {
                    CustorForm tPrintForm = new CustorForm();
                    tPrintForm.FooterList = FooterList;
                    tPrintForm.BodyList = BodyList;
                    tPrintForm.HeaderList = HeaderList;
                    tPrintForm.TitleList = TitleList;
                    tPrintForm.printCount = (short)printCount;
                    tPrintForm.printerName = ip;
                    tPrintForm.pageWidth = width;
                    tPrintForm.print(1);
                } else
                {
                    CustorForm tPrintForm = new CustorForm();
                    tPrintForm.FooterList = FooterList;
                    tPrintForm.BodyList = BodyList;
                    tPrintForm.HeaderList = HeaderList;
                    tPrintForm.TitleList = TitleList;
                    tPrintForm.printCount = (short)printCount;
                    tPrintForm.printerName = ip;
                    tPrintForm.pageWidth = width;
                    tPrintForm.print(1);
                }
            }
        }

        /// <summary>
        /// Fills one placeholder in every line. Wrapping the key in braces stops {integral} from
        /// matching inside {integralSum}. A blank value sets the line's Content to null, which
        /// removes the line later, except for {articleNumb}. For example, with phone null the line
        /// "Tel: {phone}" is dropped, and with phone "555" it reads "Tel: 555".
        /// </summary>
        private static void AddInfo(string identifying, string info, HeadDataLine[] InfoList)
        {
            identifying = "{" + identifying + "}";
            if (InfoList == null || InfoList.Length == 0) return;
            foreach (var line in InfoList)
            {
                // Lines already set to null by an earlier key are skipped. As a result, a line
                // with two placeholders is dropped when either of its values is blank.
                if (string.IsNullOrWhiteSpace(line.Content)) continue;
                if (line.Content.IndexOf(identifying) < 0) continue;
                if (string.IsNullOrWhiteSpace(info) && identifying != "{articleNumb}")
                {
                    line.Content = null;
                }
                else
                {
                    line.Content = line.Content.Replace(identifying, info);
                }
            }
        }

        /// <summary>
        /// Applies every known key from the instance fields in a fixed order, then drops the lines
        /// set to null. {barCodeImage} receives the same value as {barCode}.
        /// </summary>
        private HeadDataLine[] AddInfoReplaceKeys(HeadDataLine[] InfoList, PrintEnModel printModel, Selvania.Model.MemberRegisterModel getMember)
        {
            AddInfo("title", title, InfoList);
            AddInfo("tableNumber", tableNumber, InfoList);
            AddInfo("everydaySerialnumber", everydaySerialnumber, InfoList);
            AddInfo("personNum", personNum, InfoList);
            AddInfo("oddNmbers", oddNmbers, InfoList);
            AddInfo("cashier", this.cashier, InfoList);
            AddInfo("orderTime", orderTime, InfoList);
            AddInfo("amount", amount, InfoList);
            AddInfo("originalDesk", originalDesk, InfoList);
            AddInfo("goalDesk", goalDesk, InfoList);
            AddInfo("specification", specification, InfoList);
            AddInfo("memberPrice", memberPrice, InfoList);
            AddInfo("expirationDate", expirationDate, InfoList);
            AddInfo("address", address, InfoList);
            AddInfo("retailPrice", retailPrice, InfoList);
            AddInfo("barCode", barCode, InfoList);
            AddInfo("productName", productName, InfoList);
            AddInfo("productCount", productCount, InfoList);
            AddInfo("productPrice", productPrice, InfoList);
            AddInfo("phone", phone, InfoList);
            AddInfo("paymentMethod", paymentMethod, InfoList);
            AddInfo("coupon", coupon, InfoList);
            AddInfo("total", total, InfoList);
            AddInfo("sum", sum, InfoList);
            AddInfo("deliveryCost", deliveryCost, InfoList);
            AddInfo("timeForSelling", timeForSelling, InfoList);
            AddInfo("beforeTheTopUpAmount", beforeTheTopUpAmount, InfoList);
            AddInfo("amountAfterRecharge", amountAfterRecharge, InfoList);
            AddInfo("givenTheAmountOf", givenTheAmountOf, InfoList);
            AddInfo("topUpAmount", topUpAmount, InfoList);
            AddInfo("belongsToTheStore", belongsToTheStore, InfoList);
            AddInfo("customerName", customerName, InfoList);
            AddInfo("customerNumber", customerNumber, InfoList);
            AddInfo("integral", integral, InfoList);
            AddInfo("integralSum", integralSum, InfoList);
            AddInfo("type", type, InfoList);
            // A blank article number is passed as a single space, and AddInfo keeps the line even
            // in that case.
            AddInfo("articleNumb", string.IsNullOrWhiteSpace(articleNumb) ? " " : articleNumb, InfoList);
            AddInfo("barCodeImage", barCode, InfoList);
            AddInfo("paidIn", paidIn, InfoList);
            AddInfo("sv_mw_availableamount", sv_mw_availableamount, InfoList);
            AddInfo("note", note, InfoList);
            AddInfo("change", change, InfoList);
            AddInfo("salesclerk", salesclerk, InfoList);
            if (string.IsNullOrEmpty(printTime))
                AddInfo("printTime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), InfoList);
            else
                AddInfo("printTime", printTime, InfoList);

            // Filtering builds a new array; the array passed in still holds the lines set to null.
            return InfoList.Where(t => t.Content != null).ToArray();
        }
        //打印交接班小票
        public string PrintStatementOfAccount(Selvania.Model.inteligemetemyzd entity)
        {
            // Prints the shift summary on every enabled printer bound to DailyStatement whose
            // address does not parse as an IP, meaning a driver printer. The flag records whether
            // at least one of them printed. If none did, the message from the last printer in the
            // list is returned.
            bool flag = false;
            string str = string.Empty;

            if (Global.Setting.PrinterModels.Count > 0)
            {
                foreach (var item in Global.Setting.PrinterModels)
                {
                    if (PublicResources.FindIsBeing(item.sv_binding_template.Split(','), "DailyStatement") && item.sv_enabled)
                    {
                        IPAddress ip_;
                        // Only driver printers are used. When the address parses as an IP, this
                        // printer sets the driver-required message instead of printing.
                        if (!IPAddress.TryParse(item.sv_printer_ip, out ip_))
                        {
                            str = "打印操作已经发送";

                            // Totals the free-entry payments from both lists and groups them by
                            // payment name. For example, free sales [Voucher 10] and member sales
                            // [Voucher 5, Gift 3] give {Voucher 15, Gift 3} and a total of 18.
                            decimal xy_amount = 0;
                            //记录自由录入支付方式的总金额
                            Dictionary<string, decimal> custormPaymentDic = new Dictionary<string, decimal>();
                            if (entity.FreeSalesCustormPayment != null && entity.FreeSalesCustormPayment.Count > 0)
                            {
                                foreach (var cp in entity.FreeSalesCustormPayment)
                                {
                                    xy_amount += cp.Amount;
                                    if (!custormPaymentDic.ContainsKey(cp.Payment))
                                        custormPaymentDic.Add(cp.Payment, cp.Amount);
                                    else
                                        custormPaymentDic[cp.Payment] += cp.Amount;
                                }
                            }
                            if (entity.MemberSalesCustormPayment != null && entity.MemberSalesCustormPayment.Count > 0)
                            {
                                foreach (var cp in entity.MemberSalesCustormPayment)
                                {
                                    xy_amount += cp.Amount;
                                    if (!custormPaymentDic.ContainsKey(cp.Payment))
                                        custormPaymentDic.Add(cp.Payment, cp.Amount);
                                    else
                                        custormPaymentDic[cp.Payment] += cp.Amount;
                                }
                            }



                            // Uses the salesclerk's name when it is set, otherwise the logged-in
                            // user's code name.
                            string Salesclerk = Selvania.Common.Global.Setting.Salesclerk.SalesclerkName ?? Selvania.Common.Global.Setting.UserInfo.sv_code_Name;

                            // The header and footer are rebuilt for each matching printer.
                            // BodyList is not touched and is passed to the form as it stands.
                            HeaderList = new List<HeadDataLine>();
                            FooterList = new List<HeadDataLine>();
                            HeaderList.Add(new HeadDataLine() { Content = "交接班小结", Align = TextAlignEnum.Center, TextFontSize = 20, Columns = 1 });


                            // Rows are written as pairs: a left label with Columns 1, then a
                            // right-aligned value. Times are reformatted to yyyy-MM-dd HH:mm:ss,
                            // and an empty time prints as an empty value.
                            FooterList.Add(new HeadDataLine() { Content = "开始时间", Align = TextAlignEnum.Left, TextFontSize = 12, Columns = 1 });
                            FooterList.Add(new HeadDataLine() { Content = string.IsNullOrEmpty(entity.startTime) ? "" : Convert.ToDateTime(entity.startTime).ToString("yyyy-MM-dd HH:mm:ss"), Align = TextAlignEnum.Right, TextFontSize = 12 });
                            FooterList.Add(new HeadDataLine() { Content = "结束时间", Align = TextAlignEnum.Left, TextFontSize = 12, Columns = 1 });
                            FooterList.Add(new HeadDataLine() { Content = string.IsNullOrEmpty(entity.endTime) ? "" : Convert.ToDateTime(entity.endTime).ToString("yyyy-MM-dd HH:mm:ss"), Align = TextAlignEnum.Right, TextFontSize = 12 });
                            FooterList.Add(new HeadDataLine() { Content = "收银员", Align = TextAlignEnum.Left, TextFontSize = 12, Columns = 1 });
                            if (!string.IsNullOrEmpty(Salesclerk))
                            {
                                FooterList.Add(new HeadDataLine() { Content = Salesclerk, Align = TextAlignEnum.Right, TextFontSize = 12 });
                            }
                            else
                            {
                                // Without a clerk name, the label added just above is removed so
                                // that it does not print without a value.
                                FooterList.RemoveAll(i => i.Content == "收银员");
                            }
                            FooterList.Add(new HeadDataLine() { Content = "门店", Align = TextAlignEnum.Left, TextFontSize = 12, Columns = 1 });
                            // The store name is read by casting the logged-in user object to
                            // sv_usershop.
                            FooterList.Add(new HeadDataLine() { Content = ((Selvania.Model.sv_usershop)Selvania.Common.Global.Setting.UserInfo).sv_us_name, Align = TextAlignEnum.Right, TextFontSize = 12 });
                            FooterList.Add(new HeadDataLine() { Content = "营业额", TextFontSize = 12, Columns = 1 });
                            // Turnover adds the two receivables, the recharge amounts of every
                            // channel and the free-entry total. For example, receivables of 100
                            // and 50, one recharge of 20 and a free-entry total of 18 print ¥188.
                            FooterList.Add(new HeadDataLine() { Content = "¥" + (entity.xk_receivable + entity.hy_receivable + entity.xmoney + entity.wmoney + entity.zmoney + entity.ymoney + entity.wxjzmoney + entity.zjzmoney + xy_amount).ToString(), TextFontSize = 12, Align = TextAlignEnum.Right });
                            FooterList.Add(new HeadDataLine() { Content = "会员现金退货", TextFontSize = 12, Columns = 1 });
                            FooterList.Add(new HeadDataLine() { Content = "¥" + entity.memberrefund, Align = TextAlignEnum.Right, TextFontSize = 12 });
                            FooterList.Add(new HeadDataLine() { Content = "储值卡退货", TextFontSize = 12, Columns = 1 });
                            FooterList.Add(new HeadDataLine() { Content = "¥" + entity.memberStoredvalue, Align = TextAlignEnum.Right, TextFontSize = 12 });


                            FooterList.Add(new HeadDataLine() { Content = "散客退货合计", TextFontSize = 12, Columns = 1 });
                            FooterList.Add(new HeadDataLine() { Content = "¥" + entity.bulkguestrefund_Total, Align = TextAlignEnum.Right, TextFontSize = 12 });

                            FooterList.Add(new HeadDataLine() { Content = "买单笔数", TextFontSize = 12, Columns = 1 });
                            // The order count adds the two counts and prints them with the 笔
                            // suffix.
                            FooterList.Add(new HeadDataLine() { Content = (entity.individual + entity.userindividual).ToString() + "笔", TextFontSize = 12, Align = TextAlignEnum.Right });

                            FooterList.Add(new HeadDataLine() { Content = "▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪", TextFontSize = 12, Columns = 1 });

                            FooterList.Add(new HeadDataLine() { Content = "实收金额汇总", Align = TextAlignEnum.Center, TextFontSize = 16, Columns = 1 });
                            // The received section lists only the channels with a positive total,
                            // and most rows add two source fields together. When no channel is
                            // positive, only the heading prints here, followed by any free-entry
                            // rows.
                            if (entity.xreceivable > 0 || entity.sxreceivable > 0 || entity.zreceivable > 0 || entity.szreceivable > 0
                                || entity.wreceivable > 0 || entity.swreceivable > 0 || entity.syreceivable > 0 || entity.yreceivable > 0
                                || entity.mreceivable > 0 || entity.smreceivable > 0 || entity.kreceivable > 0 || entity.skreceivable > 0
                                || entity.sreceivable > 0 || entity.ssreceivable > 0 || entity.sszreceivable > 0
                                || entity.creceivable > 0 || (entity.zjzreceivable + entity.szjzreceivable) > 0 || (entity.wjzreceivable + entity.swjzreceivable) > 0)
                            {
                                if (entity.xreceivable > 0 || entity.sxreceivable > 0)
                                {
                                    FooterList.Add(new HeadDataLine() { Content = "现金", TextFontSize = 12, Columns = 1 });
                                    FooterList.Add(new HeadDataLine() { Content = "¥" + Convert.ToDouble(entity.xreceivable + entity.sxreceivable), TextFontSize = 12, Align = TextAlignEnum.Right });
                                }
                                if (entity.zreceivable > 0 || entity.szreceivable > 0)
                                {
                                    FooterList.Add(new HeadDataLine() { Content = "支付宝", TextFontSize = 12, Columns = 1 });
                                    FooterList.Add(new HeadDataLine() { Content = "¥" + Convert.ToDouble(entity.zreceivable + entity.szreceivable), TextFontSize = 12, Align = TextAlignEnum.Right });
                                }
                                if ((entity.zjzreceivable + entity.szjzreceivable) > 0)
                                {
                                    FooterList.Add(new HeadDataLine() { Content = "支付宝记账", TextFontSize = 12, Columns = 1 });
                                    FooterList.Add(new HeadDataLine() { Content = "¥" + Convert.ToDouble(entity.zjzreceivable + entity.szjzreceivable), TextFontSize = 12, Align = TextAlignEnum.Right });
                                }
                                if (entity.wreceivable > 0 || entity.swreceivable > 0)
                                {
                                    FooterList.Add(new HeadDataLine() { Content = "微信", TextFontSize = 12, Columns = 1 });
                                    FooterList.Add(new HeadDataLine() { Content = "¥" + Convert.ToDouble(entity.wreceivable + entity.swreceivable), TextFontSize = 12, Align = TextAlignEnum.Right });
                                }
                                if ((entity.wjzreceivable + entity.swjzreceivable) > 0)
                                {
                                    FooterList.Add(new HeadDataLine() { Content = "微信记账", TextFontSize = 12, Columns = 1 });
                                    FooterList.Add(new HeadDataLine() { Content = "¥" + Convert.ToDouble(entity.wjzreceivable + entity.swjzreceivable), TextFontSize = 12, Align = TextAlignEnum.Right });
                                }
                                if (entity.creceivable > 0)
                                {
                                    FooterList.Add(new HeadDataLine() { Content = "储值卡", TextFontSize = 12, Columns = 1 });
                                    FooterList.Add(new HeadDataLine() { Content = "¥" + Convert.ToDouble(entity.creceivable), TextFontSize = 12, Align = TextAlignEnum.Right });
                                }
                                if (entity.syreceivable > 0 || entity.yreceivable > 0)
                                {
                                    FooterList.Add(new HeadDataLine() { Content = "银行卡", TextFontSize = 12, Columns = 1 });
                                    FooterList.Add(new HeadDataLine() { Content = "¥" + Convert.ToDouble(entity.syreceivable + entity.yreceivable), TextFontSize = 12, Align = TextAlignEnum.Right });
                                }
                                if (entity.mreceivable > 0 || entity.smreceivable > 0)
                                {
                                    FooterList.Add(new HeadDataLine() { Content = "美团", TextFontSize = 12, Columns = 1 });
                                    FooterList.Add(new HeadDataLine() { Content = "¥" + Convert.ToDouble(entity.mreceivable + entity.smreceivable), TextFontSize = 12, Align = TextAlignEnum.Right });
                                }
                                if (entity.kreceivable > 0 || entity.skreceivable > 0)
                                {
                                    FooterList.Add(new HeadDataLine() { Content = "口碑", TextFontSize = 12, Columns = 1 });
                                    FooterList.Add(new HeadDataLine() { Content = "¥" + Convert.ToDouble(entity.kreceivable + entity.skreceivable), TextFontSize = 12, Align = TextAlignEnum.Right });
                                }
                                if (entity.sreceivable > 0 || entity.ssreceivable > 0)
                                {
                                    FooterList.Add(new HeadDataLine() { Content = "闪惠", TextFontSize = 12, Columns = 1 });
                                    FooterList.Add(new HeadDataLine() { Content = "¥" + Convert.ToDouble(entity.sreceivable + entity.ssreceivable), TextFontSize = 12, Align = TextAlignEnum.Right });
                                }
                                if (entity.sszreceivable > 0)
                                {
                                    FooterList.Add(new HeadDataLine() { Content = "赊账", TextFontSize = 12, Columns = 1 });
                                    FooterList.Add(new HeadDataLine() { Content = "¥" + Convert.ToDouble(entity.sszreceivable), TextFontSize = 12, Align = TextAlignEnum.Right });
                                }
                            }
                            //自由录入
                            if (custormPaymentDic != null && custormPaymentDic.Count > 0)
                            {
                                foreach (var custormPayment in custormPaymentDic)
                                {
                                    FooterList.Add(new HeadDataLine() { Content = custormPayment.Key, TextFontSize = 12, Columns = 1 });
                                    FooterList.Add(new HeadDataLine() { Content = "¥" + Convert.ToDouble(custormPayment.Value), TextFontSize = 12, Align = TextAlignEnum.Right });
                                }
                            }



                            FooterList.Add(new HeadDataLine() { Content = "▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪", TextFontSize = 12, Columns = 1 });

                            FooterList.Add(new HeadDataLine() { Content = "优惠汇总", Align = TextAlignEnum.Center, TextFontSize = 16, Columns = 1 });
                            // The discount section prints when the coupon, free or rounding amount
                            // is positive, or when the gift amount is positive. Its total adds
                            // only the coupon, free and rounding amounts; the gift amount gets its
                            // own row.
                            if (!(entity.sv_coupon_amount <= 0 && entity.free_amount <= 0 && entity.round_amount <= 0) || entity.getFoodMoney > 0)
                            {

                                FooterList.Add(new HeadDataLine() { Content = "优惠合计", TextFontSize = 12, Columns = 1 });
                                FooterList.Add(new HeadDataLine() { Content = "¥" + (entity.sv_coupon_amount + entity.free_amount + entity.round_amount).ToString(), TextFontSize = 12, Align = TextAlignEnum.Right });
                                if (entity.sv_coupon_amount > 0)
                                {
                                    FooterList.Add(new HeadDataLine() { Content = "优惠券", TextFontSize = 12, Columns = 1 });
                                    FooterList.Add(new HeadDataLine() { Content = "¥" + Convert.ToDouble(entity.sv_coupon_amount), TextFontSize = 12, Align = TextAlignEnum.Right });
                                }
                                if (entity.free_amount > 0)
                                {
                                    FooterList.Add(new HeadDataLine() { Content = "免单金额", TextFontSize = 12, Columns = 1 });
                                    FooterList.Add(new HeadDataLine() { Content = "¥" + Convert.ToDouble(entity.free_amount), TextFontSize = 12, Align = TextAlignEnum.Right });
                                }
                                if (entity.getFoodMoney > 0)
                                {
                                    FooterList.Add(new HeadDataLine() { Content = "赠菜金额", TextFontSize = 12, Columns = 1 });
                                    FooterList.Add(new HeadDataLine() { Content = "¥" + Convert.ToDouble(entity.getFoodMoney), TextFontSize = 12, Align = TextAlignEnum.Right });
                                }
                                if (entity.round_amount > 0)
                                {
                                    FooterList.Add(new HeadDataLine() { Content = "抹零优惠", TextFontSize = 12, Columns = 1 });
                                    FooterList.Add(new HeadDataLine() { Content = "¥" + Convert.ToDouble(entity.round_amount), TextFontSize = 12, Align = TextAlignEnum.Right });
                                }
                                FooterList.Add(new HeadDataLine() { Content = "▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪", TextFontSize = 12, Columns = 1 });
                            }
                            else
                            {
                                FooterList.RemoveAll(i => i.Content == "优惠汇总");
                            }


                            // Only in catering mode: for each category, the rows of products whose
                            // productcategory_id matches come first, followed by the category's
                            // name, count subtotal, amount and a separator.
                            if (Global.Setting.IsCatering)
                            {


                                FooterList.Add(new HeadDataLine() { Content = "出品汇总", Align = TextAlignEnum.Center, TextFontSize = 16, Columns = 1 });
                                FooterList.Add(new HeadDataLine() { Content = "名称", Align = TextAlignEnum.Left, TextFontSize = 16, Columns = 1 });
                                FooterList.Add(new HeadDataLine() { Content = "数量", Align = TextAlignEnum.Center, TextFontSize = 16 });
                                FooterList.Add(new HeadDataLine() { Content = "金额", Align = TextAlignEnum.Right, TextFontSize = 16 });
                                FooterList.Add(new HeadDataLine() { Content = "▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪", TextFontSize = 12, Columns = 1 });

                                if (entity.pCAModel.Count > 0)
                                {
                                    for (int i = 0; i < entity.pCAModel.Count; i++)
                                    {
                                        if (entity.ProList != null && entity.ProList.Count > 0)
                                        {
                                            foreach (var item2 in entity.ProList.Where(o => o.productcategory_id == entity.pCAModel[i].productcategory_id))
                                            {



                                                FooterList.Add(new HeadDataLine() { Content = item2.sv_mr_name, TextFontSize = 12, Columns = 1 });

                                                FooterList.Add(new HeadDataLine() { Content = item2.count + "", TextFontSize = 12, Align = TextAlignEnum.Center });
                                                FooterList.Add(new HeadDataLine() { Content = item2.order_receivable + "", TextFontSize = 12, Align = TextAlignEnum.Right });
                                            }
                                        }

                                        FooterList.Add(new HeadDataLine() { Content = entity.pCAModel[i].sv_pc_name, TextFontSize = 16, Columns = 1 });
                                        FooterList.Add(new HeadDataLine() { Content = "小计：" + entity.pCAModel[i].category_num, TextFontSize = 16, Align = TextAlignEnum.Center });
                                        FooterList.Add(new HeadDataLine() { Content = entity.pCAModel[i].category_total + "", TextFontSize = 16, Align = TextAlignEnum.Right });
                                        FooterList.Add(new HeadDataLine() { Content = "▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪", TextFontSize = 12, Columns = 1 });

                                    }
                                }
                                else
                                {

                                    // When there are no categories, the heading line is removed.
                                    FooterList.RemoveAll(i => i.Content == "出品汇总");
                                }

                            }


                            FooterList.Add(new HeadDataLine() { Content = "充值汇总", Align = TextAlignEnum.Center, TextFontSize = 16, Columns = 1 });
                            FooterList.Add(new HeadDataLine() { Content = "充值类型", TextFontSize = 12, Columns = 1 });
                            FooterList.Add(new HeadDataLine() { Content = "充值次数", TextFontSize = 12, Align = TextAlignEnum.Center });
                            FooterList.Add(new HeadDataLine() { Content = "充值金额", TextFontSize = 12, Align = TextAlignEnum.Right });
                            // Each channel row adds one count line for every recharge record with
                            // that payment name. The bank-card row counts records whose payment
                            // name is "银行卡".
                            if (entity.zmoney > 0 || entity.ymoney > 0 || entity.xmoney > 0 || entity.wmoney > 0 || entity.wxjzmoney > 0 || entity.zjzmoney > 0)
                            {
                                if (entity.zmoney > 0)
                                {
                                    FooterList.Add(new HeadDataLine() { Content = "支付宝", TextFontSize = 12, Columns = 1 });
                                    for (int i = 0; i < entity.memberrechargerecordList.Count; i++)
                                    {
                                        if (entity.memberrechargerecordList[i].sv_topup_payment == "支付宝")
                                        {
                                            FooterList.Add(new HeadDataLine() { Content = "" + entity.memberrechargerecordList[i].sv_topup_count + "", TextFontSize = 12, Align = TextAlignEnum.Center });
                                        }

                                    }
                                    FooterList.Add(new HeadDataLine() { Content = "¥" + entity.zmoney, TextFontSize = 12, Align = TextAlignEnum.Right });
                                }
                                if (entity.ymoney > 0)
                                {
                                    FooterList.Add(new HeadDataLine() { Content = "银行卡", TextFontSize = 12, Columns = 1 });
                                    for (int i = 0; i < entity.memberrechargerecordList.Count; i++)
                                    {
                                        if (entity.memberrechargerecordList[i].sv_topup_payment == "银行卡")
                                        {
                                            FooterList.Add(new HeadDataLine() { Content = "" + entity.memberrechargerecordList[i].sv_topup_count + "", TextFontSize = 12, Align = TextAlignEnum.Center });
                                        }

                                    }
                                    FooterList.Add(new HeadDataLine() { Content = "¥" + entity.ymoney, TextFontSize = 12, Align = TextAlignEnum.Right });
                                }
                                if (entity.xmoney > 0)
                                {
                                    FooterList.Add(new HeadDataLine() { Content = "现金", TextFontSize = 12, Columns = 1 });
                                    for (int i = 0; i < entity.memberrechargerecordList.Count; i++)
                                    {
                                        if (entity.memberrechargerecordList[i].sv_topup_payment == "现金")
                                        {
                                            FooterList.Add(new HeadDataLine() { Content = "" + entity.memberrechargerecordList[i].sv_topup_count + "", TextFontSize = 12, Align = TextAlignEnum.Center });
                                        }

                                    }
                                    FooterList.Add(new HeadDataLine() { Content = "¥" + entity.xmoney, TextFontSize = 12, Align = TextAlignEnum.Right });
                                }
                                if (entity.wmoney > 0)
                                {
                                    FooterList.Add(new HeadDataLine() { Content = "微信", TextFontSize = 12, Columns = 1 });
                                    for (int i = 0; i < entity.memberrechargerecordList.Count; i++)
                                    {
                                        if (entity.memberrechargerecordList[i].sv_topup_payment == "微信")
                                        {
                                            FooterList.Add(new HeadDataLine() { Content = "" + entity.memberrechargerecordList[i].sv_topup_count + "", TextFontSize = 12, Align = TextAlignEnum.Center });
                                        }

                                    }
                                    FooterList.Add(new HeadDataLine() { Content = "¥" + entity.wmoney, TextFontSize = 12, Align = TextAlignEnum.Right });
                                }
                                if (entity.wxjzmoney > 0)
                                {
                                    FooterList.Add(new HeadDataLine() { Content = "微信记账", TextFontSize = 12, Columns = 1 });
                                    for (int i = 0; i < entity.memberrechargerecordList.Count; i++)
                                    {
                                        if (entity.memberrechargerecordList[i].sv_topup_payment == "微信记账")
                                        {
                                            FooterList.Add(new HeadDataLine() { Content = "" + entity.memberrechargerecordList[i].sv_topup_count + "", TextFontSize = 12, Align = TextAlignEnum.Center });
                                        }

                                    }
                                    FooterList.Add(new HeadDataLine() { Content = "¥" + entity.wxjzmoney, TextFontSize = 12, Align = TextAlignEnum.Right });
                                }
                                if (entity.zjzmoney > 0)
                                {
                                    FooterList.Add(new HeadDataLine() { Content = "支付宝记账", TextFontSize = 12, Columns = 1 });
                                    for (int i = 0; i < entity.memberrechargerecordList.Count; i++)
                                    {
                                        if (entity.memberrechargerecordList[i].sv_topup_payment == "支付宝记账")
                                        {
                                            FooterList.Add(new HeadDataLine() { Content = "" + entity.memberrechargerecordList[i].sv_topup_count + "", TextFontSize = 12, Align = TextAlignEnum.Center });
                                        }

                                    }
                                    FooterList.Add(new HeadDataLine() { Content = "¥" + entity.zjzmoney, TextFontSize = 12, Align = TextAlignEnum.Right });
                                }
                                // The gift line is only reached inside this block, so a gift
                                // amount prints only when at least one recharge channel is
                                // positive.
                                if (entity.presenter_amount > 0)
                                {
                                    FooterList.Add(new HeadDataLine() { Content = "充值赠送", TextFontSize = 12, Columns = 1 });
                                    FooterList.Add(new HeadDataLine() { Content = "¥" + entity.presenter_amount, TextFontSize = 12, Align = TextAlignEnum.Right });
                                }
                            }
                            else
                            {
                                // When no recharge channel is positive, the four heading lines
                                // added above are removed.
                                FooterList.RemoveAll(i => i.Content == "充值汇总");
                                FooterList.RemoveAll(i => i.Content == "充值类型");
                                FooterList.RemoveAll(i => i.Content == "充值次数");
                                FooterList.RemoveAll(i => i.Content == "充值金额");
                            }

                            FooterList.Add(new HeadDataLine() { Content = "签名            ", TextFontSize = 12, Align = TextAlignEnum.Left, Columns = 1, RowNum = 3 });

                            FooterList.Add(new HeadDataLine() { Content = "▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪▪", TextFontSize = 12, Align = TextAlignEnum.Center, Columns = 1, IsPrintblank = 5 });



                            CustorForm CustormPrintForm = new CustorForm();
                            CustormPrintForm.FooterList = FooterList;
                            CustormPrintForm.BodyList = BodyList;
                            CustormPrintForm.HeaderList = HeaderList;
                            // The copy count comes from this printer's configured count.
                            CustormPrintForm.printCount = (short)item.sv_print_count;
                            // Four blank column slots match the four-slot layout that printmess
                            // builds, because this summary has no table columns.
                            CustormPrintForm.TitleList = new List<HeadDataLine>() { new HeadDataLine(), new HeadDataLine(), new HeadDataLine(), new HeadDataLine() };
                            // The printer's address is used as a Windows printer name and made the
                            // system default, and its label width sets the page width.
                            Externs.SetDefaultPrinter(item.sv_printer_ip);
                            CustormPrintForm.pageWidth = item.sv_labelprint_width;
                            CustormPrintForm.pageType = 0;
                            CustormPrintForm.isLine = true;
                            CustormPrintForm.print(1);
                            flag = true;

                        }
                        else
                        {
                            str = "请前往打印 -> 设置打印机，必须是驱动打印机";
                        }
                    }
                    else if (!PublicResources.FindIsBeing(item.sv_binding_template.Split(','), "DailyStatement"))
                    {
                        str = "请前往打印 -> 设置打印机，必须是驱动打印机";
                    }
                    else if (!item.sv_enabled)
                    {
                        str = "请前往打印->启用打印机";
                    }
                }
            }
            else
            {
                // Reached only when no printer model is configured at all.
                str = "请前往打印-> 设置打印机，必须是驱动打印机";
            }
            if (flag)
            {
                return "打印操作已经发送";
            }
            else
            {
                return str;
            }
        }

        /// <summary>
        /// Printers are bound to the name the template screen edits (PrintTemplateStore.KeyOf: 结账单 prints to the
        /// printers bound to SettleBill), so a test print and a real ticket reach the same printers.
        /// </summary>
        public static List<PrinterInfo> GetPrinters(PrinterTemplateType templateType)
        {
            var printerInfos = new List<PrinterInfo>();
            var templateName = PrintTemplateStore.KeyOf(templateType).ToString();

            foreach (var item in Global.Setting.PrinterModels)
            {
                // Keeps printers that are enabled, have sv_is_active false, and list the key
                // exactly among their comma-separated bindings, with empty entries ignored. Each
                // result copies the printer's ip, port, copy count and width.
                if (!(!item.sv_is_active && item.sv_enabled) ||
                    !(item.sv_binding_template.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Contains(templateName)))
                {
                    continue;
                }
                printerInfos.Add(new PrinterInfo
                {
                    ip = item.sv_printer_ip,
                    port = item.sv_printer_port,
                    printCount = item.sv_print_count,
                    width = item.sv_labelprint_width
                });
            }
            return printerInfos;
        }

        /// <summary>
        /// Printers named by Windows printer name print the flow document. Printers with an IP
        /// address get bytes over a socket. A printCount argument overrides the configured count
        /// of every printer.
        /// </summary>
        public static void Print(PageInfo pageInfo, PrinterTemplateType templateType, int? printCount = null)
        {
            var printers = GetPrinters(templateType);
            // Returns at once when no printer is bound to this template type.
            if (printers.Count == 0) return;
            // Printers whose address does not parse as an IP are treated as Windows printer names.
            // The remaining printers are sent raw bytes over the network.
            var localPrinters = printers.Where(q => { IPAddress ip_; return !IPAddress.TryParse(q.ip, out ip_); }).ToList();
            if (localPrinters.Count > 0)
            {
                //设备打印
                var document = pageInfo.ToFlowDocument();
                var paginator = ((IDocumentPaginatorSource)document).DocumentPaginator;
                // The same flow document is handed to each local printer. The copy count goes into
                // GetPrintQueue, and a printer for which no queue is returned is skipped.
                foreach (var printer in localPrinters)
                {
                    var num = printCount.HasValue ? printCount.Value : printer.printCount;
                    var queue = PrintHelper.GetPrintQueue(printer.ip, num);
                    if (queue == null) continue;
                    PrintHelper.PrintAsync(document, queue, null);
                }
            }
            // Network printers are the bound printers that are not in the local list. The work
            // item is queued without waiting, so this method can return before the bytes are sent.
            var netPrinters = printers.Except(localPrinters).ToList();
            if (netPrinters.Count > 0)
            {
                //网络打印
                ThreadHelper.QueueUserWorkItem(n =>
                {
                    // The bytes are built once on a worker item and sent to each network printer
                    // in turn, so the caller is not blocked. Each network printer uses printCount
                    // when it is given, else its own configured count.
                    var data = new NetPrintBuilder(pageInfo).ToByte();
                    foreach (var printer in n)
                    {
                        // The port string is converted to an int for the socket send.
                        NetPrintHelper.SendSocketMsg(printer.ip, printer.port.ToObject<int>(), printCount.HasValue ? printCount.Value : printer.printCount, data, "");
                    }
                }, netPrinters);
            }
        }

        /// <summary>
        /// Labels print only on driver printers. When every bound printer has an IP address nothing
        /// prints, and network printers are never sent the label.
        /// </summary>
        public static void Print(PageInfoOfLabel pageInfo, PrinterTemplateType templateType, int? printCount = null)
        {
            var printers = GetPrinters(templateType);
            if (printers.Count == 0) return;
            var localPrinters = printers.Where(q => { IPAddress ip_; return !IPAddress.TryParse(q.ip, out ip_); }).ToList();
            if (localPrinters.Count == 0) return;

            // The label is built once and printed to each local queue, using the given copy count
            // or, when none is given, the printer's own count.
            var label = new TemplateOfLabel(pageInfo);
            foreach (var printer in localPrinters)
            {
                var num = printCount.HasValue ? printCount.Value : printer.printCount;
                var queue = PrintHelper.GetPrintQueue(printer.ip, num);
                if (queue == null) continue;
                label.Print(queue);
            }
        }
    }
}
