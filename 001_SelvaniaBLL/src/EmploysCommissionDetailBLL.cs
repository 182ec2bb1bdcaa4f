/*
 * Computes one employee's commission for a period from rows returned by the commission DAL and
 * from a rule tree carried on the first of those rows. GetEmploysCommissionDetailTotal walks that
 * tree and builds a summary model: one node per handled top-level rule group, with sub-nodes
 * filled by the private CalculateCommission overloads and SeniorCommissionCalculate, plus a grand
 * total that adds basic salary and adjustment money. GetEmploysCommissionDetail instead returns
 * the rows themselves, writing each row's commission and shared amount and then filling user names
 * through two lookups on the user DAL. In most calculations a shareTheResults of 1 divides a row's
 * amount evenly among the comma-separated employee ids in sv_commissionemployes.
 * AddManuallyAdjustMoney is a direct pass-through to the DAL.
 */
using Selvania.Common;
using Selvania.IBLL;
using Selvania.IDAL;
using Selvania.Model;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Selvania.BLL
{
    /// <summary>
    /// 员工提成明细表询列表
    /// </summary>
    public class EmploysCommissionDetailBLL : IEmploysCommissionDetailBLL
    {
        /// <summary>
        /// Source of the commission rows, basic salary, employee name and the rule tree; every
        /// calculation and the adjustment insert go through it.
        /// </summary>
        private IEmploysCommissionDetailDAL ecdbll;
	    /// <summary>
	    /// Used only by GetEmploysCommissionDetail to turn user ids into display names.
	    /// </summary>
	    private IUserInfoDAL udal;
			//构造函数
	    public EmploysCommissionDetailBLL(IEmploysCommissionDetailDAL iecdbll,IUserInfoDAL iudal)
        {
            this.ecdbll=iecdbll;
	        this.udal=iudal;
        }

    /// <summary>
    /// Returns the summary tree for one employee; Total receives the number of rows the DAL
    /// returned, before any filtering by employee.
    /// </summary>
    public sv_CommissionSumInfoModel GetEmploysCommissionDetailTotal(int employee_id,string userid,string configtype,DateTime StartDate,DateTime EndDate,string branchid,out int Total,int shareTheResults)
    {
        var result = new sv_CommissionSumInfoModel();
        var childList = new List<sv_CommissionSumInfoModel>();
        var commissioninfolist = new List<sv_EmploysCommissionDetailModel>();
        double BasicSalary = 0;
        string employeename = string.Empty;
        //取出项目和销售提成规则模板
        commissioninfolist=ecdbll.GetEmploysCommissionDetail(employee_id,userid,configtype,StartDate,EndDate,branchid,-1,-1,out BasicSalary,out employeename,true,true,true);
        // The count covers every returned row, including rows with no record table and rows that
        // credit other employees.
        Total = commissioninfolist.Count();
        double Commissionsummoney = 0;
        if(commissioninfolist!=null&&commissioninfolist.Count>0)
        {
            result.BasicSalary = BasicSalary;
            result.employee_name = employeename;
            // Rows with an empty sv_recordtable are summed by their DAL-supplied commissionmoney;
            // this amount goes into SumMoney at the end but not into CommissionSumMoney.
            result.AdjustMoney=commissioninfolist.Where(x => x.sv_recordtable == string.Empty).Sum(x => x.commissionmoney);
            // The rule tree is read from the first row alone; the commissionconfiglist of later
            // rows is never consulted.
            if (commissioninfolist[0].commissionconfiglist != null && commissioninfolist[0].commissionconfiglist.Count() > 0)
            {
                // Each top-level rule adds one node to childList, but only when its code is
                // ProjectCommission, PersonalCommission or StoreTotalCommissions; any other code
                // produces no node at all.
                foreach (var item in commissioninfolist[0].commissionconfiglist)
                {
                    var childinfo = new sv_CommissionSumInfoModel();
                    childinfo.CommissionName = item.sv_configname;
                    if (item.sv_configcode == "ProjectCommission")
                    {
                        if (item.ChildList != null && item.ChildList.Count > 0)
                        {
                            // Project sub-rules are split three ways: order_product and
                            // sv_membercardrecharge rules go to the tier-based
                            // SeniorCommissionCalculate, and all remaining rules are handled one
                            // at a time in the loop below.
                            var childindex1 = item.ChildList.Where(x => x.sv_configcode == "order_product").ToList();
                            var childindex2 = item.ChildList.Where(x => x.sv_configcode == "sv_membercardrecharge").ToList();
                            var childindex3 = item.ChildList.Where(x => x.sv_configcode != "order_product" && x.sv_configcode != "sv_membercardrecharge").ToList();
                            var ChildList = new List<sv_CommissionSumInfoModel>();
                            foreach (var commission in childindex3)
                            {
                                var childdetailinfo = new sv_CommissionSumInfoModel();
                                
                                // A sub-rule without commission JSON still yields a node carrying
                                // only its name, with zero amounts.
                                if (!string.IsNullOrWhiteSpace(commission.commission?.ToString()))
                                {
                                    // The employee match compares each id in the
                                    // comma-separated id list. The same test is used in every
                                    // filter below.
                                    var commissioninfodata = commissioninfolist.Where(x => x.sv_recordtable == commission.sv_configcode && (x.sv_commissionemployes != null && x.sv_commissionemployes.Split(',').Any(e => e.Trim() == employee_id.ToString()))).ToList();
                                    // Config id 4 is computed over member recharge rows of type 4
                                    // and config id 5 over rows of type 0; any other id in this
                                    // group leaves the node at its default values.
                                    if (commission.sv_configcode == "sv_memberrechargerecord" && commission.sv_configid == 4)
                                    {
                                        childdetailinfo = CalculateCommission(commission, commission.commission, commissioninfodata, 4, shareTheResults);
                                    }
                                    if (commission.sv_configcode == "sv_memberrechargerecord" && commission.sv_configid == 5)
                                    {
                                        childdetailinfo = CalculateCommission(commission, commission.commission, commissioninfodata, 0, shareTheResults);
                                    }
                                }
                                childdetailinfo.CommissionName = commission.sv_configname;
                                // One running total collects the CommissionMoney of every sub-node
                                // across all three top-level sections.
                                Commissionsummoney+=childdetailinfo.CommissionMoney;
                                ChildList.Add(childdetailinfo);
                            }
                            // Type 1 lets each sold product's own commission setting take
                            // precedence over the tier percentage; type 2 further down uses tier
                            // percentages only.
                            if(childindex1!=null)
                            {
                              var commissionlist= commissioninfolist.Where(x => x.sv_recordtable == "order_product" && (x.sv_commissionemployes != null && x.sv_commissionemployes.Split(',').Any(e => e.Trim() == employee_id.ToString()))).ToList();
                              // Only order_product rows that credit this employee are handed to
                              // the tier calculation.
                              var childdetailinfoList = SeniorCommissionCalculate(childindex1,commissionlist, 1,shareTheResults);
                              ChildList.AddRange(childdetailinfoList);
                              Commissionsummoney+=childdetailinfoList.Sum(x=>x.CommissionMoney); 
                            }
                            if (childindex2 != null )
                            {
                                var commissionlist = commissioninfolist.Where(x => x.sv_recordtable == "sv_membercardrecharge" && (x.sv_commissionemployes != null && x.sv_commissionemployes.Split(',').Any(e => e.Trim() == employee_id.ToString()))).ToList();
                                // Card recharge rows that credit this employee are priced with
                                // tier percentages only, ignoring per-product settings.
                                var childdetailinfoList = SeniorCommissionCalculate(childindex2, commissionlist, 2,shareTheResults);                             
                                Commissionsummoney += childdetailinfoList.Sum(x => x.CommissionMoney);
                              
                              ChildList.AddRange(childdetailinfoList);
                            }
                            // The project node gets its sub-list only when the rule has children;
                            // otherwise it is added with no ChildList.
                            childinfo.ChildList = ChildList;
                        }
                        childList.Add(childinfo);
                    }
                    // Personal rules use the bracket overload, which picks one percentage from the
                    // employee's total amount rather than applying a fixed rate.
                    if (item.sv_configcode == "PersonalCommission")
                    {
                        if (item.ChildList != null && item.ChildList.Count > 0)
                        {
                            var ChildList = new List<sv_CommissionSumInfoModel>();
                            foreach (var commission in item.ChildList)
                            {
                                var childdetailinfo = new sv_CommissionSumInfoModel();
                                if (!string.IsNullOrWhiteSpace(commission.commission?.ToString()))
                                {
                                    var commissioninfodata = commissioninfolist.Where(x => x.sv_recordtable == commission.sv_configcode && (x.sv_commissionemployes != null && x.sv_commissionemployes.Split(',').Any(e => e.Trim() == employee_id.ToString()))).ToList();
                                    // Ids 8 and 9 cover member recharge rows of type 4 and type 0,
                                    // id 10 covers card recharges, and id 11 covers product sales
                                    // with no type filter.
                                    if (commission.sv_configcode == "sv_memberrechargerecord" && commission.sv_configid == 8)
                                    {
                                        double summoney = 0;
                                        double ratio = 0;
                                        // summoney comes back as the rounded base amount and ratio
                                        // as the percentage of the chosen bracket, or 0 when no
                                        // bracket matches.
                                        childdetailinfo.CommissionMoney = CalculateCommission(commission, commission.commission, commissioninfodata, out summoney, out ratio,4);
                                        childdetailinfo.ConsumptionMoney = summoney;
                                        childdetailinfo.sv_commissionratio = ratio;
                                    }
                                    if (commission.sv_configcode == "sv_memberrechargerecord" && commission.sv_configid ==9)
                                    {                                        
                                        double consumptionmoney = 0;
                                        double ratio = 0;
                                        childdetailinfo.CommissionMoney = CalculateCommission(commission, commission.commission, commissioninfodata, out consumptionmoney, out ratio, 0);
                                        childdetailinfo.ConsumptionMoney = consumptionmoney;
                                        childdetailinfo.sv_commissionratio = ratio;
                                    }
                                    if (commission.sv_configcode == "sv_membercardrecharge" && commission.sv_configid == 10)
                                    {
                                        double consumptionmoney =0;
                                        double ratio = 0;
                                        childdetailinfo.CommissionMoney = CalculateCommission(commission, commission.commission, commissioninfodata, out consumptionmoney, out ratio);
                                        childdetailinfo.ConsumptionMoney = consumptionmoney;
                                        childdetailinfo.sv_commissionratio = ratio;
                                    }
                                    if (commission.sv_configcode == "order_product" && commission.sv_configid == 11)
                                    {
                                        double consumptionmoney = 0;
                                        double ratio = 0;
                                        childdetailinfo.CommissionMoney = CalculateCommission(commission, commission.commission, commissioninfodata, out consumptionmoney, out ratio);
                                        childdetailinfo.ConsumptionMoney = consumptionmoney;
                                        childdetailinfo.sv_commissionratio = ratio;
                                    }
                                }
                                // The name is set after the calculation so that it is present
                                // whether or not a rule applied.
                                childdetailinfo.CommissionName = commission.sv_configname;
                                Commissionsummoney+= childdetailinfo.CommissionMoney;
                                ChildList.Add(childdetailinfo);
                            }
                            childinfo.ChildList = ChildList;
                        }
                        childList.Add(childinfo);
                    }
                    // Store totals are not limited to this employee's rows, so every matching row
                    // in the period counts toward the bracket.
                    if (item.sv_configcode == "StoreTotalCommissions")
                    {
                        if (item.ChildList != null && item.ChildList.Count > 0)
                        {
                            var ChildList = new List<sv_CommissionSumInfoModel>();
                            foreach (var commission in item.ChildList)
                            {
                                var childdetailinfo = new sv_CommissionSumInfoModel();
                                // Naming happens first, so nodes with no rule JSON still show
                                // their name.
                                childdetailinfo.CommissionName = commission.sv_configname;
                                var commissioninfodata = commissioninfolist.Where(x => x.sv_recordtable == commission.sv_configcode).ToList();                             
                                if (!string.IsNullOrWhiteSpace(commission.commission?.ToString()))
                                {
                                    
                                    if (commission.sv_configcode == "sv_memberrechargerecord" && commission.sv_configid == 12)
                                    {
                                        double summoney = 0;
                                        double ratio = 0;
                                        // The full row list is passed here; the helper itself
                                        // narrows it to rows whose record table equals the config
                                        // code and, for ids 12 and 13, to the recharge type given.
                                        childdetailinfo.CommissionMoney += CalculateCommission(commission, commission.commission, commissioninfolist, out summoney, out ratio, 4);
                                        childdetailinfo.ConsumptionMoney = summoney;
                                        childdetailinfo.sv_commissionratio = ratio;
                                    }
                                    if (commission.sv_configcode == "sv_memberrechargerecord" && commission.sv_configid == 13)
                                    {
                                        double consumptionmoney = 0;
                                        double ratio = 0;
                                        childdetailinfo.CommissionMoney= CalculateCommission(commission, commission.commission, commissioninfolist, out consumptionmoney, out ratio, 0);
                                        childdetailinfo.ConsumptionMoney = consumptionmoney;
                                        childdetailinfo.sv_commissionratio = ratio;
                                    }
                                    if (commission.sv_configcode == "sv_membercardrecharge" && commission.sv_configid == 14)
                                    {
                                        double consumptionmoney = 0;
                                        double ratio = 0;
                                        childdetailinfo.CommissionMoney= CalculateCommission(commission, commission.commission, commissioninfolist, out consumptionmoney, out ratio );
                                        childdetailinfo.ConsumptionMoney = consumptionmoney;
                                        childdetailinfo.sv_commissionratio = ratio;
                                    }
                                    if (commission.sv_configcode == "order_product" && commission.sv_configid == 15)
                                    {
                                        double consumptionmoney = 0;
                                        double ratio = 0;
                                        // bystore set to true makes the helper count each row's
                                        // whole amount instead of dividing it among its employees,
                                        // so a shared sale counts once toward the store total.
                                        childdetailinfo.CommissionMoney= CalculateCommission(commission, commission.commission, commissioninfolist, out consumptionmoney, out ratio,-1,true);
                                        childdetailinfo.ConsumptionMoney = consumptionmoney;
                                        childdetailinfo.sv_commissionratio = ratio;
                                    }
                                }
                                Commissionsummoney += childdetailinfo.CommissionMoney;
                                // Only store-total nodes round ConsumptionMoney here; the other
                                // sections rely on the helpers' own rounding.
                                childdetailinfo.ConsumptionMoney=Math.Round(childdetailinfo.ConsumptionMoney,2);
                                ChildList.Add(childdetailinfo);
                            }
                            childinfo.ChildList = ChildList;
                        }
                        childList.Add(childinfo);
                    }
                }
            }
        }
        // With no rows at all, the result carries an empty child list, zero totals and no employee
        // name or basic salary.
        result.ChildList = childList;
        // Commission is rounded before the grand sum: for example 123.456 becomes 123.46, and with
        // basic salary 3000 and adjustment 50 the SumMoney is 3173.46.
        result.CommissionSumMoney = Math.Round(Commissionsummoney,2);
        result.SumMoney = Math.Round(result.CommissionSumMoney + result.BasicSalary+result.AdjustMoney,2);
        return result;
    }

    /// <summary>
    /// 取出员工提成明细(不包含基础工资明细)
    /// </summary>
    /// <param name="employee_id"></param>
    /// <param name="configtype"></param>
    /// <param name="StartDate"></param>
    /// <param name="EndDate"></param>
    /// <param name="branchid"></param>
    /// <param name="pageIndex"></param>
    /// <param name="pageSize"></param>
    /// <returns></returns>
    public List<sv_EmploysCommissionDetailModel> GetEmploysCommissionDetail(int employee_id,string userid,string configtype,DateTime StartDate,DateTime EndDate,string branchid,int pageIndex,int pageSize,int shareTheResults,bool has_topup_opencard=true,bool has_order_details=true,bool has_service_details=true)
    {
        // Returns one page of rows, each updated in place with this employee's commission and the
        // shared amount credited.
        double BasicSalary = 0;
        string employeename = string.Empty;
        // The caller's paging and the three detail flags go straight to the DAL; the out values
        // for salary and name are not used further.
        var commissioninfolist = ecdbll.GetEmploysCommissionDetail(employee_id,userid,configtype,StartDate,EndDate,branchid,pageIndex,pageSize,out BasicSalary,out employeename,has_topup_opencard,has_order_details,has_service_details);
        if (commissioninfolist != null && commissioninfolist.Count > 0)
        {
            // As in the summary, the rule tree comes from the first row of the page.
            var childlist = commissioninfolist[0].commissionconfiglist;
            // Distinct non-null seller ids are joined with a quote-comma-quote separator and
            // looked up in a single call instead of one call per row.
            string userids = string.Join("','", commissioninfolist.Where(x => x.user_id != null).Select(x => x.user_id).Distinct().ToArray());
            var userinfolist = udal.getGetMoveUserShoplist(userids);
            // Null consumer ids are not filtered out here; string.Join writes them as empty
            // entries.
            string consumeuserids = string.Join("','", commissioninfolist.Select(x => x.consumeuserid).Distinct().ToArray());
            var consumeuserinfolist = udal.getGetMoveUserShoplist(consumeuserids);
            foreach (var item in commissioninfolist)
            {
                // The same employee test as the summary. Rows not crediting this employee still
                // get their shared amount set in the else branch, but no commission.
                if (!string.IsNullOrWhiteSpace(item.sv_commissionemployes) && item.sv_commissionemployes.Split(',').Any(e => e.Trim() == employee_id.ToString()))
                {
                    //项目提成=(开卡提成+消费提成+商品提成+服务提成)
                    var ProjectCommission = childlist == null ? null : childlist.FirstOrDefault(x => x.sv_configcode == "ProjectCommission"); 
                    // Rows with an empty record table, or any row when no ProjectCommission rule
                    // exists, skip the rule lookup and keep their DAL commissionmoney.
                    if (ProjectCommission != null&&!string.IsNullOrWhiteSpace(item.sv_recordtable))
                    {
                        // If the record table matches none of the four cases below, this fresh
                        // model's values are copied into the row.
                        sv_EmploysCommissionDetailModel childinfo = new sv_EmploysCommissionDetailModel();
                        ////开卡/充值提成=(开卡-充值-退卡提成明细*提成比例)
                        if (item.sv_recordtable == "sv_memberrechargerecord" && item.sv_mrr_type == 0)
                        {
                            var commissionlist = new List<sv_EmploysCommissionDetailModel>();
                            // If no sub-rule has that code and id, Commission is null and the
                            // helper can only use the row's own product commission setting.
                            var Commission = ProjectCommission.ChildList.FirstOrDefault(x => x.sv_configcode == item.sv_recordtable && x.sv_configid == 5);
                            childinfo = CalculateCommission(item, Commission, commissionlist, shareTheResults);
                        }
                        else if (item.sv_recordtable == "sv_memberrechargerecord" && item.sv_mrr_type == 4)
                        {
                            var commissionlist = new List<sv_EmploysCommissionDetailModel>();
                            var Commission = ProjectCommission.ChildList.FirstOrDefault(x => x.sv_configcode == item.sv_recordtable && x.sv_configid == 4);
                            childinfo = CalculateCommission(item, Commission, commissionlist, shareTheResults);
                        }
                        else if(item.sv_recordtable == "sv_membercardrecharge")
                        {
                            var commissionlist = new List<sv_EmploysCommissionDetailModel>();
                            var Commission = ProjectCommission.ChildList.FirstOrDefault(x => x.sv_configcode == item.sv_recordtable && x.sv_configid == 6);
                            childinfo = CalculateCommission(item, Commission, commissionlist, shareTheResults);

                        }
                        else if(item.sv_recordtable == "order_product")
                        {
                            var commissionlist = new List<sv_EmploysCommissionDetailModel>();
                            var Commission = ProjectCommission.ChildList.FirstOrDefault(x => x.sv_configcode == item.sv_recordtable && x.sv_configid == 7);
                            childinfo = CalculateCommission(item, Commission, commissionlist, shareTheResults);
                        }
                        // The DAL value is overwritten with the computed commission and the
                        // portion of the sale credited to this employee.
                        item.commissionmoney = childinfo.commissionmoney;
                        item.commissionresultsomney = childinfo.commissionresultsomney;
                    }
                    else
                    {
                        // With sharing, a sale of 300 listed for employees "3,7,9" credits 100 to
                        // each; without it, the full 300 is credited.
                        if(item.sv_commissionemployes!=null&&shareTheResults==1)
                        {
                            item.commissionresultsomney = item.consumptionmoney / item.sv_commissionemployes.Split(',').Length;
                        }
                        else
                        {
                            item.commissionresultsomney = item.consumptionmoney;
                        }                        
                    }
                    // Rounding applies only to rows that credit this employee.
                    item.commissionmoney = Math.Round(item.commissionmoney,2);
                    item.commissionresultsomney = Math.Round(item.commissionresultsomney,2);
                }
                else
                {
                    // Rows for other employees get only the shared amount; their commissionmoney
                    // is left as the DAL returned it and is not rounded.
                    if (item.sv_commissionemployes != null && shareTheResults == 1)
                    {
                        item.commissionresultsomney = item.consumptionmoney / item.sv_commissionemployes.Split(',').Length;
                    }
                    else
                    {
                        item.commissionresultsomney = item.consumptionmoney;
                    }
                }
                if (!string.IsNullOrWhiteSpace(item.user_id))
                {
                    // A user id the lookup has no user for gets an empty name.
                    item.username = userinfolist?.FirstOrDefault(m => m.user_id == item.user_id)?.sv_us_name ?? "";
                }
                else
                {
                    item.username = "";
                }
                if (!string.IsNullOrWhiteSpace(item.consumeuserid))
                    item.consumeusername = consumeuserinfolist?.FirstOrDefault(c => c.user_id == item.consumeuserid)?.sv_us_name ?? "";
                else
                {
                    // Rows with no consumer id show the seller's name as the consumer.
                    item.consumeusername = item.username;
                }
            }
            
        }
        // The same list instance is returned with its rows changed; if the DAL returned null, null
        // is returned.
        return commissioninfolist;
    }

    
    /// <summary>
    /// 项目提成计算
    /// </summary>
    /// <param name="commission"></param>
    /// <param name="jsoncommission"></param>
    /// <param name="Childlist"></param>
    /// <returns></returns>
    private sv_CommissionSumInfoModel CalculateCommission(sv_CommissionConfigModel commission, dynamic jsoncommission, List<sv_EmploysCommissionDetailModel> Childlist, int sv_mrr_type, int shareTheResults)
    {
        sv_CommissionSumInfoModel CommissionChildInfo = new sv_CommissionSumInfoModel();
       List<sv_CommissionModel> CommissionRuleInfo = JsonConvert.DeserializeObject<List<sv_CommissionModel>>(jsoncommission.ToString());
       // DetailRule is the rule matching this config's id; when its ratio is zero or less, the
       // returned node keeps its default amounts.
       var DetailRule = CommissionRuleInfo.FirstOrDefault(x=>x.sv_configid==commission.sv_configid);
       List<sv_EmploysCommissionDetailModel> CommissionDetailList = new List<sv_EmploysCommissionDetailModel>();
       if (DetailRule.sv_commissionratio > 0)
        {
            CommissionDetailList = new List<sv_EmploysCommissionDetailModel>();
            // Only rows whose record table equals the config code and whose recharge type equals
            // sv_mrr_type are counted.
            CommissionDetailList = Childlist.Where(x => x.sv_recordtable == commission.sv_configcode && x.sv_mrr_type == sv_mrr_type).ToList();
            if (sv_mrr_type == 0)
            {
                foreach (var item in CommissionDetailList)
                {
                    if(item.sv_commissionemployes==null)
                    {
                        // A row with no employee list adds its whole amount; with a list,
                        // shareTheResults 1 adds amount divided by the number of ids, and any
                        // other value adds the whole amount.
                        CommissionChildInfo.ConsumptionMoney += item.consumptionmoney;
                    }
                    else
                    {
                        if (shareTheResults == 1)
                            CommissionChildInfo.ConsumptionMoney += item.consumptionmoney / item.sv_commissionemployes.Split(',').Length;
                        else
                        {
                            CommissionChildInfo.ConsumptionMoney += item.consumptionmoney;
                        }
                    }                        
                }
                CommissionChildInfo.sv_commissionratio = Math.Round(DetailRule.sv_commissionratio,2);
                // A base of 250 at ratio 8 gives 250 * 8 / 100 = 20.00; both ratio and commission
                // are rounded to 2 places.
                CommissionChildInfo.CommissionMoney = Math.Round(CommissionChildInfo.ConsumptionMoney * DetailRule.sv_commissionratio / 100,2);
            }
            else
            {
                foreach (var item in CommissionDetailList)
                {
                    if (item.sv_commissionemployes == null)
                    {
                        CommissionChildInfo.ConsumptionMoney += item.consumptionmoney;
                    }
                    else
                    {
                        if (shareTheResults == 1)
                            CommissionChildInfo.ConsumptionMoney += item.consumptionmoney / item.sv_commissionemployes.Split(',').Length;
                        else
                        {
                            CommissionChildInfo.ConsumptionMoney += item.consumptionmoney;
                        }
                    }                                          
                }
                CommissionChildInfo.sv_commissionratio = Math.Round(DetailRule.sv_commissionratio,2);
                CommissionChildInfo.CommissionMoney = Math.Round(CommissionChildInfo.ConsumptionMoney * DetailRule.sv_commissionratio / 100,2);
            }                       
        }
        return CommissionChildInfo;
    }

    /// <summary>
    /// 高级提成计算
    /// </summary>
    /// <param name="commissioninfolist"></param>
    /// <param name="Childlist"></param>
    /// <param name="type"></param>
    /// <returns></returns>
    private List<sv_CommissionSumInfoModel> SeniorCommissionCalculate(List<sv_CommissionConfigModel> commissioninfolist, List<sv_EmploysCommissionDetailModel> Childlist, int type,int shareTheResults)
    {
        List<sv_CommissionSumInfoModel> CommissionChildList = new List<sv_CommissionSumInfoModel>(); 
        // This value lives outside the loop and is reset for each config, so a config with null
        // commission has no rules.
        var seniorcommissionratio = default(List<sv_CommissionModel>);
        string commissionname = string.Empty;
        // Every config with tiers adds exactly one node, even when no rows fall into any of its
        // tiers.
        foreach (var item in commissioninfolist)
        {
            var CommissionChildInfo = new sv_CommissionSumInfoModel();
            CommissionChildInfo.CommissionName = item.sv_configname;
            if(item.commission!=null)
            {
                // The config's commission value is serialized back to text and parsed as a list of
                // tiers.
                seniorcommissionratio = JsonConvert.DeserializeObject<List<sv_CommissionModel>>(item.commission.ToString());
            }
            else
            {
                seniorcommissionratio = null;
            }
            if (seniorcommissionratio != null && seniorcommissionratio.Count() > 0 )
            {
                // Every named tier's ids are joined into one string. A row's subcategory is
                // compared with each id in it, and each named tier takes only the rows its own
                // name lists.
                commissionname = string.Join(",", seniorcommissionratio.Where(c => c.sv_commissionname != null).Select(x => x.sv_commissionname).ToArray());
                if (type == 1)
                {
                    // Both totals accumulate across all tiers of this config and are rounded once
                    // after the loop.
                    double Commissionmoney = 0,ConsumptionMoney=0;
                    foreach (var childinfo in seniorcommissionratio)
                    {
                        if (string.IsNullOrWhiteSpace(childinfo.sv_commissionname))
                        {
                            double consumptionmoney = 0;
                            double othermoney = 0;
                            // The catch-all tier takes rows whose subcategory id appears in no
                            // named tier of this config.
                            var result = Childlist.Where(x => !commissionname.Split(',').Any(n => n.Trim() == x.productsubcategory_id.ToString())).ToList();
                            // Rows carrying their own product commission setting use it; since
                            // comparing a null nullable ratio yields false, rows with no ratio
                            // fall to the tier percentage below.
                            var resultList = result.Where(x => x.sv_p_commissionratio >= 0 && x.sv_p_commissiontype>=0);
                            decimal ValuesmoneyData = 0;
                            foreach (var itemlist in resultList)
                            {
                                // _emos stays 1 unless the row lists employees and sharing is on,
                                // so it serves as a divisor in every case.
                                int _emos = 1;
                                if(!string.IsNullOrEmpty(itemlist.sv_commissionemployes)&&shareTheResults==1)
                                {
                                    _emos = itemlist.sv_commissionemployes.Split(',').Length;
                                }
                                if (itemlist.sv_commissionemployes == null )
                                {
                                    consumptionmoney += itemlist.consumptionmoney;
                                }
                                else
                                {                                   
                                    consumptionmoney += itemlist.consumptionmoney / _emos;                                    
                                }  
                                
                                if (itemlist.sv_p_commissiontype == 1 )
                                {
                                    // Type 1 is a fixed amount per unit: ratio 5 with 3 units
                                    // shared by 2 employees adds 5 * 3 / 2 = 7.5.
                                    ValuesmoneyData += (itemlist.sv_p_commissionratio.HasValue ? decimal.Parse(itemlist.sv_p_commissionratio.ToString()) : decimal.Zero) * (decimal)itemlist.product_num / _emos;
                                }
                                if (itemlist.sv_p_commissiontype ==0)
                                {
                                    // Type 0 is a percentage of the share: ratio 10 on 200 shared
                                    // by 2 adds 10 * 100 / 100 = 10.
                                    ValuesmoneyData +=(itemlist.sv_p_commissionratio.HasValue ? decimal.Parse(itemlist.sv_p_commissionratio.ToString()) : decimal.Zero) * (decimal.Parse(itemlist.consumptionmoney.ToString())/_emos)/100;
                                }
                                
                            }
                            ConsumptionMoney += consumptionmoney;
                            // The decimal subtotal is converted back to double through its string
                            // form.
                            Commissionmoney +=double.Parse(ValuesmoneyData.ToString());
                            // This is the complement of resultList: rows with a null or negative
                            // product ratio or a negative product commission type.
                            var resultList2 = result.Where(x => !(x.sv_p_commissionratio >= 0) ||x.sv_p_commissiontype<0);
                            foreach (var itemlist in resultList2)
                            {
                                // In this loop only a shareTheResults of 0 stops the split; any
                                // other value divides among the listed employees.
                                if (itemlist.sv_commissionemployes == null||shareTheResults==0)
                                {
                                    othermoney += itemlist.consumptionmoney;
                                }
                                else
                                {
                                    othermoney += itemlist.consumptionmoney / itemlist.sv_commissionemployes.Split(',').Length;
                                }
                            }
                            ConsumptionMoney += othermoney;
                            // The node's ratio is overwritten by each tier in turn and ends as
                            // that of the last tier processed.
                            CommissionChildInfo.sv_commissionratio = childinfo.sv_commissionratio;
                            // A negative tier ratio counts as 0; otherwise, for example, 400 at 6
                            // adds 24.
                            Commissionmoney += (othermoney * (childinfo.sv_commissionratio >= 0 ? childinfo.sv_commissionratio / 100 : 0));
                        }
                        else if (!string.IsNullOrWhiteSpace(commissionname) && !string.IsNullOrWhiteSpace(childinfo.sv_commissionname))
                        {                            
                            // A row belongs to this tier when its subcategory id equals any
                            // trimmed id in the tier's list.
                            var result = Childlist.Where(x => childinfo.sv_commissionname.Split(',').Any(n => n.Trim() == x.productsubcategory_id.ToString())).ToList();
                            var resultList = result.Where(x => x.sv_p_commissionratio >= 0 && x.sv_p_commissiontype >= 0);
                            decimal ValuesmoneyData = 0;
                            double consumptionmoney = 0;
                            double othermoney = 0;
                            foreach (var itemlist in resultList)
                            { 
                                int _emos = 1;
                                if (!string.IsNullOrEmpty(itemlist.sv_commissionemployes)&&shareTheResults==1)
                                {
                                    _emos = itemlist.sv_commissionemployes.Split(',').Length;
                                }
                                if (itemlist.sv_commissionemployes == null)
                                {
                                    consumptionmoney +=  itemlist.consumptionmoney; 
                                }
                                else
                                {                                   
                                    consumptionmoney +=itemlist.consumptionmoney / _emos;                                   
                                } 

                                if (itemlist.sv_p_commissiontype == 1)
                                {
                                    ValuesmoneyData += (itemlist.sv_p_commissionratio.HasValue ? decimal.Parse(itemlist.sv_p_commissionratio.ToString()) : decimal.Zero) * (decimal)itemlist.product_num / _emos;
                                }
                                if (itemlist.sv_p_commissiontype == 0)
                                {
                                    ValuesmoneyData += (itemlist.sv_p_commissionratio.HasValue ? decimal.Parse(itemlist.sv_p_commissionratio.ToString()) : decimal.Zero) * (decimal.Parse(itemlist.consumptionmoney.ToString()) / _emos) / 100;
                                }

                            }
                            ConsumptionMoney += consumptionmoney;
                            Commissionmoney += double.Parse(ValuesmoneyData.ToString());
                            var resultList2 = result.Where(x => !(x.sv_p_commissionratio >= 0) || x.sv_p_commissiontype<0);
                            foreach (var itemlist in resultList2)
                            {
                                if (itemlist.sv_commissionemployes == null||shareTheResults==0)
                                {
                                    othermoney += itemlist.consumptionmoney;
                                }
                                else
                                {
                                    othermoney += itemlist.consumptionmoney / itemlist.sv_commissionemployes.Split(',').Length;
                                }
                            }
                            ConsumptionMoney += othermoney;
                            CommissionChildInfo.sv_commissionratio = childinfo.sv_commissionratio;
                            Commissionmoney += (othermoney * (childinfo.sv_commissionratio >= 0 ? childinfo.sv_commissionratio / 100 : 0));
                        }
                    }
                    // Commission and base are rounded to 2 places only after every tier has been
                    // added.
                    CommissionChildInfo.CommissionMoney = Math.Round(Commissionmoney,2);
                    CommissionChildInfo.ConsumptionMoney = Math.Round(ConsumptionMoney,2);
                    CommissionChildList.Add(CommissionChildInfo);
                }
                else
                {
                    // Type 2 ignores per-product settings and applies the tier percentage to every
                    // row in the tier.
                    double Commissionmoney = 0, ConsumptionMoney = 0;
                    foreach (var childinfo in seniorcommissionratio)
                    {
                        if (string.IsNullOrWhiteSpace(childinfo.sv_commissionname))
                        {
                            CommissionChildInfo.CommissionName = item.sv_configname;
                            double consumptionmoney = 0;                           
                            // Same catch-all rule as type 1: rows whose subcategory is named by no
                            // tier.
                            var result = Childlist.Where(x => !commissionname.Split(',').Any(n => n.Trim() == x.productsubcategory_id.ToString()));
                            foreach (var itemlist in result)
                            {
                                if (itemlist.sv_commissionemployes == null||shareTheResults==0)
                                {
                                    consumptionmoney += itemlist.consumptionmoney;
                                }
                                else
                                {
                                    consumptionmoney += itemlist.consumptionmoney / itemlist.sv_commissionemployes.Split(',').Length;
                                }
                            }
                            ConsumptionMoney += consumptionmoney;
                            // Here a ratio of exactly 0 or below gives no commission; 500 at 4
                            // adds 20.
                            Commissionmoney += (consumptionmoney * (childinfo.sv_commissionratio > 0 ? childinfo.sv_commissionratio / 100 : 0));

                        }
                        else if (!string.IsNullOrWhiteSpace(commissionname) && !string.IsNullOrWhiteSpace(childinfo.sv_commissionname))
                        {
                            CommissionChildInfo.CommissionName = item.sv_configname;
                            double consumptionmoney = 0;                            
                            // Named tiers match by any trimmed id in their list, as in type 1.
                            var result = Childlist.Where(x => childinfo.sv_commissionname.Split(',').Any(n => n.Trim() == x.productsubcategory_id.ToString()));
                            foreach (var itemlist in result)
                            {
                                if (itemlist.sv_commissionemployes == null||shareTheResults==0)
                                {
                                    consumptionmoney += itemlist.consumptionmoney;
                                }
                                else
                                {
                                    consumptionmoney += itemlist.consumptionmoney / itemlist.sv_commissionemployes.Split(',').Length;
                                }
                            }
                            ConsumptionMoney += consumptionmoney;
                            Commissionmoney += (consumptionmoney * (childinfo.sv_commissionratio > 0 ? childinfo.sv_commissionratio / 100 : 0));
                        }
                    }
                    // Totals are rounded once after all tiers of this config.
                    CommissionChildInfo.ConsumptionMoney = Math.Round(ConsumptionMoney,2);
                    CommissionChildInfo.CommissionMoney = Math.Round(Commissionmoney,2);
                    CommissionChildList.Add(CommissionChildInfo);
                }
            }
            else
            {
                // A config without tiers adds an empty node only while the list is still empty:
                // configs without rules then with rules give an empty node followed by a real one,
                // but with rules then without rules give only the real node.
                if (CommissionChildList != null && !(CommissionChildList.Count > 0))
                {
                    CommissionChildList.Add(CommissionChildInfo);
                }
            }            
        }
        return CommissionChildList;
    }
    /// <summary>
    /// 计算提成金额
    /// </summary>
    /// <param name="commission"></param>
    /// <param name="jsoncommission"></param>
    /// <param name="Childlist"></param>
    /// <returns></returns>
    private double CalculateCommission(sv_CommissionConfigModel commission, dynamic jsoncommission, List<sv_EmploysCommissionDetailModel> Childlist, out double summoney,out double ratio, int sv_mrr_type = -1, bool bystore = false)
    {
        double commissionamount = 0;
        summoney = 0;
        ratio = 0;
        // The JSON holds the brackets, each with a minimum, maximum and percentage.
        List<sv_CommissionModel> commissionratioinfo = JsonConvert.DeserializeObject<List<sv_CommissionModel>>(jsoncommission.ToString());
        List<sv_EmploysCommissionDetailModel> commissionlist = new List<sv_EmploysCommissionDetailModel>();
        // An sv_mrr_type of -1 means no filter on recharge type; any other value keeps only rows
        // of that type.
        if (sv_mrr_type == -1)
        {
            commissionlist = Childlist.Where(x => x.sv_recordtable == commission.sv_configcode).ToList();
        }
        else
        {
            commissionlist = Childlist.Where(x => x.sv_recordtable == commission.sv_configcode && x.sv_mrr_type == sv_mrr_type).ToList();
        }
        double consumptionmoney = 0;
        for (int i = 0; i < commissionlist.Count(); i++)
        {
            // This overload has no sharing flag: a row with an employee list is always divided
            // among them unless bystore is set.
            if (commissionlist[i].sv_commissionemployes == null||bystore)
            {
                consumptionmoney += commissionlist[i].consumptionmoney;
            }
            else
            {
                consumptionmoney += commissionlist[i].consumptionmoney / (commissionlist[i].sv_commissionemployes.Split(',').Length);
            }
        }
        // The bracket is chosen from the unrounded total, while summoney reports the rounded
        // figure.
        summoney = Math.Round(consumptionmoney,2);
        // A tier with sv_maxmoney 0 has no upper bound, so it acts as an open top bracket from
        // its minimum. Example: tiers 0–1000 at 3% and 1000–0 at 5%; a total of 1500 gets 5%,
        // which is 75.
        var commissionratio = commissionratioinfo.FirstOrDefault(c => c.sv_minmoney <= consumptionmoney && (c.sv_maxmoney  >= consumptionmoney || c.sv_maxmoney == 0));
        // When no bracket covers the total, ratio stays 0 and the method returns 0.
        if(commissionratio!=null)
        {
            ratio = commissionratio.sv_commissionratio;
            // A ratio of 0 or below gives nothing; otherwise the whole total is paid at the one
            // chosen percentage, not piecewise.
            commissionamount += (consumptionmoney * (ratio > 0 ? ratio / 100 : 0));
        }
        return Math.Round(commissionamount,2);
    }

    /// <summary>
    /// 项目提成计算
    /// </summary>
    /// <param name="commission"></param>
    /// <param name="jsoncommission"></param>
    /// <param name="Childlist"></param>
    /// <returns></returns>
    private sv_EmploysCommissionDetailModel CalculateCommission(sv_EmploysCommissionDetailModel CommissionDetailinfo, sv_CommissionConfigModel Opencardinfo, List<sv_EmploysCommissionDetailModel> Childlist, int shareTheResults)
    {
        sv_EmploysCommissionDetailModel commissionmodel = new sv_EmploysCommissionDetailModel();
        // A null row returns a fresh model without further work; the Childlist argument is never
        // read.
        if (CommissionDetailinfo != null)
        {
            // A null ratio compares false here, so such rows take the config path below.
            if((CommissionDetailinfo.sv_p_commissionratio >= 0 && CommissionDetailinfo.sv_p_commissiontype >= 0))
            {
                
                commissionmodel.consumptionmoney = CommissionDetailinfo.consumptionmoney;
                int _emos = 1;
                if (!string.IsNullOrEmpty(CommissionDetailinfo.sv_commissionemployes)&&shareTheResults==1)
                {
                    _emos = CommissionDetailinfo.sv_commissionemployes.Split(',').Length;
                }
                // commissionresultsomney holds the employee's share of the sale, or the whole
                // amount when not sharing.
                commissionmodel.commissionresultsomney = commissionmodel.consumptionmoney / _emos;
                if (CommissionDetailinfo.sv_p_commissiontype == 1)
                {
                    // Type 1 pays a fixed amount per unit: 2 units at 4 shared by 2 employees
                    // gives 2 * 4 / 2 = 4.
                    commissionmodel.commissionmoney = CommissionDetailinfo.product_num * double.Parse((CommissionDetailinfo.sv_p_commissionratio.HasValue ? decimal.Parse(CommissionDetailinfo.sv_p_commissionratio.ToString()) : decimal.Zero).ToString())/_emos;
                }
                else
                {
                    // Any other non-negative type is a percentage of the share: 150 at 10 gives
                    // 15.
                    commissionmodel.commissionmoney = commissionmodel.commissionresultsomney * (double.Parse((CommissionDetailinfo.sv_p_commissionratio.HasValue ? decimal.Parse(CommissionDetailinfo.sv_p_commissionratio.ToString()) : decimal.Zero).ToString())/100);

                }                                  
            }
            else
            {
                // Without a config, the row gets no commission and commissiontype stays unset.
                if (Opencardinfo != null)
                {
                    commissionmodel.commissiontype = Opencardinfo.sv_configname;
                    if (!string.IsNullOrWhiteSpace(Opencardinfo.commission?.ToString()))
                    {
                        List<sv_CommissionModel> commissionlist = JsonConvert.DeserializeObject<List<sv_CommissionModel>>(Opencardinfo.commission.ToString());
                        if (commissionlist != null && commissionlist.Count() > 0)
                        {
                            // This throws if any tier has a null sv_commissionname. Each id in
                            // it is compared, so subcategory 1 does not pick a tier listing 12.
                            var commissionChildinfo = commissionlist.FirstOrDefault(x => x.sv_commissionname.Split(',').Any(n => n.Trim() == CommissionDetailinfo.productsubcategory_id.ToString()));
                            if (commissionChildinfo == null)
                            {
                                // The fallback tier is the first one whose name is exactly empty;
                                // if none exists, the row earns nothing.
                                commissionChildinfo = commissionlist.FirstOrDefault(x => x.sv_commissionname == string.Empty);
                            }
                            if (commissionChildinfo != null)
                            {
                                // The share is split whenever employees are listed and
                                // shareTheResults is not 0, so values other than 0 and 1 also
                                // divide.
                                if (string.IsNullOrEmpty(CommissionDetailinfo.sv_commissionemployes)||shareTheResults==0)
                                {
                                    commissionmodel.consumptionmoney = CommissionDetailinfo.consumptionmoney;
                                    commissionmodel.commissionresultsomney = commissionmodel.consumptionmoney;
                                    commissionmodel.commissionmoney = commissionmodel.commissionresultsomney * (commissionChildinfo.sv_commissionratio / 100);
                                }
                                else
                                {
                                    commissionmodel.consumptionmoney = CommissionDetailinfo.consumptionmoney;
                                    commissionmodel.commissionresultsomney = commissionmodel.consumptionmoney / CommissionDetailinfo.sv_commissionemployes.Split(',').Length;
                                    // A sale of 300 among 3 employees at 5 gives a share of 100
                                    // and a commission of 5; rounding is left to the caller.
                                    commissionmodel.commissionmoney = commissionmodel.commissionresultsomney * (commissionChildinfo.sv_commissionratio / 100);

                                }                                
                            }
                        }
                    }
                }
            }
        }
        return commissionmodel;
    }

    /// <summary>
    /// 手动添加调整业绩
    /// </summary>
    /// <param name="commissionemployes"></param>
    /// <param name="sv_consumptionmoney"></param>
    /// <param name="sv_user_id"></param>
    /// <param name="Adjusttype"></param>
    /// <param name="sv_remark"></param>
    /// <param name="consumeuserid"></param>
    /// <param name="sv_operator"></param>
    /// <returns></returns>
    public bool AddManuallyAdjustMoney(
        string commissionemployes,
        double sv_consumptionmoney,
        string sv_user_id,
        int Adjusttype,
        string sv_remark,
        string consumeuserid,
        string sv_operator)
    {
        // The DAL's result is returned unchanged; nothing is validated or computed here.
        return ecdbll.AddManuallyAdjustMoney(commissionemployes, sv_consumptionmoney, sv_user_id, Adjusttype, sv_remark, consumeuserid, sv_operator);
    }

    }
}
