using System;
using System.Collections.Generic;

namespace Selvania.Model
{
    /// <summary>
    /// 提成统计表
    /// </summary>
    public class sv_CommissionSumInfoModel
    {
        /// <summary>
        /// The list is created here, so ChildList starts empty rather than null.
        /// CommissionRecordList is not created and may be null.
        /// </summary>
        public sv_CommissionSumInfoModel()
        {
            // The summary is a tree of the same type.
            ChildList = new List<sv_CommissionSumInfoModel>();
        }

        /// <summary>
        /// 名称
        /// </summary>
        public string CommissionName { get; set; }
        /// <summary>
        /// 总金额
        /// </summary>
        public double CommissionSumMoney { get; set; }
        /// <summary>
        /// The money parts are stored separately. SumMoney is not computed from them here.
        /// </summary>
        public double CommissionMoney { get; set; }
        /// <summary>
        /// Consumption total behind the commission.
        /// </summary>
        public double ConsumptionMoney { get; set; }
        /// <summary>
        /// Basic salary part.
        /// </summary>
        public double BasicSalary { get; set; }
        /// <summary>
        /// Adjustment amount.
        /// </summary>
        public double AdjustMoney { get; set; }
        /// <summary>
        /// Stored total. Keep it consistent with its parts yourself.
        /// </summary>
        public double SumMoney { get; set; }
        /// <summary>
        /// 提成比例
        /// </summary>
        public double sv_commissionratio { get; set; }

        /// <summary>
        /// 员工姓名
        /// </summary>
        public string employee_name { get; set; }
        /// <summary>
        /// 提成的记录
        /// </summary>
        public List<sv_EmploysCommissionDetailModel> CommissionRecordList { get; set; }
        /// <summary>
        /// 提成统计列表
        /// </summary>
        public List<sv_CommissionSumInfoModel> ChildList { get; set; }
    }
    /// <summary>
    /// 员工提成统计
    /// </summary>
    public class sv_EmploysCommissionDetailModel
    {
        /// <summary>
        /// Id of the detail record, held as a string.
        /// </summary>
        public string Recordid { get; set; }
        /// <summary>
        /// 消费的id
        /// </summary>
        public string ConsumptionId { get; set; }
        /// <summary>
        /// 商品名称
        /// </summary>
        public string ProductName { get; set; }
        /// <summary>
        /// 商品ID
        /// </summary>
        public int product_id { get; set; }
        /// <summary>
        /// 消费名称
        /// </summary>
        public string consumptionname { get; set; }
        /// <summary>
        /// 消费卡
        /// </summary>
        public string memberscard { get; set; }
        /// <summary>
        /// 消费总额
        /// </summary>
        public double consumptionmoney { get; set; }
        /// <summary>
        /// 时间
        /// </summary>
        public DateTime consumptiondate { get; set; }
        /// <summary>
        /// 提成金额
        /// </summary>
        public double commissionmoney { get; set; }
        /// <summary>
        /// 实际提成金额
        /// </summary>
        public double commissionresultsomney { get; set; }
        /// <summary>
        /// 提成类型
        /// </summary>
        public string commissiontype { get; set; }
        /// <summary>
        /// 消费员工姓名
        /// </summary>
        public string consumeusername { get; set; }
        /// <summary>
        /// 消费员工ID
        /// </summary>
        public string consumeuserid { get; set; }
        /// <summary>
        /// 提成员工姓名
        /// </summary>
        public string username { get; set; }
        /// <summary>
        /// 提成员工ID
        /// </summary>
        public string user_id { get; set; }
        /// <summary>
        /// 办卡人
        /// </summary>
        public string sv_commissionemployes { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string remark { get; set; }
        /// <summary>
        /// The table the record came from.
        /// </summary>
        public string sv_recordtable { get; set; }
        /// <summary>
        /// Not initialised, so it may be null.
        /// </summary>
        public List<sv_CommissionConfigModel> commissionconfiglist { get; set; }

        /// <summary>
        /// 1产品 2项目 3套餐 4消费卡 5现金卡
        /// </summary>        
        public int sv_mrr_type { get; set; }
        /// <summary>
        /// 商品二级分类id
        /// </summary>        
        public int productsubcategory_id { get; set; }
        /// <summary>
        /// 商品数量
        /// </summary>        
        public int product_num { get; set; }
        /// <summary>
        /// 商品提成比例
        /// </summary>        
        public decimal? sv_p_commissionratio { get; set; }
        /// <summary>
        /// 商品提成类型 0按提成比例 1按提成金额
        /// </summary>        
        public int sv_p_commissiontype { get; set; }
    }

}
