using System;
using System.Collections.Generic;

namespace Selvania.Model
{
    /// <summary>
    /// Purchase, return, stock or transfer order header. It derives from sv_supplier, so it carries
    /// the supplier columns too.
    /// </summary>
    public class sv_procurement :sv_supplier
    {
        /// <summary>
        /// 进货单单号
        /// </summary>
        public string sv_pc_noid { get; set; }
        /// <summary>
        /// 操作员
        /// </summary>
        public string sv_pc_operation { get; set; }
        /// <summary>
        /// 签单价格
        /// </summary>
        public decimal sv_pc_price { get; set; }
        /// <summary>
        /// 数量单位
        /// </summary>
        public string sv_unit_str { get; set; }
        /// <summary>
        /// 供应商
        /// </summary>
        public int sv_suid { get; set; }
        /// <summary>
        /// 入库时间
        /// </summary>
        public DateTime sv_pc_date { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string sv_pc_note { get; set; }
        /// <summary>
        /// 商品总额
        /// </summary>
        public decimal sv_pc_total { get; set; }
        /// <summary>
        /// 成本
        /// </summary>
        public decimal sv_pc_combined { get; set; }
        /// <summary>
        /// 应付金额
        /// </summary>
        public decimal sv_pc_realpay { get; set; }
        /// <summary>
        /// 其它费用
        /// </summary>
        public decimal sv_pc_costs { get; set; }
        /// <summary>
        /// 结算方式(现金支付、快捷支付...)
        /// </summary>
        public string sv_pc_settlement { get; set; }
        /// <summary>
        /// 待入库时间
        /// </summary>
        public DateTime sv_pc_cdate { get; set; }
        /// <summary>
        /// 状态 0表示未入库 1表示已经入库
        /// </summary>
        public int sv_pc_state { get; set; }

        /// <summary>
        /// Read-only display text derived from sv_pc_state. Example: 1 → 已入库, 2 → 取消, 0 or 5 → 待入库.
        /// </summary>
        public string sv_pc_statestr
        {
            get
            {
                if (sv_pc_state == 1)
                {
                    return "已入库";
                }
                else if (sv_pc_state == 2)
                {
                    return "取消";
                }
                else
                {
                    return "待入库";
                }
            }
        }

        /// <summary>
        /// 用户ID
        /// </summary>
        public string User_id { get; set; }

        /// <summary>
        /// 进货对应的商品
        /// </summary>
        public List<sv_pc_product> Prlist { get; set; }

        //商品名称
        public string sv_productname { get; set; }

        //判断商品是否被删除（已经删除 不显示）

        public bool sv_is_delete { get; set; }

        /// <summary>
        /// 修改日期
        /// </summary>
        public DateTime sv_modification_date { get; set; }
        /// <summary>
        /// 修改者 
        /// </summary>
        public string sv_modified_by { get; set; }

        /// <summary>
        /// 仓库采购备注
        /// </summary>
        public string sv_remark { get; set; }


        /// <summary>
        /// 原始仓库
        /// </summary>
        public string sv_orgwarehouse_id { get; set; }


        /// <summary>
        /// 目标仓库
        /// </summary>
        public string sv_targetwarehouse_id { get; set; }

        /// <summary>
        /// 采购类型(采购单=0 退货单=1 库存单=2 配送单=3)
        /// </summary>
        public int sv_type { get; set; }

        /// <summary>
        /// 关联单号 采购类型=退货单 关联单号=采购单号
        /// </summary>
        public string sv_associated_code { get; set; }

        /// <summary>
        /// 仓库名称
        /// </summary>
        public string warehouseName { get; set; }

        /// <summary>
        /// 操作员姓名
        /// </summary>
        public string userName { get; set; }

        /// <summary>
        /// 类型名称
        /// </summary>
        public string sv_typeName { get; set; }

        /// <summary>
        /// 是否已经入效库
        /// </summary>
        public bool sv_whether_in_storage { get; set; }

        /// <summary>
        /// 调拨单中的商品数量
        /// </summary>
        public float sv_pr_totalnum { get; set; }

        /// <summary>
        /// 调拨状态（总部端0 1是待配送
        /// 门店端2 3是待接收  4是已接受
        /// 5 是 收货已收货）
        /// </summary>
        public int sv_allocation_status { get; set; }
    }
}
