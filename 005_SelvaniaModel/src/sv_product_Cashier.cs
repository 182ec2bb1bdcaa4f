using System;
using System.Collections.Generic;
using Newtonsoft.Json;
namespace Selvania.Model
{
    /// <summary>
    /// Cashier-side product shape. Unlike sv_product, sv_p_storage here is an int, so a fractional
    /// stock value does not fit.
    /// </summary>
    public class sv_product_Cashier
    {
        /// <summary>
        /// 1  商品 2套餐套2服务服3卡卡4 赠送
        /// </summary>
        public int sv_product_type { get; set; }
        /// <summary>
        /// 是否是组合 0:不是 1:是
        /// </summary>
        public int sv_is_combination { get; set; }
        /// <summary>
        /// Only reachable through sv_p_imagesList. Nothing in this class fills it from sv_p_images,
        /// and sv_p_images2 is a plain stored string.
        /// </summary>
        private List<ProductImages> _images_list { set; get; }
        public int product_id { set; get; }
        public string sv_p_barcode { set; get; }
        /// <summary>
        /// 商品类型id
        /// </summary>
        public int producttype_id { set; get; }
        public string sv_p_name { set; get; }
        /// <summary>
        /// 商品分类id
        /// </summary>
        public int productcategory_id { set; get; }
        /// <summary>
        /// 商品零售价
        /// </summary>
        public decimal sv_p_unitprice { set; get; }
        /// <summary>
        /// 商品原价
        /// </summary>
        public decimal sv_p_originalprice { set; get; }
        /// <summary>
        /// 商品库存
        /// </summary>
        public int sv_p_storage { set; get; }
        /// <summary>
        /// 商品规格
        /// </summary>
        public string sv_p_specs { set; get; }
        /// <summary>
        /// 商品添加时间
        /// </summary>
        public DateTime sv_p_adddate { set; get; }
        /// <summary>
        /// 备注
        /// </summary>
        public string sv_p_remark { set; get; }
        /// <summary>
        /// 商品图片
        /// </summary>
        public string sv_p_images { get; set; }

        /// <summary>
        /// 商品折扣
        /// </summary>
        public decimal? sv_p_discount { set; get; }

        /// <summary>
        /// 存储商户下的id
        /// </summary>
        public string user_id { set; get; }

        /// <summary>
        /// 开单员的名字
        /// </summary>
        public string consumeusername { set; get; }



        /// <summary>
        /// 存储商户下的id
        /// </summary>
        public string memberuserid { set; get; }

        /// <summary>
        /// 开单员的名字
        /// </summary>
        public string memberuserName { set; get; }

        /// <summary>
        /// 商品二级分类
        /// </summary>
        public int productsubcategory_id { set; get; }
        /// <summary>
        /// 是否支持积分兑换
        /// </summary>
        public bool sv_p_isonlypoint { set; get; }
        /// <summary>
        /// 商品状态
        /// </summary>
        public int sv_p_status { set; get; }

        /// <summary>
        /// 商品单位
        /// </summary>
        public string sv_p_unit { get; set; }

        /// <summary>
        /// 商品分类
        /// </summary>
        public string sv_pc_name { get; set; }

        /// <summary>
        /// Nullable, so an absent minimum price is distinct from zero.
        /// </summary>
        public decimal? sv_p_minunitprice { get; set; }

        /// <summary>
        /// 会员折扣
        /// </summary>
        public decimal? sv_p_mindiscount { set; get; }


        /// <summary>
        /// 会员价
        /// </summary>
        public decimal? sv_p_memberprice { set; get; }
        /// <summary>
        /// 制作耗费时间小时数
        /// </summary>
        public int? sv_cheprod_datenum { get; set; }
        /// <summary>
        /// 制作耗费时间
        /// </summary>
        public DateTime sv_cheprod_datetime { get; set; }

        /// <summary>
        /// 超过500字的字符串
        /// </summary>
        public string sv_p_images2 { set; get; }


        /// <summary>
        /// Plain pass-through. It stays null unless a caller assigns it.
        /// </summary>
        public List<ProductImages> sv_p_imagesList
        {
            get
            {
                return _images_list;
            }
            set
            {
                _images_list = value;
            }
        }
        /// <summary>
        /// 微信前端菜单是否显示
        /// </summary>
        public bool sv_whether_show { get; set; }
        /// <summary>
        /// 微信前端是否推荐
        /// </summary>
        public bool sv_is_recommend { get; set; }
        /// <summary>
        /// 图文详情标题
        /// </summary>
        public string sv_move_p_name { get; set; }
        /// <summary>
        /// 图文详情价格
        /// </summary>
        public decimal sv_move_p_unitprice { get; set; }
        /// <summary>
        /// 图文详情运费
        /// </summary>
        public decimal sv_move_freight { get; set; }
        /// <summary>
        /// 图文详情内容
        /// </summary>
        public string sv_move_p_details { get; set; }
        /// <summary>
        /// 含价商品价格
        /// </summary>
        public decimal product_price { get; set; }

        public string sv_pt_name { set; get; }
        //商品二级分类
        public string sv_psc_name { get; set; }

        /// <summary>
        /// Nullable. A product without an expiry date keeps null instead of DateTime.MinValue.
        /// </summary>
        public DateTime? sv_p_expirationdate { get; set; }

        /// <summary>
        /// These lists are never initialised here and may be null after construction.
        /// </summary>
        public List<CustomFieldRelationModel> CustomFieldList { get; set; }
        public string attributedetail_id { get; set; }
        public List<Product_AttributeDetail_RelationModel> productMoreSpecs { get; set; }
        public bool sv_is_morespecs { get; set; }
        public string deleteRelation_id { get; set; }
        /// <summary>
        /// Holds full sv_product items, not sv_product_Cashier, so detail entries carry the larger
        /// shape.
        /// </summary>
        public List<sv_product> productCustomdDetailList { get; set; }
     

        /// <summary>
        /// 重量
        /// </summary>
        public decimal sv_p_total_weight { get; set; }
        /// <summary>
        /// 计件方式
        /// </summary>
        public EnumPricingMethod sv_pricing_method { get; set; }
        /// <summary>
        /// 助记符
        /// </summary>
        public string sv_mnemonic_code { get; set; }
        /// <summary>
        /// 货号
        /// </summary>
        public string sv_p_artno { get; set; }
        /// <summary>
        /// ISN码
        /// </summary>
        public string sv_p_isn { get; set; }
        /// <summary>
        /// 佣金比例
        /// </summary>
        public decimal? sv_p_commissionratio { get; set; }
        /// <summary>
        /// 佣金类型：0，固定比例；1，固定金额
        /// </summary>
        public int? sv_p_commissiontype { get; set; }
        /// <summary>
        /// Packing and printer fields mirror sv_product for use at the till.
        /// </summary>
        public decimal sv_packing_charges { get; set; }

        public string sv_printer_ip { get; set; }
        public string sv_printer_port { get; set; }
        /// <summary>
        /// Nullable, so unset points stay distinct from zero.
        /// </summary>
        public decimal? sv_product_integral { get; set; }

    }
}
