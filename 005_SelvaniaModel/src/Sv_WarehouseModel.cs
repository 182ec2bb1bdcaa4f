using System;

namespace Selvania.Model
{
   /// <summary>
   /// Warehouse record. sv_is_active and sv_is_enable are two independent flags, so a warehouse can
   /// be in one state for each.
   /// </summary>
   public class Sv_WarehouseModel
    {
       /// <summary>
       /// 仓库ID
       /// </summary>
       public int sv_warehouse_id { get; set; }
       /// <summary>
       /// 仓库名称
       /// </summary>
       public string sv_warehouse_name { get; set; }
       /// <summary>
       /// 仓库编码
       /// </summary>
       public string sv_warehouse_code { get; set; }
       /// <summary>
       /// 存储商户下的id
       /// </summary>
       public string sv_user_id { get; set; }
       /// <summary>
       /// 创建者
       /// </summary>
       public string sv_created_userid { get; set; }
       /// <summary>
       /// 仓库地址
       /// </summary>
       public string sv_warehouse_address { get; set; }
       /// <summary>
       /// 仓库管理员
       /// </summary>
       public string sv_warehouse_managers { get; set; }
       /// <summary>
       /// 仓库电话
       /// </summary>
       public string sv_warehouse_phone { get; set; }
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
       /// <summary>
       /// 是否已删除
       /// </summary>
       public bool sv_is_active { get; set; }
       /// <summary>
       /// 仓库是否启用
       /// </summary>
       public bool sv_is_enable { get; set; }
       /// <summary>
       /// 备注
       /// </summary>
       public string sv_remark { get; set; }
    }
    
}
