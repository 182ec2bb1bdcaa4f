using System;

namespace Selvania.Model
{
    /// <summary>
    /// 商品 (本地数据库)
    /// </summary>
    public class Product : IDBModelBase
    {
        public int OfflineId { get; set; }
        public int OnlineId { get; set; }
        public string UserId { get; set; }
        public string Creator { get; set; }
        public DateTime CreatedDate { get; set; }
        public string Modifier { get; set; }
        public DateTime ModifyDate { get; set; }
        public bool IsDeleted { get; set; }
        public bool IsEnabled { get; set; }
        public string Remarks { get; set; }

        /// <summary>
        /// 商品名称
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 一级分类
        /// </summary>
        public int CategoryIdOfFirst { get; set; }
        /// <summary>
        /// 二级分类
        /// </summary>
        public int CategoryIdOfSecond { get; set; }
        /// <summary>
        /// 分类类型
        /// </summary>
        public int CategoryType { get; set; }
        /// <summary>
        /// 商品类型 (2 = 套餐)
        /// </summary>
        public int ProductType { get; set; }
        /// <summary>
        /// 计价方式 (1 = 称重)
        /// </summary>
        public int PricingMethod { get; set; }
        /// <summary>
        /// 条码
        /// </summary>
        public string BarCode { get; set; }
        /// <summary>
        /// 规格
        /// </summary>
        public string Specs { get; set; }
        /// <summary>
        /// 图片 (JSON)
        /// </summary>
        public string Images { get; set; }
        /// <summary>
        /// 原价
        /// </summary>
        public decimal UnitPriceOfOriginal { get; set; }
        /// <summary>
        /// 是否沽清
        /// </summary>
        public bool IsMinqing { get; set; }
        /// <summary>
        /// 沽清剩余数量
        /// </summary>
        public decimal QuantityOfMinqing { get; set; }
        /// <summary>
        /// 沽清总数量
        /// </summary>
        public decimal TotalQuantityOfMinqing { get; set; }
        /// <summary>
        /// 库存
        /// </summary>
        public decimal QuantityOfStock { get; set; }
        /// <summary>
        /// 打印机
        /// </summary>
        public int PrinterId { get; set; }
        public string PrinterIp { get; set; }
        public int PrinterPort { get; set; }
    }
}
