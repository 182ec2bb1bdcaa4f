/*
 * Business layer for moving stock between branch stores: it counts and pages stock rows, saves an
 * allotment and lists transfer records. Counting, listing and saving go straight to the allot DAL.
 * GetTransfersRecordList loads every matching transfer record in one query. It fills in supplying
 * and target shop names from the caller's store list, and blank operator names from the login list
 * of both shops. Only after that does it cut out the requested page in memory.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Selvania.IBLL;
using Selvania.IDAL;
using Selvania.Model;
using Selvania.DAL;

namespace Selvania.BLL
{
    public class StoreStockGoodsAllotBLL : IStoreStockGoodsAllotBLL
    {
        IStoreStockGoodsAllotDAL dal;
        /// <summary>
        /// The branch-store and user-info DALs are used only by GetTransfersRecordList, and only
        /// for looking up names.
        /// </summary>
        readonly IBranchStoreDAL branchstoredal;
        readonly IUserInfoDAL userinfodal;
        public StoreStockGoodsAllotBLL(IStoreStockGoodsAllotDAL idal, IBranchStoreDAL ibranchstoredal, IUserInfoDAL iuserinfodal)
        {
            dal = idal;
            branchstoredal = ibranchstoredal;
            userinfodal = iuserinfodal;
        }
        /// <summary>
        /// 得到商品门店调拨统计
        /// </summary>
        /// <param name="StoreId"></param>
        /// <param name="search"></param>
        /// <returns></returns>
        public int GetStockinfoCount(string StoreId, string search)
        {
            return dal.GetStockinfoCount(StoreId, search);
        }
        /// <summary>
        /// 对应门店商品
        /// </summary>
        /// <param name="strstore"></param>
        /// <param name="search"></param>
        /// <param name="pageIndex"></param>
        /// <param name="productidlist"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        public List<StoreStockAllocAtionRecordModel> GetStockinfolist(string strstore, string search, int pageIndex, string productidlist, int pageSize = 0)
        {
            // When the caller leaves out pageSize it defaults to 0 and goes to the DAL like that.
            return dal.GetStockinfolist(strstore, search, pageIndex, productidlist, pageSize);
        }

        /// <summary>
        /// 保存调拨
        /// </summary>
        /// <param name="listinfo">商品信息</param>
        /// <param name="sv_operator">操作员</param>
        /// <returns></returns>
        public bool SaveStoreStockLotted(List<StoreStockAllocAtionRecordModel> listinfo, string sv_operator, out string barcodemsg)
        {
            return dal.SaveStoreStockLotted(listinfo, sv_operator, out barcodemsg);
        }

        public List<StoreStocktTransfersRecord> GetTransfersRecordList(string user_id, string aupplyshop_id, string targetshop_id, string search, DateTime? startDate, DateTime? endDate, int pageIndex, int pageSize, out int sumnumber)
        {
            //查询调拨记录
            List<StoreStocktTransfersRecord> records = null;
            List<StoreStocktTransfersRecord> transfers_Record = new List<StoreStocktTransfersRecord>();
            // The DAL query takes no page arguments and no user_id, so every record matching the
            // shops, search text and dates is loaded before any paging happens.
            records = dal.GetTransfersRecordList(aupplyshop_id, targetshop_id, search, startDate, endDate);
            //获取用户信息
            var sclerklist = branchstoredal.Getusershop(user_id);
            // sclerklist is the store list for the caller's user_id and supplies the shop names.
            // userlist holds login records for the two shop ids and supplies the operator names.
            var userlist = userinfodal.Getuserloginlist(aupplyshop_id, targetshop_id);
            // sumnumber stays 0 when the DAL returns null or an empty list. Otherwise it is set to
            // the full record count before paging, so the caller can work out the page total.
            sumnumber = 0;
            // For each record, a shop name is overwritten only when that shop's id appears in
            // sclerklist; otherwise the DAL's value stays. The operator name is filled only when
            // it is blank, using the first login entry whose user_id matches either shop id. For
            // example, if the first match belongs to the target shop, its sv_ul_name becomes the
            // operator name. Records that already carry an operator name keep it.
            if (records != null && records.Count > 0)
            {
                //遍历调拨记录
                foreach (var item in records)
                {
                    //遍历目标门店与申请门店
                    var q1 = sclerklist.Where(x => x.user_id == item.av_aupplyshop_id || x.user_id == item.sv_targetshop_id).ToList();
                    //判断目标门店与申请门店是否存在用户列表中
                    if (q1 != null && q1.Count > 0)
                    {
                        //如果条件成立就获取目标门店信息
                        var q = q1.FirstOrDefault(g => g.user_id == item.sv_targetshop_id);
                        //如果目标门店不为空就给目标门店名称赋值
                        if (q != null) item.sv_targetshop_name = q.sv_us_name;
                        //获取申请门店信息
                        var q2 = q1.FirstOrDefault(g => g.user_id == item.av_aupplyshop_id);
                        //如果申请门店不为空就给申请门店名称赋值
                        if (q2 != null) item.av_aupplyshop_name = q2.sv_us_name;
                    }
                    //查询操作人用户信息
                    sv_userinfo usermodel = null;
                    //如果操作人名称是空，就用用户列表与申请门店或者目标门店匹配出来得员工数据
                    if (string.IsNullOrWhiteSpace(item.sv_employee_name)) usermodel = userlist.FirstOrDefault(m => m.user_id == item.av_aupplyshop_id || m.user_id == item.sv_targetshop_id);
                    //如果用户不为空门店员工编号等于调拨得目标门店编号就给操作人 门店名称赋值
                    if (usermodel != null) if (usermodel.user_id == item.sv_targetshop_id) item.sv_employee_name = usermodel.sv_ul_name;
                    //如果用户不为空门店员工编号等于调拨得申请门店编号就给操作人 门店名称赋值
                    if (usermodel != null && usermodel.user_id == item.av_aupplyshop_id) item.sv_employee_name = usermodel.sv_ul_name;
                    //将处理好的调拨记录集合模型添加到集合中转移
                    transfers_Record.Add(item);
                }
                //统计数据总数
                sumnumber = records.Count();
                //判断分页
                if (pageIndex > 0 && records.Count() > 0) records = records.Take(pageSize * pageIndex).Skip(pageSize * (pageIndex - 1)).ToList();
            }
            // The page is taken as Take(pageSize * pageIndex).Skip(pageSize * (pageIndex - 1)).
            // With pageIndex 2 and pageSize 10 this is Take(20).Skip(10), which gives records 11
            // to 20. A pageIndex of 0 or less returns every record, and a null DAL result comes
            // back as null.
            return records;
        }
    }
}
