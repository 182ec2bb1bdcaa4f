/*
 * Supplies incremental synchronization data to client devices. Each Syn method takes the time of
 * the caller's last synchronization, hands it to a SynchronizationDAL created along with the BLL,
 * and returns that DAL's list as it came back. Which rows count as changed since that time is
 * decided in the data layer, because the timestamp is not adjusted here.
 * SynCashierTasteChargingInfoModel is the one method without a timestamp, and it returns a single
 * combined model instead of a list. Results are not filtered, so an empty list or a null from the
 * DAL reaches the caller unchanged.
 */
using System;
using System.Collections.Generic;
using Selvania.IBLL;
using Selvania.IDAL;
using Selvania.Model;
using Selvania.DAL;
using DAL.Member;
using Selvania.IDAL.Member;
using Selvania.IDAL.Restaurant;
using DAL.Restaurant;
using Selvania.IDAL.Product;

namespace BLL
{
    /// <summary>
    /// SynchronizationBLL  同步bll
    /// </summary>
    public class SynchronizationBLL : ISynchronizationBLL
    {
        /// <summary>
        /// dal
        /// </summary>
        private ISynchronizationDAL dal = new DAL.SynchronizationDAL();

        /// <summary>
        /// 商品接口
        /// </summary>
        private IProductDAL productDAL = new ProductDAL();

        /// <summary>
        /// 会员DAL接口
        /// </summary>
        private IMemberDAL iMemberDAL = new MemberDAL();
        
        /// <summary>
        /// 餐饮dal
        /// </summary>
        private Selvania.IDAL.Restaurant.ICateringDAL iCateringDAL = new CateringDAL();

        /// <summary>
        /// 家用后台基础设置
        /// </summary>
        private IUserConfigDAL iUserConfigDAL = new UserConfigDAL();

        /// <summary>
        /// 同步餐饮区域
        /// </summary>
        /// <param name="lastSynchronization"></param>
        /// <returns></returns>
        public List<CateringRegionModel> SynCateringRegion(DateTime lastSynchronization)
        {
            // No time zone conversion happens here. The DateTime's Kind and value are whatever the
            // caller supplied.
            List<CateringRegionModel> dt = dal.GetCateringRegion(lastSynchronization);
            // The same list reference the DAL produced is returned, and it is not copied or
            // checked for null.
            return dt;
        }

        /// <summary>
        /// 同步餐饮餐桌
        /// </summary>
        /// <param name="lastSynchronization"></param>
        /// <returns></returns>
        public List<CateringTableModel> SynCateringTable(DateTime lastSynchronization)
        {
            List<CateringTableModel> dt = dal.GetCateringTable(lastSynchronization);
            return dt;
        }

        /// <summary>
        /// 同步会员
        /// </summary>
        /// <param name="lastSynchronization"></param>
        /// <returns></returns>
        public List<MemberRegisterModel> SynMemberregister(DateTime lastSynchronization)
        {
             // Member rows are fetched by the same timestamp rule as the regions and tables above.
             // Levels, groups and wallets have their own methods, so a client syncing members
             // usually needs several calls.
             List<MemberRegisterModel> dt = dal.GetMemberregister(lastSynchronization);
            return dt;
        }

        /// <summary>
        /// 同步会员钱包
        /// </summary>
        /// <param name="lastSynchronization"></param>
        /// <returns></returns>
        public List<sv_memberwallet> SynMemberwallet(DateTime lastSynchronization)
        {
            // Wallet rows come from a separate DAL query from member rows, so the two lists can
            // reflect slightly different moments if data changes between the calls.
            List<sv_memberwallet> dt = dal.GetMemberwallet(lastSynchronization);
            return dt;
        }

        /// <summary>
        /// 同步商品分类
        /// </summary>
        /// <param name="lastSynchronization"></param>
        /// <returns></returns>
        public List<sv_productcategory> SynProductcategory(DateTime lastSynchronization)
        {
            List<sv_productcategory> dt = dal.GetProductcategory(lastSynchronization);
            return dt;
        }


        /// <summary>
        /// 同步商品种类
        /// </summary>
        /// <param name="lastSynchronization"></param>
        /// <returns></returns>
        public List<sv_productsubcategory> SynProductSubcategory(DateTime lastSynchronization)
        {
            // Subcategories are fetched separately from the categories above. A client that
            // rebuilds a category tree should apply both results from the same lastSynchronization
            // value.
            List<sv_productsubcategory> dt = dal.GetProductSubcategory(lastSynchronization);
            return dt;
        }

        /// <summary>
        /// 同步会员等级
        /// </summary>
        /// <param name="lastSynchronization"></param>
        /// <returns></returns>
        public List<sv_memberlevel> SynMemberLevel(DateTime lastSynchronization)
        {
            List<sv_memberlevel> dt = dal.GetMemberLevel(lastSynchronization);
            return dt;
        }

        /// <summary>
        /// 同步会员分组 
        /// </summary>
        /// <param name="lastSynchronization"></param>
        /// <returns></returns>
        public List<sv_membergroup> SynMemberGroup(DateTime lastSynchronization)
        {
            List<sv_membergroup> dt = dal.GetMemberGroup(lastSynchronization);
            return dt;
        }

        /// <summary>
        /// 手机收银客户端下载到口味，备注，计费，办理等信息
        /// </summary>
        /// <returns></returns>
        public CashierTasteChargingInfoModel SynCashierTasteChargingInfoModel()
        {
            // No timestamp is passed, so nothing in this method narrows the result to recent
            // changes.
            CashierTasteChargingInfoModel model = dal.GetCashierTasteChargingInfoModel();

            return model;
        }

        /// <summary>
        /// 同步后台家用基础设置（有库存提醒，有配送费，开启外卖等 ）
        /// </summary>
        /// <param name="lastSynchronization"></param>
        /// <returns></returns>
        public List<sv_userconfig> SynUserConfig(DateTime lastSynchronization)
        {
            // Store-level settings are returned as a list of rows, not a single object, even
            // though they describe one account's options.
            List<sv_userconfig> dt = dal.GetUserConfig(lastSynchronization);
            return dt;
        }

        /// <summary>
        /// Module configuration headers. The detail and info rows come from the next two methods,
        /// and each takes its own timestamp, so a client should pass the same value to all three to
        /// get a consistent set.
        /// </summary>
        public List<UserModuleConfigModel> SynUserModuleConfig(DateTime lastSynchronization)
        {
            List<UserModuleConfigModel> dt = dal.GetUserModuleConfig(lastSynchronization);
            return dt;
        }

        public List<UserModuleConfigdetailModel> SynUserModuleConfigdetail(DateTime lastSynchronization)
        {
           
            // Detail rows for the module configuration, returned as the DAL produced them.
            List<UserModuleConfigdetailModel> dt = dal.GetUserModuleConfigdetail(lastSynchronization);
            return dt;
        }

        public List<UserModuleConfiginfoModel> SynUserModuleConfiginfo(DateTime lastSynchronization)
        {
           
            // Info rows for the module configuration, passed straight through like the other
            // lists.
            List<UserModuleConfiginfoModel> dt = dal.GetUserModuleConfiginfo(lastSynchronization);
            return dt;
        }

        /// <summary>
        /// 同步服务员
        /// </summary>
        /// <param name="lastSynchronization"></param>
        /// <returns></returns>
        public List<SalesclerkModel> SynSalesclerk(DateTime lastSynchronization)
        {
            // Waiter records are synchronized separately from the employee records below, each by
            // its own DAL query.
            List<SalesclerkModel> dt = dal.GetSalesclerk(lastSynchronization);
            return dt;
        }

        /// <summary>
        /// 同步员工
        /// </summary>
        /// <param name="lastSynchronization"></param>
        /// <returns></returns>
        public List<EmployeeModel> SynEmployee(DateTime lastSynchronization)
        {
            List<EmployeeModel> dt = dal.GetEmployee(lastSynchronization);
            return dt;
        }

        /// <summary>
        /// 同步组合商品
        /// </summary>
        /// <param name="lastSynchronization"></param>
        /// <returns></returns>
        public List<GroupingModel> SynGrouping(DateTime lastSynchronization)
        {
            // Combination products are returned as GroupingModel rows under the same timestamp
            // rule as the other lists.
            List<GroupingModel> dt = dal.GetGrouping(lastSynchronization);
            return dt;
        }
    }
}
