/*
 * Builds a list of product labels and prints them with the retail barcode label template. On load
 * it gets all products through the product sync, and SetCategory filters them into Products by
 * first and second category, with -1 matching any category. Adding a product that is already in
 * Items raises its count instead of adding a row. Every change assigns a new list to Items.
 * Printing fills LabelTemplateData from the product and the shop's user info and passes the item's
 * count along with the template.
 */
using Selvania.Common;
using Selvania.Model;
using MelveLor.Command;
using MelveLor.Print;
using MelveLor.View.Controls;
using MelveLor.View.More.Synchronize;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;

namespace MelveLor.ViewModel.Print
{
    /// <summary>
    /// 打印商品标签控制器: 按分类选商品, 设置份数, 打印一个或全部 (零售条码标签)
    /// </summary>
    public sealed class PrintLabelController : ViewModelBase
    {
        public ICommand AddCommand { get; private set; }
        public ICommand RemoveCommand { get; private set; }
        public ICommand PrintCommand { get; private set; }
        public ICommand PrintAllCommand { get; private set; }
        public ICommand ClearCommand { get; private set; }

        protected override void InitCommand()
        {
            base.InitCommand();
            // Add, Remove and Print take the clicked Product or LabelItem as their parameter, and
            // any other value makes them do nothing.
            AddCommand = new DelegateCommand(obj => AddExecute(obj as Product));
            RemoveCommand = new DelegateCommand(obj => RemoveExecute(obj as LabelItem));
            PrintCommand = new DelegateCommand(obj => PrintExecute(obj as LabelItem));
            PrintAllCommand = new DelegateCommand(obj => PrintAllExecute());
            ClearCommand = new DelegateCommand(obj => Items = new List<LabelItem>());
        }

        /// <summary>
        /// 读取商品 (本地已同步时读本地, 否则从服务器同步)
        /// </summary>
        protected override void LoadedExecute(object obj)
        {
            base.LoadedExecute(obj);
            DataSynchronize.Instance.SyncProduct.GetOrSync(result =>
            {
                if (!result.IsSucc)
                {
                    TextPrompt.Show(result.Msg, 1000);
                    return;
                }
                // Null data becomes an empty list. Filter runs with whatever category was chosen
                // earlier, so a category set before loading finished still applies.
                allProducts = result.Data ?? new List<Product>();
                Filter();
            });
        }

        /// <summary>
        /// 按分类过滤商品, -1 表示全部
        /// </summary>
        public void SetCategory(int categoryIdOfFirst, int categoryIdOfSecond)
        {
            this.categoryIdOfFirst = categoryIdOfFirst;
            this.categoryIdOfSecond = categoryIdOfSecond;
            Filter();
        }

        private void Filter()
        {
            // For example, a first category of 5 with a second of -1 keeps every product whose
            // first category is 5, whatever its second category.
            Products = allProducts.Where(q => (categoryIdOfFirst == -1 || q.CategoryIdOfFirst == categoryIdOfFirst)
                && (categoryIdOfSecond == -1 || q.CategoryIdOfSecond == categoryIdOfSecond)).ToList();
        }

        private void AddExecute(Product product)
        {
            if (product == null) return;
            // Items is copied, the copy is edited, and the copy is assigned back, so the setter
            // receives a new list instance. The Count++ below changes the LabelItem object itself,
            // which the old and new lists share.
            var list = Items.ToList();
            // Products are matched by OnlineId rather than by reference, so the same product taken
            // from a reloaded product list still merges into its existing row.
            var item = list.FirstOrDefault(q => q.Product.OnlineId == product.OnlineId);
            if (item == null)
                list.Add(new LabelItem { Product = product, Count = 1 });
            else
                item.Count++;
            Items = list;
        }

        private void RemoveExecute(LabelItem item)
        {
            if (item == null) return;
            // Removal is by reference, so only that exact entry is removed.
            Items = Items.Where(q => q != item).ToList();
        }

        private void PrintExecute(LabelItem item)
        {
            if (item == null) return;
            Print(item);
        }

        private void PrintAllExecute()
        {
            if (Items.Count == 0)
            {
                TextPrompt.Show("请选择商品", 1000);
                return;
            }
            foreach (var item in Items)
                Print(item);
        }

        private void Print(LabelItem item)
        {
            // Items with a count of zero or less are skipped without any prompt.
            if (item.Count <= 0) return;
            // The plain, member and total price fields all take the product's original unit price,
            // and ProductionDate is the moment of printing.
            var data = new LabelTemplateData
            {
                ShopName = Global.Setting.UserInfo.sv_us_name,
                Title = item.Product.Name,
                UnitPrice = item.Product.UnitPriceOfOriginal,
                UnitPriceOfMember = item.Product.UnitPriceOfOriginal,
                TotalPrice = item.Product.UnitPriceOfOriginal,
                Barcode = item.Product.BarCode,
                Phone = Global.Setting.UserInfo.sv_us_phone,
                Address = Global.Setting.UserInfo.sv_us_address,
                ProductionDate = DateTime.Now,
            };
            // The template is built once per item, and Count is passed with it instead of Print
            // being called once per label.
            PrintEn.Print(data.ToTemplate(PrinterTemplateType.RetailBarcodeLabel), PrinterTemplateType.RetailBarcodeLabel, item.Count);
        }

        /// <summary>
        /// 当前分类的商品
        /// </summary>
        public List<Product> Products { get { return products; } set { if (Set(ref products, value)) { } } }

        /// <summary>
        /// 待打印的标签
        /// </summary>
        public List<LabelItem> Items { get { return items; } set { if (Set(ref items, value)) { } } }

        private List<Product> allProducts = new List<Product>();
        private List<Product> products = new List<Product>();
        private List<LabelItem> items = new List<LabelItem>();
        /// <summary>
        /// -1 means no filter at that level; both start at -1, so every product is shown until
        /// SetCategory is called.
        /// </summary>
        private int categoryIdOfFirst = -1;
        private int categoryIdOfSecond = -1;

        /// <summary>
        /// 待打印的标签: 商品和份数
        /// </summary>
        public sealed class LabelItem
        {
            public Product Product { get; set; }
            /// <summary>
            /// Count is set to 1 when a product is first added and grows by one for each further
            /// add of that product.
            /// </summary>
            public int Count { get; set; }
        }
    }
}
