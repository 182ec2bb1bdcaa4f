namespace Selvania.Model
{
    /// <summary>
    /// 进销存管理权限操作Model
    /// </summary>
    public class Ps_StockManageModel
    {

        /// <summary>
        /// 采购管理
        /// </summary>
        public bool PurchaseManage { get; set; }

        /// <summary>
        /// 采购商品
        /// </summary>
        public bool CommodityPurchase { get; set; }

        /// <summary>
        /// 添加采购
        /// </summary>
        public bool AddPurchase { get; set; }

 
        /// <summary>
        /// 采购导出
        /// </summary>
        public bool PurchaseExport { get; set; }

        /// <summary>
        /// 采购打印
        /// </summary>
        public bool PurchasePrint { get; set; }
       
        /// <summary>
        /// 采购详细
        /// </summary>
        public bool PurchaseDetails { get; set; }

        /// <summary>
        /// 采购复制添加
        /// </summary>
        public bool CopyAdd { get; set; }


        /// <summary>
        /// 供应商管理
        /// </summary>
        public bool SupplierManage { get; set; }

        /// <summary>
        /// 供应商添加
        /// </summary>
        public bool SupplierAdd { get; set; }
      
        /// <summary>
        /// 供应商修改
        /// </summary>
        public bool SupplierUpdate { get; set; }
  
        /// <summary>
        /// 供应商删除
        /// </summary>
        public bool SupplierDelete { get; set; }

        /// <summary>
        /// 退货
        /// </summary>
        public bool ReturnGoods { get; set; }

        /// <summary>
        /// 退货添加
        /// </summary>
        public bool ReturnGoodsAdd { get; set; }
        /// <summary>
        /// 退货导出
        /// </summary>
        public bool ReturnGoodsExport { get; set; }
        /// <summary>
        /// 退货打印
        /// </summary>
        public bool ReturnGoodsPrint { get; set; }
        /// <summary>
        /// 退款详细
        /// </summary>
        public bool ReturnGoodsDetails { get; set; }
        /// <summary>
        /// 盘点管理
        /// </summary>
        public bool Inventory { get; set; }

        /// <summary>
        /// 盘点导出
        /// </summary>
        public bool InventoryExport { get; set; }

        /// <summary>
        /// 数量确认
        /// </summary>
        public bool QuantityConfirm { get; set; }

        /// <summary>
        /// 数量调整
        /// </summary>
        public bool QuantityAdjusted { get; set; }
        /// <summary>
        /// 盘点记录
        /// </summary>
        public bool InventoryRecord { get; set; }
        /// <summary>
        /// 库存调拨列表
        /// </summary>
        public bool StockAllocationList { get; set; }

        /// <summary>
        /// 库存调拨
        /// </summary>
        public bool StockAllocation { get; set; }

        /// <summary>
        /// 库存调拨记录
        /// </summary>
        public bool StockAllocationRecord { get; set; }
        /// <summary>
        /// 仓库管理
        /// </summary>
        public bool WarehouseManage { get; set; }
        /// <summary>
        /// 仓库添加
        /// </summary>
        public bool WarehouseAdd { get; set; }
        /// <summary>
        /// 仓库启用停用
        /// </summary>
        public bool WarehouseEnable { get; set; }
        /// <summary>
        /// 仓库删除
        /// </summary>
        public bool WarehouseDelete { get; set; }

  
    }
}
