using System;
using System.Collections.Generic;

namespace Selvania.Model
{
    /// <summary>
    /// MeiTuan dish record. price is a double in fen, while the submit model uses int fen.
    /// </summary>
    public class MeiTuanFoodInfoModel
    {
        /// <summary>
        /// 餐盒数目
        /// 目前已不支持
        /// </summary>
        public int boxNum { get; set; }
        /// <summary>
        /// 盒子价格，单位分
        /// 目前已不支持
        /// </summary>
        public int boxPrice { get; set; }
        /// <summary>
        /// 分类名称
        /// </summary>
        public string categoryName { get; set; }
        /// <summary>
        /// 商品描述
        /// </summary>
        public string description { get; set; }
        /// <summary>
        /// 美团菜品ID
        /// </summary>
        public int dishId { get; set; }
        /// <summary>
        /// 菜品名称
        /// </summary>
        public string dishName { get; set; }
        /// <summary>
        /// 门店商品资料规格关系标识
        /// </summary>
        public int dishSkuId { get; set; }
        /// <summary>
        /// 门店商品ID
        /// </summary>
        public List<string> eDishCode { get; set; }
        /// <summary>
        /// 带有规格的商品ID
        /// </summary>
        public List<string> eDishSkuCode { get; set; }
        /// <summary>
        /// 是否售罄
        /// 1-可售 0-售罄（无菜品是否售罄标：不售、未知包含可售、未知视为可售）
        /// </summary>
        public int isSoldOut { get; set; }
        /// <summary>
        /// 最低起订量，1
        /// 已失效，无法同步
        /// </summary>
        public int minOrderCount { get; set; }
        /// <summary>
        /// 商品图片
        /// </summary>
        public string picture { get; set; }
        /// <summary>
        /// 商品售价，单位分
        /// </summary>
        public double price { get; set; }
        /// <summary>
        /// 规格： 毫升
        /// </summary>
        public string spec { get; set; }
        /// <summary>
        /// 购买数量，1
        /// 已失效，无法同步
        /// </summary>
        public int stock { get; set; }
        /// <summary>
        /// 单位： 份
        /// </summary>
        public string unit { get; set; }
    }
    /// <summary>
    /// 检索菜品
    /// </summary>
    public class LanralorResultFoodModel
    {
        /// <summary>
        /// 图片
        /// </summary>
        private List<ProductImages> _images_list { get; set; }
        /// <summary>
        /// 餐盒数目
        /// 目前已不支持
        /// </summary>
        public int boxNum { get; set; }
        /// <summary>
        /// 盒子价格，单位分
        /// 目前已不支持
        /// </summary>
        public int boxPrice { get; set; }
        /// <summary>
        /// 分类名称
        /// </summary>
        public string categoryName { get; set; }
        /// <summary>
        /// 商品描述
        /// </summary>
        public string description { get; set; }
        /// <summary>
        /// 菜品名称
        /// </summary>
        public string dishName { get; set; }
        /// <summary>
        /// 门店商品ID
        /// </summary>
        public string eDishCode { get; set; }
        /// <summary>
        /// 美团门店id
        /// </summary>
        public string epoiId { get; set; }
        /// <summary>
        /// 是否售罄
        /// 1-可售 0-售罄（无菜品是否售罄标：不售、未知包含可售、未知视为可售）
        /// </summary>
        public int isSoldOut { get; set; }
        /// <summary>
        /// 最低起订量，1
        /// 已失效，无法同步
        /// </summary>
        public int minOrderCount { get; set; }
        /// <summary>
        /// 商品图片
        /// </summary>
        public string picture
        {
            get
            {
                // Any parse failure, including an empty image list where index 0 throws, returns
                // null, not an empty string.
                try
                {
                    // With no image JSON the result is an empty string, which callers must tell
                    // apart from the null of a failed parse.
                    if (sv_p_images != null)
                    {
                        // The JSON is re-parsed on every read and overwrites the cached list. Only
                        // the first image's code is used.
                        _images_list = Newtonsoft.Json.JsonConvert.DeserializeObject<List<ProductImages>>(sv_p_images);
                        return "http://res.lanralor.example" + _images_list[0].code;
                    }
                    else
                    {
                        return "";
                    }
                }
                catch (Exception)
                {

                    return null;
                }
            }
        }
        /// <summary>
        /// The price is an int, as in MeiTuanSubmitFoodModel, so no conversion is needed between
        /// them.
        /// </summary>
        public int price { get; set; }
        public int sequence { get; set; }
        /// <summary>
        /// 单位
        /// </summary>
        public string unit { get; set; }
        public string sv_p_images { get; set; }
    }
    /// <summary>
    /// 美团同步商品实体
    /// </summary>
    public class MeiTuanSubmitFoodModel
    {
        /// <summary>
        /// 餐盒数目
        /// 目前已不支持
        /// </summary>
        public int boxNum { get; set; }
        /// <summary>
        /// 盒子价格，单位分
        /// 目前已不支持
        /// </summary>
        public int boxPrice { get; set; }
        /// <summary>
        /// 分类名称
        /// </summary>
        public string categoryName { get; set; }
        /// <summary>
        /// 商品描述
        /// </summary>
        public string description { get; set; }
        /// <summary>
        /// 菜品名称
        /// </summary>
        public string dishName { get; set; }
        /// <summary>
        /// 门店商品ID
        /// </summary>
        public string eDishCode { get; set; }
        /// <summary>
        /// 美团门店id
        /// </summary>
        public string epoiId { get; set; }
        /// <summary>
        /// 是否售罄
        /// 1-可售 0-售罄（无菜品是否售罄标：不售、未知包含可售、未知视为可售）
        /// </summary>
        public int isSoldOut { get; set; }
        /// <summary>
        /// 最低起订量，1
        /// 已失效，无法同步
        /// </summary>
        public int minOrderCount { get; set; }
        /// <summary>
        /// 商品图片
        /// </summary>
        public string picture { get; set; }
        /// <summary>
        /// An int with no unit given here. The box price comment in this class uses fen.
        /// </summary>
        public int price { get; set; }
        public int sequence { get; set; }
        /// <summary>
        /// 单位
        /// </summary>
        public string unit { get; set; }

        /// <summary>
        /// 产品sku字段
        /// </summary>
        public string skus { get; set; }
    }
}
