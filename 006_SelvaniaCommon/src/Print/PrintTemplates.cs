/*
 * Builds printable pages from template data. Receipts are assembled by ReceiptBuilder as a flat
 * sequence of named paragraph, line and table blocks appended in print order; labels are
 * dictionaries of positioned blocks keyed by field name. Each builder first produces the default
 * layout. Unless isDefault (or isPrint) is true, it then overlays the saved template from
 * PrintTemplateStore, matching by block name or key: hide flags, fonts, footer text, page size and
 * padding. Block names are therefore the link to saved settings, and renaming one makes its saved
 * customization stop applying.
 */
using Selvania.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace Selvania.Common
{
    /// <summary>
    /// 模板数据 → 打印页面. isDefault 为 false 时, 套用已保存的同类型模板 (页面设置, 各区块的字体, 隐藏, 结尾语)
    /// </summary>
    public static class PrintTemplates
    {
        /// <summary>
        /// The font family used by every generated receipt and label page unless a saved template
        /// overrides it.
        /// </summary>
        private const string DefaultFont = "SimSun";

        #region 小票

        /// <summary>
        /// 结账单, 宾客单, 厨打单, 外卖单, 配送单...
        /// </summary>
        public static PageInfo ToTemplate(this PrinterTemplateData data, PrinterTemplateType type, bool isDefault = false)
        {
            // Only the 八寸 type gets page width 80; every other receipt starts at 58, which a saved
            // template may replace in Finish.
            var b = new ReceiptBuilder(type == PrinterTemplateType.八寸 ? 80 : 58);
            switch (type)
            {
                case PrinterTemplateType.Name25:
                case PrinterTemplateType.Chefs_Summary:
                case PrinterTemplateType.ReceiptOfProductionOrder:
                case PrinterTemplateType.Reminder:
                // The kitchen ticket types omit all prices and print the table number and goods in
                // larger text.
                case PrinterTemplateType.扫码小票打印:
                    // 厨打: 无价格, 大字
                    b.Text("Title", data.Title, 14, true, TextAlignment.Center);
                    b.Pair("TableNo", "桌号", data.TableNo, 12, true);
                    b.Pair("OrderNo", "单号", data.OrderNo);
                    b.Pair("OrderTime", "下单时间", Time(data.OrderTime));
                    // The person count is printed only when positive, since zero means it was not
                    // recorded.
                    if (data.PersonNum > 0) b.Pair("PersonNum", "人数", data.PersonNum.ToString());
                    b.Line("Line1");
                    // Two columns weighted 3:1 for name and quantity; an empty goods list still
                    // produces the header row.
                    b.Table("Goods", new[] { 3d, 1d }, new[] { TextAlignment.Left, TextAlignment.Right },
                        new[] { "名称", "数量" }, data.GoodsList.Select(q => new[] { q.Name, Count(q.Count) }), 12);
                    b.Line("Line2");
                    b.Text("NumberOfDishes", data.NumberOfDishes);
                    b.Pair("Note", "备注", data.Note, 12, true);
                    break;
                case PrinterTemplateType.Name11:
                case PrinterTemplateType.TakeOutReceipt:
                    // 外卖单
                    b.Text("ShopName", data.ShopName, 14, true, TextAlignment.Center);
                    b.Text("Title", data.Title, 12, null, TextAlignment.Center);
                    b.Pair("OrderNo", "单号", data.OrderNo);
                    b.Pair("OrderTime", "下单时间", Time(data.OrderTime));
                    b.Line("Line1");
                    b.Table("Goods", new[] { 3d, 1d, 1.5d }, new[] { TextAlignment.Left, TextAlignment.Right, TextAlignment.Right },
                        new[] { "名称", "数量", "小计" }, data.GoodsList.Select(q => new[] { q.Name, Count(q.Count), Money(q.TotalPrice) }), null);
                    b.Line("Line2");
                    // Freight and discount lines appear only when positive, whereas the amount
                    // paid is always printed.
                    if (data.Freight > 0) b.Pair("Freight", "配送费", Money(data.Freight));
                    if (data.Coupon > 0) b.Pair("Coupon", "优惠", Money(data.Coupon));
                    b.Pair("PaidIn", "实付", Money(data.PaidIn), 12, true);
                    b.Line("Line3");
                    b.Pair("MemberName", "收货人", data.MemberName);
                    b.Pair("PhoneOfMember", "电话", data.PhoneOfMember);
                    b.Pair("AddressOfMember", "地址", data.AddressOfMember, 12, true);
                    b.Pair("Note", "备注", data.Note, 12, true);
                    // The footer wording is only the default; Finish replaces it with the saved
                    // footer text when one exists.
                    b.Footer("谢谢惠顾，欢迎再次光临！");
                    break;
                case PrinterTemplateType.Name18:
                case PrinterTemplateType.DeliverySingle:
                    // 配送单
                    b.Text("Title", data.Title, 14, true, TextAlignment.Center);
                    b.Pair("OrderNo", "单号", data.OrderNo);
                    b.Pair("OrderTime", "下单时间", Time(data.OrderTime));
                    b.Line("Line1");
                    b.Pair("MemberName", "收货人", data.MemberName, 12, true);
                    b.Pair("PhoneOfMember", "电话", data.PhoneOfMember, 12, true);
                    b.Pair("AddressOfMember", "地址", data.AddressOfMember, 12, true);
                    b.Line("Line2");
                    b.Table("Goods", new[] { 3d, 1d }, new[] { TextAlignment.Left, TextAlignment.Right },
                        new[] { "名称", "数量" }, data.GoodsList.Select(q => new[] { q.Name, Count(q.Count) }), null);
                    b.Line("Line3");
                    b.Text("NumberOfDishes", data.NumberOfDishes);
                    b.Pair("Note", "备注", data.Note);
                    b.Footer("谢谢惠顾，欢迎再次光临！");
                    break;
                // Any type not listed above, including the settle and guest bills, uses this full
                // priced layout.
                default:
                    // 结账单, 宾客单
                    b.Text("ShopName", data.ShopName, 14, true, TextAlignment.Center);
                    b.Text("Title", data.Title, 12, null, TextAlignment.Center);
                    b.Pair("TableNo", "桌号", data.TableNo);
                    b.Pair("OrderNo", "单号", data.OrderNo);
                    b.Pair("OrderTime", "下单时间", Time(data.OrderTime));
                    b.Pair("SettleTime", "结账时间", Time(data.SettleTime));
                    b.Pair("Cashier", "收银员", data.Cashier);
                    if (data.PersonNum > 0) b.Pair("PersonNum", "人数", data.PersonNum.ToString());
                    b.Line("Line1");
                    b.Table("Goods", new[] { 2.6d, 1d, 1.2d, 1.3d }, new[] { TextAlignment.Left, TextAlignment.Right, TextAlignment.Right, TextAlignment.Right },
                        new[] { "名称", "数量", "单价", "小计" }, data.GoodsList.Select(q => new[] { q.Name, Count(q.Count), Money(q.UnitPrice), Money(q.TotalPrice) }), null);
                    b.Line("Line2");
                    b.Pair("GoodsTatolCount", "合计数量", Count(data.GoodsTatolCount));
                    b.Pair("OriginalPrice", "原价", Money(data.OriginalPrice));
                    if (data.Coupon > 0) b.Pair("Coupon", "优惠", Money(data.Coupon));
                    if (data.Freight > 0) b.Pair("Freight", "配送费", Money(data.Freight));
                    // PaidIn is labelled 应收 here, while the takeout layout labels the same field
                    // 实付.
                    b.Pair("PaidIn", "应收", Money(data.PaidIn), 12, true);
                    b.Pair("PaymentMethod", "支付方式", data.PaymentMethod);
                    if (data.Change > 0) b.Pair("Change", "找零", Money(data.Change));
                    // The member section is printed only when a member name or card number exists;
                    // recipient details written into MemberName also trigger it.
                    if (!string.IsNullOrEmpty(data.MemberName) || !string.IsNullOrEmpty(data.MemberCardNo))
                    {
                        b.Line("Line3");
                        b.Pair("MemberName", "会员", data.MemberName);
                        b.Pair("MemberCardNo", "卡号", data.MemberCardNo);
                        if (data.MemberConsumption > 0) b.Pair("MemberConsumption", "储值消费", Money(data.MemberConsumption));
                        if (data.AvailableAmount > 0) b.Pair("AvailableAmount", "可用余额", Money(data.AvailableAmount));
                        if (data.Integral > 0) b.Pair("Integral", "本次积分", Count(data.Integral));
                        if (data.IntegralSum > 0) b.Pair("IntegralSum", "可用积分", Count(data.IntegralSum));
                        b.Pair("PhoneOfMember", "会员电话", data.PhoneOfMember);
                        b.Pair("AddressOfMember", "会员地址", data.AddressOfMember);
                    }
                    // Line4 is always emitted, even when the member section is skipped, so the
                    // trailing notes are always separated.
                    b.Line("Line4");
                    b.Pair("Note", "备注", data.Note);
                    b.Pair("Phone", "电话", data.Phone);
                    b.Pair("Address", "地址", data.Address);
                    b.Footer("谢谢惠顾，欢迎再次光临！");
                    break;
            }
            // The requested type is passed through, and Load maps it with KeyOf, so aliases share
            // one saved layout.
            return b.Finish(type, isDefault);
        }

        /// <summary>
        /// 交接班小结. isPrint 为 true 时使用默认模板; vipMoney: 是否打印会员充值汇总
        /// </summary>
        public static PageInfo ToConnectTemplete(this ConnectTemplateData data, bool isPrint, bool vipMoney)
        {
            // The handover report always starts at width 58. isPrint is passed to Finish as
            // isDefault, so true skips the saved template.
            var b = new ReceiptBuilder(58);
            // Despite its name, this holds a left/right pair used for the two-column key/amount
            // tables below.
            var left = new[] { TextAlignment.Left, TextAlignment.Right };
            b.Text("Title", data.Title, 14, true, TextAlignment.Center);
            b.Pair("BeginTime", "开始时间", Time(data.BeginTime));
            b.Pair("EndTime", "结束时间", Time(data.EndTime));
            b.Pair("Cashier", "收银员", data.Cashier);
            b.Pair("ShopName", "门店", data.ShopName);
            b.Line("Line1");
            b.Pair("Turnover", "营业额", Money(data.Turnover));
            b.Pair("CountOfPay", "买单笔数", data.CountOfPay + "笔");
            b.Line("Line2");
            b.Text("TitleOfPaymentMethod", "实收金额汇总", 12, true, TextAlignment.Center);
            // No header row is added; rows follow the dictionary's enumeration order.
            b.Table("AmountByPaymentMethod", new[] { 1d, 1d }, left, null, data.AmountByPaymentMethod.Select(q => new[] { q.Key, Money(q.Value) }), null);
            b.Pair("TotalOfAmountByPaymentMethod", "合计", Money(data.TotalOfAmountByPaymentMethod));
            b.Line("Line3");
            b.Text("TitleOfCoupon", "优惠汇总", 12, true, TextAlignment.Center);
            b.Table("AmountByCoupon", new[] { 1d, 1d }, left, null, data.AmountByCoupon.Select(q => new[] { q.Key, Money(q.Value) }), null);
            b.Pair("TotalOfAmountByCoupon", "合计", Money(data.TotalOfAmountByCoupon));
            b.Line("Line4");
            b.Text("TitleOfRefund", "退款汇总", 12, true, TextAlignment.Center);
            b.Table("AmountByRefund", new[] { 1d, 1d }, left, null, data.AmountByRefund.Select(q => new[] { q.Key, Money(q.Value) }), null);
            b.Pair("TotalOfAmountByRefund", "合计", Money(data.TotalOfAmountByRefund));
            // The recharge summary and its separator are added only when vipMoney is true;
            // otherwise their saved settings simply find no block.
            if (vipMoney)
            {
                b.Line("Line5");
                b.Text("TitleOfRecharge", "会员充值汇总", 12, true, TextAlignment.Center);
                b.Table("AmountByRecharge", new[] { 2d, 1d, 1.5d }, new[] { TextAlignment.Left, TextAlignment.Right, TextAlignment.Right },
                    new[] { "方式", "笔数", "金额" }, data.AmountByRecharge.Select(q => new[] { q.Key, q.Value.Item1.ToString(), Money(q.Value.Item2) }), null);
                b.Pair("TotalOfAmountByRecharge", "合计", Money(data.TotalOfAmountByRecharge));
            }
            b.Line("Line6");
            b.Text("TitleOfCategory", "出品汇总", 12, true, TextAlignment.Center);
            // Categories are flattened into one table: a bracketed category total row followed by
            // its goods rows, e.g. "[Drinks]", 5, 50.00, then each drink.
            var rows = new List<string[]>();
            foreach (var category in data.CategoryList)
            {
                rows.Add(new[] { "[" + category.Name + "]", Count(category.Count), Money(category.TotalPrice) });
                rows.AddRange(category.GoodsList.Select(q => new[] { q.Name, Count(q.Count), Money(q.TotalPrice) }));
            }
            b.Table("CategoryList", new[] { 2.5d, 1d, 1.5d }, new[] { TextAlignment.Left, TextAlignment.Right, TextAlignment.Right },
                new[] { "名称", "数量", "金额" }, rows, null);
            b.Pair("TotalOfCategory", "合计", Money(data.TotalOfCategory));
            // The handover report is always saved and loaded under DailyConnectReport.
            return b.Finish(PrinterTemplateType.DailyConnectReport, isPrint);
        }

        /// <summary>
        /// 会员充值小票
        /// </summary>
        public static PageInfo ToTopUpTemplete(this MemberTemplateData data, bool isDefault)
        {
            var b = new ReceiptBuilder(58);
            b.Text("ShopName", data.ShopName, 14, true, TextAlignment.Center);
            // The title is "会员" plus the deal type, falling back to 充值 when the deal type is null.
            b.Text("Title", "会员" + (data.DealType ?? "充值"), 12, null, TextAlignment.Center);
            b.Line("Line1");
            b.Pair("Name", "会员", data.Name);
            b.Pair("CardNo", "卡号", data.CardNo);
            b.Pair("LevelName", "等级", data.LevelName);
            b.Pair("DealType", "交易类型", data.DealType);
            b.Pair("Amount", "充值金额", Money(data.Amount));
            // The gift amount is shown only when positive; the other amounts always print because
            // Money never returns an empty string.
            if (data.AmountOfGive > 0) b.Pair("AmountOfGive", "赠送金额", Money(data.AmountOfGive));
            b.Pair("AmountOfBefore", "充值前余额", Money(data.AmountOfBefore));
            b.Pair("AmountOfAfter", "充值后余额", Money(data.AmountOfAfter));
            b.Pair("PaymentMethod", "支付方式", data.PaymentMethod);
            b.Pair("OperateTime", "时间", Time(data.OperateTime));
            b.Pair("Note", "备注", data.Note);
            b.Line("Line2");
            b.Footer("谢谢惠顾，欢迎再次光临！");
            // Recharge receipts use the TopUpRecord saved template.
            return b.Finish(PrinterTemplateType.TopUpRecord, isDefault);
        }

        /// <summary>
        /// 换台单
        /// </summary>
        public static PageInfo ToChangeChannelsTemplete(this ChangeTableTemplateData data, bool isDefault = false)
        {
            var b = new ReceiptBuilder(58);
            b.Text("Title", data.Title, 14, true, TextAlignment.Center);
            b.Line("Line1");
            b.Pair("OriginalTableName", "原桌台", data.OriginalTableName, 12, true);
            b.Pair("TargetTableName", "新桌台", data.TargetTableName, 12, true);
            b.Pair("ChangedTime", "换台时间", Time(data.ChangedTime));
            b.Pair("Note", "备注", data.Note);
            // Table-change slips use the ChangeTable saved template.
            return b.Finish(PrinterTemplateType.ChangeTable, isDefault);
        }

        #endregion

        #region 标签

        /// <summary>
        /// 标签 (一件商品一张)
        /// </summary>
        public static PageInfoOfLabel ToTemplate(this LabelTemplateData data, PrinterTemplateType type, bool isDefault = false)
        {
            // The label starts at font size 8; the PageInfoOfLabel constructor supplies the
            // default 4 × 3 cm page and 0.1 cm padding.
            var page = new PageInfoOfLabel { FontFamily = DefaultFont, FontSize = 8 };
            // Helper that creates or replaces the block under a key. Barcodes get a fixed height
            // of 0.9; text blocks get no height, and Left stays 0 unless set afterwards.
            Action<string, BlockOfLabelType, string, double, double, double?, bool?> add = (key, blockType, text, top, fontSize, width, bold) =>
            {
                page.Blocks[key] = new BlockInfoOfLabel
                {
                    Type = blockType,
                    Text = text,
                    Top = top,
                    FontSize = fontSize,
                    IsBold = bold,
                    Width = width,
                    Height = blockType == BlockOfLabelType.Barcode ? 0.9 : (double?)null,
                };
            };
            switch (type)
            {
                // Retail barcode label: title, price, member price and barcode, stacked by Top.
                case PrinterTemplateType.RetailBarcodeLabel:
                    add("Title", BlockOfLabelType.Text, data.Title, 0, 10, null, true);
                    add("UnitPrice", BlockOfLabelType.Text, "售价：" + Money(data.UnitPrice), 16, 9, null, null);
                    add("UnitPriceOfMember", BlockOfLabelType.Text, "会员价：" + Money(data.UnitPriceOfMember), 28, 9, null, null);
                    add("Barcode", BlockOfLabelType.Barcode, data.Barcode, 42, 8, null, null);
                    break;
                case PrinterTemplateType.RetailContentLabel:
                    add("Title", BlockOfLabelType.Text, data.Title, 0, 10, null, true);
                    add("UnitPrice", BlockOfLabelType.Text, "售价：" + Money(data.UnitPrice), 14, 8, null, null);
                    // Prefix returns null for empty values, so these blocks exist but carry null
                    // text instead of a bare caption.
                    add("ShelfLife", BlockOfLabelType.Text, Prefix("保质期：", data.ShelfLife), 26, 7, null, null);
                    add("ProductionDate", BlockOfLabelType.Text, "生产日期：" + data.ProductionDate.ToString("yyyy-MM-dd"), 36, 7, null, null);
                    add("ProductionAddress", BlockOfLabelType.Text, Prefix("产地：", data.ProductionAddress), 46, 7, null, null);
                    add("Address", BlockOfLabelType.Text, Prefix("地址：", data.Address), 56, 7, null, null);
                    add("Phone", BlockOfLabelType.Text, Prefix("电话：", data.Phone), 66, 7, null, null);
                    break;
                default:
                    // 餐饮, 奶茶标签
                    add("SerialNo", BlockOfLabelType.Text, Prefix("#", data.SerialNo), 0, 10, 2.2, true);
                    add("NumberOfDishes", BlockOfLabelType.Text, data.NumberOfDishes, 0, 9, 1.4, null);
                    // Moves the dish count right of the serial number; it is the only block in
                    // these layouts with a non-zero default Left.
                    page.Blocks["NumberOfDishes"].Left = 72;
                    add("Title", BlockOfLabelType.Text, data.Title, 13, 10, null, true);
                    // Tastes are joined with "/", and a null list gives an empty string.
                    add("Taste", BlockOfLabelType.Text, string.Join("/", data.Taste ?? new List<string>()), 27, 8, null, null);
                    add("UnitPrice", BlockOfLabelType.Text, "￥" + Money(data.UnitPrice), 38, 8, null, null);
                    add("TableNo", BlockOfLabelType.Text, Prefix("桌号：", data.TableNo), 48, 8, null, null);
                    add("OrderTime", BlockOfLabelType.Text, data.OrderTime.ToString("MM-dd HH:mm"), 58, 7, null, null);
                    // Shop name, phone and address share Top 67. Phone and address are hidden by
                    // default so they do not overlap, and a saved template can unhide or
                    // reposition them.
                    add("ShopName", BlockOfLabelType.Text, data.ShopName, 67, 7, null, null);
                    add("Phone", BlockOfLabelType.Text, data.Phone, 67, 7, null, null);
                    page.Blocks["Phone"].IsHide = true;
                    add("Address", BlockOfLabelType.Text, data.Address, 67, 7, null, null);
                    page.Blocks["Address"].IsHide = true;
                    break;
            }
            // Unlike receipts, the saved page width and height are always taken, even when they
            // are zero. Only generated keys are updated: saved blocks with no generated
            // counterpart are ignored, and text always comes from the data.
            if (!isDefault)
            {
                var saved = PrintTemplateStore.Load<PageInfoOfLabel>(type);
                if (saved != null)
                {
                    page.PageWidth = saved.PageWidth;
                    page.PageHeight = saved.PageHeight;
                    page.PagePadding = saved.PagePadding ?? page.PagePadding;
                    page.CopyFontFrom(saved);
                    foreach (var item in page.Blocks)
                    {
                        BlockInfoOfLabel block;
                        // A block missing from the saved template, or saved as null, keeps its
                        // built-in position and font.
                        if (saved.Blocks == null || !saved.Blocks.TryGetValue(item.Key, out block) || block == null) continue;
                        item.Value.Left = block.Left;
                        item.Value.Top = block.Top;
                        item.Value.Width = block.Width;
                        item.Value.Height = block.Height;
                        item.Value.IsHide = block.IsHide;
                        item.Value.CopyFontFrom(block);
                    }
                }
            }
            // Links each block to its page after the overlay, so every returned block carries the
            // reference.
            foreach (var block in page.Blocks.Values) block.Parent = page;
            return page;
        }

        #endregion

        #region 格式

        /// <summary>
        /// Two fixed decimals: 12.5 becomes "12.50", and 0 becomes "0.00".
        /// </summary>
        private static string Money(decimal value)
        {
            return value.ToString("0.00");
        }

        /// <summary>
        /// Up to two decimals with trailing zeros dropped: 2 becomes "2", and 1.50 becomes "1.5".
        /// </summary>
        private static string Count(decimal value)
        {
            return value.ToString("0.##");
        }

        /// <summary>
        /// An unset time returns null, which makes Pair skip the whole line.
        /// </summary>
        private static string Time(DateTime value)
        {
            return value == default(DateTime) ? null : value.ToString("yyyy-MM-dd HH:mm:ss");
        }

        /// <summary>
        /// An empty value returns null rather than the bare prefix, so the line is left blank or
        /// skipped.
        /// </summary>
        private static string Prefix(string prefix, string value)
        {
            return string.IsNullOrEmpty(value) ? null : prefix + value;
        }

        #endregion

        /// <summary>
        /// 逐块生成小票页面
        /// </summary>
        private sealed class ReceiptBuilder
        {
            /// <summary>
            /// Blocks accumulate in call order, which is the printed order.
            /// </summary>
            private readonly PageInfo page;

            /// <summary>
            /// The width passed in is only the default; Finish may replace it with a saved positive
            /// width.
            /// </summary>
            public ReceiptBuilder(int pageWidth)
            {
                page = new PageInfo { PageWidth = pageWidth, FontFamily = DefaultFont, FontSize = 9 };
            }

            /// <summary>
            /// 一段文字; 文字为空时不生成
            /// </summary>
            public void Text(string name, string text, double? fontSize = null, bool? bold = null, TextAlignment? alignment = null)
            {
                // Skipped text creates no block, so a saved template cannot show it either.
                if (string.IsNullOrEmpty(text)) return;
                var block = new BlockInfo { Name = name, Type = BlockType.Paragraph, FontSize = fontSize, IsBold = bold, TextAlignment = alignment };
                block.InLines.Add(new InlineInfo { Text = text });
                page.Blocks.Add(block);
            }

            /// <summary>
            /// "名称：值"; 值为空时不生成
            /// </summary>
            public void Pair(string name, string label, string value, double? fontSize = null, bool? bold = null)
            {
                // An empty value omits the whole line, label included; label and value become
                // separate inlines on the same paragraph.
                if (string.IsNullOrEmpty(value)) return;
                var block = new BlockInfo { Name = name, Type = BlockType.Paragraph, FontSize = fontSize, IsBold = bold };
                block.InLines.Add(new InlineInfo { Text = label + "：" });
                block.InLines.Add(new InlineInfo { Text = value });
                page.Blocks.Add(block);
            }

            /// <summary>
            /// 分隔线
            /// </summary>
            public void Line(string name)
            {
                // Separators are always added and carry no text, so only their hide flag and font
                // come from a saved template.
                page.Blocks.Add(new BlockInfo { Name = name, Type = BlockType.Line });
            }

            /// <summary>
            /// 表格; header 为空时没有表头行
            /// </summary>
            public void Table(string name, double[] columns, TextAlignment[] alignments, string[] header, IEnumerable<string[]> rows, double? fontSize)
            {
                // Column values are copied in order, and each row is a TableRow of TableCell
                // blocks; the header row is named "Header", while data rows have no name.
                var table = new BlockInfo { Name = name, Type = BlockType.Table, FontSize = fontSize };
                table.Columns.AddRange(columns);
                if (header != null) table.Blocks.Add(Row("Header", header, alignments));
                foreach (var row in rows) table.Blocks.Add(Row(null, row, alignments));
                page.Blocks.Add(table);
            }

            private static BlockInfo Row(string name, string[] cells, TextAlignment[] alignments)
            {
                var row = new BlockInfo { Name = name, Type = BlockType.TableRow };
                for (int i = 0; i < cells.Length; i++)
                {
                    // Cells beyond the alignment array default to left alignment, and null cell
                    // text becomes an empty string.
                    var cell = new BlockInfo { Type = BlockType.TableCell, TextAlignment = i < alignments.Length ? alignments[i] : TextAlignment.Left };
                    cell.InLines.Add(new InlineInfo { Text = cells[i] ?? string.Empty });
                    row.Blocks.Add(cell);
                }
                return row;
            }

            /// <summary>
            /// 结尾语, 放在最后, 可在模板设置中修改
            /// </summary>
            public void Footer(string text)
            {
                // Always named "Footer", which is the name Finish checks to restore edited footer
                // text.
                var block = new BlockInfo { Name = "Footer", Type = BlockType.Paragraph, TextAlignment = TextAlignment.Center };
                block.InLines.Add(new InlineInfo { Text = text });
                page.Blocks.Add(block);
            }

            /// <summary>
            /// 套用已保存的模板 (isDefault 为 false 时) 并返回页面
            /// </summary>
            public PageInfo Finish(PrinterTemplateType type, bool isDefault)
            {
                // isDefault true returns the built-in layout unchanged apart from the parent
                // links.
                if (!isDefault)
                {
                    var saved = PrintTemplateStore.Load<PageInfo>(type);
                    if (saved != null)
                    {
                        // Width is replaced only by a positive saved value, and padding only by a
                        // non-null one.
                        if (saved.PageWidth > 0) page.PageWidth = saved.PageWidth;
                        page.PagePadding = saved.PagePadding ?? page.PagePadding;
                        page.CopyFontFrom(saved);
                        foreach (var block in page.Blocks)
                        {
                            // A generated block takes its settings from the first saved block with
                            // the same name; unmatched blocks keep their defaults.
                            var old = (saved.Blocks ?? new List<BlockInfo>()).FirstOrDefault(q => q != null && q.Name == block.Name);
                            if (old == null) continue;
                            block.IsHide = old.IsHide;
                            block.CopyFontFrom(old);
                            // Only the footer's text is restored; every other block keeps the text
                            // produced from the current data.
                            if (block.Name == "Footer" && old.InLines != null && old.InLines.Count > 0)
                                block.InLines[0].Text = old.InLines[0].Text;
                        }
                    }
                }
                // Parent links are set after the overlay, so they cover the final block tree.
                page.SetParent();
                return page;
            }
        }
    }
}
