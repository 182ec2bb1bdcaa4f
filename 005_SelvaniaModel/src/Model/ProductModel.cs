using System;
using System.Collections.Generic;
using Model.Catering;
using Model.Product;
using Selvania.Model;

namespace Model
{
    /// <summary>
    /// Product as used by the client, mixing database columns with display-only fields, such as
    /// those after the marker below.
    /// </summary>
    public class ProductModel
    {
        /// <summary>
        /// Controls whether the product is shown.
        /// </summary>
        public bool sv_whether_show { get; set; }

        /// <summary>
        /// Path of the product's QR code image.
        /// </summary>
        public string sv_qr_code_image_path { get; set; }

        //规格属性
        public string sv_product_attr_data { get; set; }

        //0 非组合商品 ，1：组合商品
        public Int32 sv_is_combination { get; set; }


        //图片列表
        private List<string> _images_list { get; set; }


        /**********以下为非数据库字段*********/
        public string combination { get; set; }

        /// <summary>
        /// Extra barcodes for the product, beside the main sv_p_barcode.
        /// </summary>
        public string more_barcode { get; set; }

        /// <summary>
        /// 商品id
        /// </summary>
        public Int32 product_id { get; set; }

        /// <summary>
        /// 商品条码
        /// </summary>
        public string sv_p_barcode { get; set; }

        /// <summary>
        /// 商品类型
        /// </summary>
        public Int32 producttype_id { get; set; }

        /// <summary>
        /// 商品名称
        /// </summary>
        public string sv_p_name { get; set; }

        /// <summary>
        /// 商品分类
        /// </summary>
        public Int32 productcategory_id { get; set; }

        /// <summary>
        /// 商品零售价
        /// </summary>
        public decimal sv_p_unitprice { get; set; }

        /// <summary>
        /// 商品原价原价
        /// </summary>
        public decimal sv_p_originalprice { get; set; }

        /// <summary>
        /// 库存
        /// </summary>
        public decimal sv_p_storage { get; set; }

        /// <summary>
        /// 规格
        /// </summary>
        public string sv_p_specs { get; set; }

        /// <summary>
        /// 日期
        /// </summary>
        public DateTime sv_p_adddate { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string sv_p_remark { get; set; }

        /// <summary>
        /// 图片
        /// </summary>
        public string sv_p_images { get; set; }

        /// <summary>
        /// 折扣
        /// </summary>
        public Decimal? sv_p_discount { get; set; }

        /// <summary>
        /// 员工编码
        /// </summary>
        public string user_id { get; set; }

        /// <summary>
        /// 消费积分员工
        /// </summary>
        public string consumeusername { get; set; }

        /// <summary>
        /// 会员卡编码
        /// </summary>
        public string memberuserid { get; set; }

        /// <summary>
        /// 会员卡姓名
        /// </summary>
        public string memberuserName { get; set; }

        /// <summary>
        /// 商品二级类别
        /// </summary>
        public Int32 productsubcategory_id { get; set; }

        /// <summary>
        /// 只积分不做优惠
        /// </summary>
        public bool sv_p_isonlypoint { get; set; }

        /// <summary>
        /// 启用/关闭
        /// </summary>
        public int sv_p_status { get; set; }

        /// <summary>
        /// 商品单位
        /// </summary>
        public string sv_p_unit { get; set; }

        /// <summary>
        /// 商品分类
        /// </summary>
        public string sv_pc_name { get; set; }

        /// <summary>
        /// 批发价
        /// </summary>
        public Decimal? sv_p_minunitprice { get; set; }

        /// <summary>
        /// 批发折扣
        /// </summary>
        public Decimal? sv_p_mindiscount { get; set; }

        /// <summary>
        /// 会员价
        /// </summary>
        public Decimal? sv_p_memberprice { get; set; }

        /// <summary>
        /// 保质期天数
        /// </summary>
        public Int32? sv_cheprod_datenum { get; set; }

        /// <summary>
        /// 保质期时间单位
        /// </summary>
        public string sv_cheprod_datetime { get; set; }

        /// <summary>
        /// 保质期操作人
        /// </summary>
        public string sv_cheprod_operator { get; set; }

        /// <summary>
        /// 商品图片地址列表
        /// </summary>
        public List<string> sv_p_imagesList
        {
            // Returns the backing list as it is; it can be null until a list is assigned.
            get { return _images_list; }
            set { _images_list = value; }
        }

        /// <summary>
        /// 是否在前台显示
        /// </summary>
        public bool sv_is_recommend { get; set; }
        /// <summary>
        /// 商品名称
        /// </summary>
        public string sv_move_p_name { get; set; }
        /// <summary>
        /// 商品价格
        /// </summary>
        public decimal sv_move_p_unitprice { get; set; }
        /// <summary>
        /// 邮费
        /// </summary>
        public decimal sv_move_freight { get; set; }

        /// <summary>
        /// 商品详情
        /// </summary>
        public string sv_move_p_details { get; set; }

        /// <summary>
        /// Price used when the product is sold; separate from the retail and original prices.
        /// </summary>
        public decimal product_price { get; set; }

        /// <summary>
        /// Display name of the product type, filled for display only.
        /// </summary>
        public string sv_pt_name { get; set; }
        /// <summary>
        /// Display name of the subcategory, filled for display only.
        /// </summary>
        public string sv_psc_name { get; set; }

        //有效期
        public Nullable<DateTime> sv_p_expirationdate { get; set; }

        //规格属性
        public string attributedetail_id { get; set; }

        /// <summary>
        /// True when the product has several specs; attributedetail_id then holds the chosen spec.
        /// </summary>
        public Boolean sv_is_morespecs { get; set; }
        /// <summary>
        /// Ids of relations to remove when the product is saved.
        /// </summary>
        public string deleteRelation_id { get; set; }
        /// <summary>
        /// Last modification time; sv_modified_by holds who made it.
        /// </summary>
        public System.DateTime sv_modification_date { get; set; }

        public string sv_modified_by { get; set; }

        #region  计价方式、总重量 、助记码、货号、ISN码、提成类型、提成比例、父商品编码
        /// <summary>
        /// 总重量
        /// </summary>
        public decimal sv_p_total_weight { get; set; }

        /// <summary>
        /// 计价方式
        /// </summary>
        public EnumPricingMethod sv_pricing_method { get; set; }

        /// <summary>
        /// 助记码
        /// </summary>

        public string sv_mnemonic_code { get; set; }

        /// <summary>
        /// Article number of the product.
        /// </summary>
        public string sv_p_artno { get; set; }

        /// <summary>
        /// ISN code of the product.
        /// </summary>
        public string sv_p_isn { get; set; }
        /// <summary>
        /// 提成比例
        /// </summary>
        public decimal? sv_p_commissionratio { get; set; }

        /// <summary>
        /// 提成类型
        /// </summary>
        public int? sv_p_commissiontype { get; set; }

        /// <summary>
        /// 父商品编码
        /// </summary>
        public int sv_parent_id { get; set; }
        #endregion

        /// <summary>
        /// Packing charge added per product.
        /// </summary>
        public decimal sv_packing_charges { get; set; }
        /// <summary>
        /// Kitchen printer id; sv_printer_ip and sv_printer_port give its address.
        /// </summary>
        public int sv_printer_id { get; set; }

        //商品主从 0从，1主
        public bool sv_product_main { get; set; }

        /// <summary>
        /// 每个商品的积分数
        /// </summary>
        public decimal? sv_product_integral { get; set; }

        /// <summary>
        /// Port is a string here, unlike the numeric Port on PrinterData, so it must be parsed
        /// before use.
        /// </summary>
        public string sv_printer_ip { get; set; }
        public string sv_printer_port { get; set; }
        //口味价格
        public int tastetotal { get; set; }
        //做法价格
        public int cateringtotal { get; set; }
        //规格价格
        public int spestotal { get; set; }

        //商品套餐
        public bool combination_type { get; set; }
    }
}
