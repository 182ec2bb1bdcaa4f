/*
 * Holds the state kept after login as bindable properties: the token, the shop and the clerk, the
 * catalog lists, the cart quantities, the kitchen printers and a few display switches. Every
 * setter goes through Set, which stores the value and raises PropertyChanged with the name of the
 * property that was set. Only assigning a property raises the event; adding to or removing from
 * the lists or the dictionary in place raises nothing, so bindings see such changes only when a
 * new collection is assigned. The collections and Salesclerk start out non-null, while Token,
 * UserInfo and Account start out null.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Selvania.Model;

namespace Selvania.Common
{
    /// <summary>
    /// 登录后的运行时设置 (属性变更时通知绑定)
    /// </summary>
    public class SettingInfo : INotifyPropertyChanged
    {
        /// <summary>
        /// Raised after each property assignment, with the property's name as PropertyName.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        private string _token;
        private sv_userinfo _userInfo;
        private SalesclerkInfo _salesclerk = new SalesclerkInfo();
        private string _account;
        private bool _isCatering;
        private bool _isDinner;
        private List<ProductCategory> _productCategories = new List<ProductCategory>();
        private List<Product> _products = new List<Product>();
        /// <summary>
        /// Keyed by product Id, with the quantity in the cart as the value; decimal allows
        /// fractional quantities such as 1.5.
        /// </summary>
        private Dictionary<int, decimal> _productsOfShopping = new Dictionary<int, decimal>();
        private List<CateringKitchenPrinterModel> _printerModels = new List<CateringKitchenPrinterModel>();
        private List<Employee> _employees = new List<Employee>();
        private bool _withoutImage;
        private bool _autoReadOfScales;
        private bool _autoAddOfScales;
        private bool _printOfRecharge;

        /// <summary>
        /// 接口令牌
        /// </summary>
        public string Token { get { return _token; } set { Set(ref _token, value); } }

        /// <summary>
        /// 登录的店铺信息
        /// </summary>
        public sv_userinfo UserInfo { get { return _userInfo; } set { Set(ref _userInfo, value); } }

        /// <summary>
        /// 登录的员工
        /// </summary>
        public SalesclerkInfo Salesclerk { get { return _salesclerk; } set { Set(ref _salesclerk, value); } }

        /// <summary>
        /// 登录帐号
        /// </summary>
        public string Account { get { return _account; } set { Set(ref _account, value); } }

        /// <summary>
        /// 是否餐饮
        /// </summary>
        public bool IsCatering { get { return _isCatering; } set { Set(ref _isCatering, value); } }

        /// <summary>
        /// 是否正餐 (桌台模式)
        /// </summary>
        public bool IsDinner { get { return _isDinner; } set { Set(ref _isDinner, value); } }

        /// <summary>
        /// 商品分类
        /// </summary>
        public List<ProductCategory> ProductCategories { get { return _productCategories; } set { Set(ref _productCategories, value); } }

        /// <summary>
        /// 商品
        /// </summary>
        public List<Product> Products { get { return _products; } set { Set(ref _products, value); } }

        /// <summary>
        /// 购物车中各商品的数量 (商品Id, 数量)
        /// </summary>
        public Dictionary<int, decimal> ProductsOfShopping { get { return _productsOfShopping; } set { Set(ref _productsOfShopping, value); } }

        /// <summary>
        /// 厨房打印机
        /// </summary>
        public List<CateringKitchenPrinterModel> PrinterModels { get { return _printerModels; } set { Set(ref _printerModels, value); } }

        /// <summary>
        /// 员工
        /// </summary>
        public List<Employee> Employees { get { return _employees; } set { Set(ref _employees, value); } }

        /// <summary>
        /// 不显示商品图片
        /// </summary>
        public bool WithoutImage { get { return _withoutImage; } set { Set(ref _withoutImage, value); } }

        /// <summary>
        /// 自动读取电子秤
        /// </summary>
        public bool AutoReadOfScales { get { return _autoReadOfScales; } set { Set(ref _autoReadOfScales, value); } }

        /// <summary>
        /// 电子秤读数稳定后自动添加
        /// </summary>
        public bool AutoAddOfScales { get { return _autoAddOfScales; } set { Set(ref _autoAddOfScales, value); } }

        /// <summary>
        /// 充值后打印小票
        /// </summary>
        public bool PrintOfRecharge { get { return _printOfRecharge; } set { Set(ref _printOfRecharge, value); } }

        /// <summary>
        /// Raises the event on every assignment, even when the new value equals the old one, so
        /// bindings refresh each time a setter runs. CallerMemberName supplies the name; for
        /// example, assigning IsDinner raises the event with "IsDinner".
        /// </summary>
        private void Set<T>(ref T field, T value, [CallerMemberName] string name = null)
        {
            field = value;
            // The null-conditional call raises nothing when no handler is subscribed.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }
}
