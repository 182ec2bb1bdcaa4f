using System;

namespace Selvania.Model
{
    //商品规格明细
   public  class ProductAttributeDetailModel
    {
       /// <summary>
       /// 商品明细ID
       /// </summary>
        public int sv_producdetailid { get; set; }
        /// <summary>
        /// 配置ID，关联表sv_product_attribute_config
        /// </summary>
        public int sv_productconfigid { get; set; }
        /// <summary>
        /// 规格名称
        /// </summary>
        public string sv_productattributename { get; set; }
        /// <summary>
        /// 规格编码
        /// </summary>
        public string sv_productattributecode { get; set; }
        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime sv_creation_date { get; set; }
        /// <summary>
        /// 创建者
        /// </summary>
        public string sv_created_by { get; set; }
        /// <summary>
        /// 修改时间
        /// </summary>
        public DateTime sv_modification_date { get; set; }
        /// <summary>
        /// 修改者
        /// </summary>
        public string sv_modified_by { get; set; }

        /// <summary>是否启用 0不启用 1启用</summary>
        public bool sv_is_active { get; set; }

        /// <summary>备注</summary>
        public string sv_remark { get; set; }
       
    }
}
