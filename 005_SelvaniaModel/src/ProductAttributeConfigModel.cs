using System;
using System.Collections.Generic;

namespace Selvania.Model
{
    //商品规格配置
   public  class ProductAttributeConfigModel
    {
       //配置
       public ProductAttributeConfigModel()
       {
           // Initialised up front so detail rows can be appended straight after construction.
           ChildList = new List<ProductAttributeDetailModel>();
       }
       /// <summary>
       /// 商品配置ID
       /// </summary>
        public int sv_productconfigid { get; set; }
        /// <summary>
        /// 配置名称
        /// </summary>
        public string sv_configname { get; set; }
        /// <summary>
        /// 配置编码
        /// </summary>
        public string sv_configcode { get; set; }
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

        /// <summary>
        /// Merchant owning this configuration.
        /// </summary>
        public string sv_user_id { get; set; }

        /// <summary>
        /// Separate from sv_is_active. Both flags are stored and read independently.
        /// </summary>
        public bool sv_is_open { get; set; }



       //待取商品数据
       public List<ProductAttributeDetailModel> ChildList { get; set; } 
       
    }
}
