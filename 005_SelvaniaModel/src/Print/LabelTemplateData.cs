using System;
using System.Collections.Generic;

namespace Selvania.Model
{
    /// <summary>
    /// 标签模板数据 (一件商品一张标签)
    /// </summary>
    public class LabelTemplateData
    {
        public LabelTemplateData()
        {
            Taste = new List<string>();
        }

        /// <summary>
        /// 店铺名称
        /// </summary>
        public string ShopName { get; set; }
        /// <summary>
        /// 份数, 如 "1/3"
        /// </summary>
        public string NumberOfDishes { get; set; }
        /// <summary>
        /// 商品名称
        /// </summary>
        public string Title { get; set; }
        /// <summary>
        /// 口味, 规格
        /// </summary>
        public List<string> Taste { get; set; }
        /// <summary>
        /// 单价
        /// </summary>
        public decimal UnitPrice { get; set; }
        /// <summary>
        /// 会员价
        /// </summary>
        public decimal UnitPriceOfMember { get; set; }
        /// <summary>
        /// 小计
        /// </summary>
        public decimal TotalPrice { get; set; }
        /// <summary>
        /// 流水号
        /// </summary>
        public string SerialNo { get; set; }
        /// <summary>
        /// 单号
        /// </summary>
        public string OrderNo { get; set; }
        /// <summary>
        /// 桌号
        /// </summary>
        public string TableNo { get; set; }
        /// <summary>
        /// 电话
        /// </summary>
        public string Phone { get; set; }
        /// <summary>
        /// 下单时间
        /// </summary>
        public DateTime OrderTime { get; set; }
        /// <summary>
        /// 地址
        /// </summary>
        public string Address { get; set; }
        /// <summary>
        /// 保质期
        /// </summary>
        public string ShelfLife { get; set; }
        /// <summary>
        /// 生产日期
        /// </summary>
        public DateTime ProductionDate { get; set; }
        /// <summary>
        /// 产地
        /// </summary>
        public string ProductionAddress { get; set; }
        /// <summary>
        /// 条码
        /// </summary>
        public string Barcode { get; set; }
    }
}
