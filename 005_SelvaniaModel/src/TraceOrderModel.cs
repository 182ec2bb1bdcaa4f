using System;
using System.Collections.Generic;
using Model;
using Model.Catering;
using Model.Product;

namespace Selvania.Model
{
    /// <summary>
    ///  返回溯源二维码
    /// </summary>
    public class TraceNoDataMsgResponse
    {
    
        /// <summary>
        /// 溯源打印模板地址
        /// </summary>
        public string p_trace_url { get; set; }

        /// <summary>
        /// code
        /// </summary>
        public int err_code { get; set; }

        /// <summary>
        /// msg
        /// </summary>
        public string err_msg { get; set; }
    }

    /// <summary>
    /// 传入的格式
    /// </summary>
    public class TraceNoDataMsg
    { 
        /// <summary>
        /// 设备号
        /// </summary>
        public string device_id { get; set; }
        /// <summary>
        ///编号
        /// </summary>
        public string pk { get; set; }
        /// <summary>
        ///构成溯源URL
        /// </summary>
        public string url { get; set; }
        /// <summary>
        /// 时间
        /// </summary>
        public string sale_date { get; set; }
        /// <summary>
        /// 重量
        /// </summary>
        public string sale_weight { get; set; }
        /// <summary>
        /// 零售价
        /// </summary>
        public string price { get; set; }
    }


    /// <summary>
    /// 传入的格式
    /// </summary>
    public class TraceOrderModel
    { 
      
    }

    /// <summary>
    /// 订单表
    /// </summary>
    [Serializable]
    public class Trace_Order_ProductModel
    {
        //为了兼容巡店端
        public Int32 sv_product_type { get; set; }
        //为了兼容最新数据库
        public bool sv_combo_item { get; set; }
         /// <summary>
        /// 修改单们单错误码
        /// </summary>
        public Int64 id { get; set; }

        /// <summary>
        /// 商品流水号
        /// </summary>
        public string wt_nober { get; set; }

        /// <summary>
        /// 订单
        /// </summary>
        public string order_id { get; set; }

        /// <summary>
        /// 序号
        /// </summary>
        public Int32 product_id { get; set; }


        /// <summary>
        /// 商品名称
        /// </summary>
        public string product_name { get; set; }


        /// <summary>
        /// 商品数量
        /// </summary>
        public Double product_num { get; set; }


        /// <summary>
        /// 商品单价
        /// </summary>
        public Decimal product_unitprice { get; set; }


        /// <summary>
        /// 商品折扣
        /// </summary>
        public Decimal product_discount { get; set; }


        /// <summary>
        /// 商品原折扣
        /// </summary>
        public Decimal product_orig_discount { get; set; }


        /// <summary>
        /// 商品应付
        /// </summary>
        public Decimal product_total { get; set; }


        /// <summary>
        /// 商品流水单号
        /// </summary>
        public string product_nober { get; set; }


        /// <summary>
        /// 积分
        /// </summary>
        public Int32 order_jifen { get; set; }


        /// <summary>
        /// 状态
        /// </summary>
        public Int32 order_stutia { get; set; }


        /// <summary>
        /// 实收金额
        /// </summary>
        public Decimal product_pleased { get; set; }


        /// <summary>
        /// 商品类型
        /// </summary>
        public Int32 product_type { get; set; }


        /// <summary>
        /// 优惠类型
        /// </summary>
        public string discounttype { get; set; }


        /// <summary>
        /// 订单流水号
        /// </summary>
        public string order_number { get; set; }


        /// <summary>
        /// 提成员工
        /// </summary>
        public string sv_commissionemployes { get; set; }


        /// <summary>
        /// 时间
        /// </summary>
        public DateTime order_datetime { get; set; }


        /// <summary>
        /// 商品重量
        /// </summary>
        public Double sv_p_weight { get; set; }


        /// <summary>
        /// 折扣备注
        /// </summary>
        public string sv_remark { get; set; }


        /// <summary>
        /// 商品进价
        /// </summary>
        public Decimal sv_p_profit { get; set; }


        /// <summary>
        /// 商品毛利
        /// </summary>
        public Decimal sv_p_profitamount { get; set; }


        /// <summary>
        /// 单号
        /// </summary>
        public string sv_sys_ordernumber { get; set; }


        /// <summary>
        /// 创建日期
        /// </summary>
        public DateTime sv_creation_date { get; set; }


        /// <summary>
        /// 创建人
        /// </summary>
        public Int32 sv_created_by { get; set; }


        /// <summary>
        /// 是否有效
        /// </summary>
        public bool sv_is_active { get; set; }


        /// <summary>
        /// 主商品ID（无货）
        /// </summary>
        public Int64 sv_without_product_id { get; set; }


        /// <summary>
        /// 商品口味金额（无货）
        /// </summary>
        public Decimal sv_product_tasteprice { get; set; }

        /// <summary>
        /// 商品口味
        /// </summary>
        public List<OrderProductTasteModel> ProductTasteList { get; set; }

        /// <summary>
        /// Tastes as JSON, a second copy of ProductTasteList for storage or transport; keep both in
        /// step.
        /// </summary>
        public string ProductTasteJson { get; set; }
        /// <summary>
        /// Catering extra charges as JSON.
        /// </summary>
        public string CateringChargingJson { get; set; }
        /// <summary>
        /// 从商品主表ID
        /// </summary>
        public Int64 sv_without_list_id { get; set; }

        /// <summary>
        /// 口味金额
        /// </summary>
        public Decimal sv_taste_total_money { get; set; }


        /// <summary>
        /// 口味信息
        /// </summary>
        public string sv_taste_money_detail { get; set; }

        /// <summary>
        /// 修改单订单表本身ID
        /// </summary>
        public Int64 sv_order_list_id { get; set; }

        /// <summary>
        /// 商品口味合计
        /// </summary>
        public Decimal ProductTasteTotalMoney { get; set; }


        /// <summary>
        /// Total of extra catering charges for this line.
        /// </summary>
        public Decimal ProductChargingTotalMoney { get; set; }

        /// <summary>
        /// Total packing charge for this line.
        /// </summary>
        public Decimal ProductPackTotalMoney { get; set; }

        /// <summary>
        /// Total spec surcharge for this line.
        /// </summary>
        public Decimal ProductSpecTotalMoney { get; set; }

        /// <summary>
        /// True when this line is handled as a catering item.
        /// </summary>
        public bool WhetherAsCatering { get; set; }

        /// <summary>
        /// Kitchen printer this line is sent to.
        /// </summary>
        public string KitchenPrinter { get; set; }

        /// <summary>
        ///  是否打包费
        /// </summary>
        public bool sv_is_packing { get; set; }
        /// <summary>
        /// 打包费单价
        /// </summary>
        public decimal sv_packing_unitprice { get; set; }

        /// <summary>
        /// 是否满赠商品
        /// </summary>
        public bool sv_product_is_give { get; set; }

        /// <summary>
        /// 是否套餐     false非套餐  true套餐
        /// </summary>
        public bool sv_product_is_package { get; set; }

        /// <summary>
        /// 是否套餐主商品  false非  true是
        /// </summary>
        public bool sv_product_is_package_main { get; set; }

        /// <summary>
        /// 套餐商品信息 
        /// </summary>
        public Int64 sv_product_package_id { get; set; }
        /// <summary>
        /// 套餐商品信息 
        /// </summary>
        public string sv_product_packageInfo_json { get; set; }

        /// <summary>
        /// 套餐商品明细
        /// </summary>
        public List<order_product> PackageProductList { get; set; }

        /// <summary>
        /// 制作间打印机IP
        /// </summary>
        public string sv_printer_ip { get; set; }

        /// <summary>
        /// 制作间打印机端口号
        /// </summary>
        public string sv_printer_port { get; set; }

        /// <summary>
        /// 门店编号
        /// </summary>
        public int sv_shop_user_id { get; set; }
        /// <summary>
        /// 聚合支付支付状态
        /// </summary>
        public EnumShopCartProductState sv_shop_cart_state { get; set; }
        /// <summary>
        ///  产品单价
        /// </summary>
        public Decimal sv_product_unitprice { get; set; }
        /// <summary>
        ///  产品金额
        /// </summary>
        public Decimal sv_product_total_money { get; set; }

        /// <summary>
        /// 当前记录是否有效
        /// </summary>
        public bool sv_shop_cart_is_active { get; set; }

        /// <summary>
        /// 最近一次操作类型
        /// </summary>
        public EnumOperateShopCardProductType OperateType { get; set; }

        /// <summary>
        /// 口味金额(单份)
        /// </summary>
        public Decimal sv_taste_single_money { get; set; }

        /// <summary>
        ///  原序时价格
        /// </summary>
        public decimal sv_original_product_price { get; set; }

        #region 溯源列表
        /// <summary>
        /// 扫码方式 1纸单  2电子秤
        /// </summary>
        public Int32 sv_order_product_data_type { get; set; }
        /// <summary>
        /// 打印状态  1 成功   0：失败
        /// </summary>
        public Int32 sv_product_print_status { get; set; }
        /// <summary>
        /// 餐饮等级
        /// </summary>
        public string sv_catering_grade { get; set; }
        /// <summary>
        /// 设备号
        /// </summary>
        public string device_id { get; set; }
        #endregion
    }

    /// <summary>
    /// 商品扩展信息
    /// </summary>
    public class sv_product_extend
    {
        /// <summary>
        /// Row id of the extension.
        /// </summary>
        public Int64 sv_product_extend_id { set; get; }

        /// <summary>
        /// Product that this extension belongs to.
        /// </summary>
        public Int64 sv_product_id { set; get; }

        /// <summary>
        /// Code of the attribute.
        /// </summary>
        public string sv_product_attr_code { set; get; }

        /// <summary>
        /// Value of the attribute.
        /// </summary>
        public string sv_product_attr_attr { set; get; }

        /// <summary>
        /// Time the row was created; sv_created_by holds who created it.
        /// </summary>
        public DateTime sv_created_date { set; get; }

        public string sv_created_by { set; get; }

        /// <summary>
        /// Time the row was last changed.
        /// </summary>
        public DateTime sv_modify_date { set; get; }
        /// <summary>
        /// Who last changed the row.
        /// </summary>
        public string sv_modify_by { set; get; }

        /// <summary>
        /// Whether the row is active.
        /// </summary>
        public bool sv_is_active { set; get; }

        /// <summary>
        /// Whether the extension is enabled.
        /// </summary>
        public bool sv_enabled { set; get; }

        /// <summary>
        /// Free-text remark for the extension.
        /// </summary>
        public string sv_remark { set; get; }

        /// <summary>
        /// Attribute data string, matching ProductModel.sv_product_attr_data.
        /// </summary>
        public string sv_product_attr_data { set; get; }

        /// <summary>
        /// QR code image path for this extension.
        /// </summary>
        public string sv_qr_code_image_path { set; get; }

        /// <summary>
        /// 日期 2019-07-16
        /// </summary>
        public DateTime sv_select_date { set; get; }
        /// <summary>
        /// 数量 0
        /// </summary>
        public String sv_select_count { set; get; }
        /// <summary>
        /// 容量 0
        /// </summary>
        public String sv_select_remaining { set; get; }
        /// <summary>
        /// 是否选择 false
        /// </summary>
        public bool sv_is_select { set; get; }
  
        /// <summary>
        /// 离线库ID
        /// </summary>
        public int sv_offlineId { get; set; }
    }



}
