/*
 * Carries one product record between storage, services and JSON, with a few computed members.
 * Image data arrives in sv_p_images as JSON text. Reading sv_p_images2 parses that text into the
 * private _images_list and returns the first image's code. sv_p_imagesList reads or replaces that
 * same list. Because the two share state, sv_p_imagesList stays null until it is set or
 * sv_p_images2 has been read. Each read of sv_p_images2 overwrites whatever list was set before.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
namespace Selvania.Model
{
   public class sv_product
    {
       public int sv_product_extend_id { get; set; }
       public decimal sv_select_count { get; set; }
       public DateTime? sv_select_date { get; set; }
       public decimal sv_select_remaining { get; set; }
       public bool sv_is_select { get; set; }
       public string sv_qr_code_image_path { get; set; }

       public string sv_product_attr_data { get; set; }
        /// <summary>
        /// 是否是组合 0:不是 1:是
        /// </summary>
        public int sv_is_combination { get; set; }
        /// <summary>
        /// 1  商品 2套餐套2服务服3卡卡4 赠送
        /// </summary>
        public int sv_product_type { get; set; }
        /// <summary>
        /// Private backing list shared by sv_p_images2 and sv_p_imagesList. Json.NET skips private
        /// properties by default, so the list leaves the object only through sv_p_imagesList.
        /// </summary>
        private List<ProductImages> _images_list { set; get; }

        public string combination { set; get; }
        public string more_barcode { get; set; }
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
        public decimal sv_p_storage { set; get; }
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
        public dynamic sv_p_images { get; set; }
        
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
        /// Nullable price and discount fields let null mean "no value" as distinct from zero.
        /// </summary>
        public decimal? sv_p_minunitprice { get; set; }

      
        /// <summary>
        /// 超过500字的字符串
        /// </summary>
        public string sv_p_images2
        {
            get
            {
                try
                {
                    // A null sv_p_images yields an empty string and leaves _images_list untouched.
                    if (sv_p_images!=null)
                    {

                        // The call binds at run time because sv_p_images is dynamic. Given a JSON
                        // array such as [{"code":"a"}], it produces one ProductImages, and the
                        // list is kept for sv_p_imagesList.
                        _images_list = JsonConvert.DeserializeObject<List<ProductImages>>(sv_p_images);
                        // Only the first image's code is returned, so "a" in the example above. An
                        // empty array fails here on index 0 and the catch turns it into null,
                        // although the empty list has already been stored.
                        return _images_list[0].code;
                    }
                    return "";
                }
                catch (Exception ex)
                {
                   
                    // Every failure returns null rather than "", so callers can tell broken image
                    // data from none. Failures include malformed JSON, a JSON null that leaves the
                    // list null, and an empty array. The exception itself is discarded.
                    return null;
                }
            }

           
        }

        public List<ProductImages> sv_p_imagesList
        {
            get
            {
                // Returns whatever was last set here or parsed by sv_p_images2; it never parses
                // sv_p_images on its own.
                return _images_list;
            }
            set
            {
                // Setting the list does not change sv_p_images, and a later read of sv_p_images2
                // replaces this value.
                _images_list = value;
            }
        }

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
        public string sv_cheprod_datetime { get; set; }
        /// <summary>
        /// 制作人
        /// </summary>
        public string sv_cheprod_operator { get; set; }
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
        /// No constructor initializes these list properties, so each stays null until assigned.
        /// </summary>
        public List<CustomFieldRelationModel> CustomFieldList { get; set; }
        public string attributedetail_id { get; set; }
        public List<Product_AttributeDetail_RelationModel> productMoreSpecs { get; set; }
        public bool sv_is_morespecs { get; set; }
        public string deleteRelation_id { get; set; }
        /// <summary>
        /// Holds products of this same type, so one instance can carry a tree of sv_product
        /// objects.
        /// </summary>
        public List<sv_product> productCustomdDetailList { get; set; }
        public DateTime sv_modification_date { get; set; }
        public string sv_modified_by { get; set; }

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
        /// sv_p_expirationdate
        /// </summary>
        public DateTime? sv_p_expirationdate { get; set; }
        public int sv_parent_id { get; set; }
        public decimal sv_packing_charges { get; set; }
        public int sv_printer_id { get; set; }
        public bool sv_product_main { get; set; }
        public decimal? sv_product_integral { get; set; }

        public string sv_printer_ip { get; set; }
        public string sv_printer_port { get; set; }

        public int tastetotal { get; set; }
        public int cateringtotal { get; set; }
        public int spestotal { get; set; }

        /// <summary>
        /// 产品类型 true 就是含价  false 就是套餐 
        /// </summary>
        public bool combination_type { get; set; }
        public bool sv_is_active { get; set; }
        /// <summary>
        /// Declared dynamic, so its shape is whatever the caller or deserializer puts there. When
        /// Json.NET reads JSON into it, it receives a JToken such as a JObject or JArray.
        /// </summary>
        public dynamic combination_new { get; set; }
        public string sv_groupjson { get; set; }

    }
}
