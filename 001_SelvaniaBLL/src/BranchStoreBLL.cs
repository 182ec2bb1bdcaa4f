/*
 * Gives callers branch store operations over the data layer. Nearly every method passes its
 * arguments straight to a BranchStoreDAL held in a field and returns that result unchanged.
 * AddBranchStore is where choices are made: a blank user_id means a new branch, which gets a fresh
 * eight-digit id from GetUserId. GetUserId in turn loops on IsUserIdExist against the user data
 * layer. Any other user_id means an update, and both paths report through a CheckResult whose
 * values carries a failure message.
 */
using System;
using System.Collections.Generic;
using Selvania.IBLL;
using Selvania.DAL;
using Selvania.IDAL;
using Selvania.Model;

namespace Selvania.BLL
{
    public class BranchStoreBLL :IBranchStoreBLL
    {
        /// <summary>
        /// Each BranchStoreBLL builds its own data layer objects when it is constructed, so nothing
        /// here is injected. Every branch query below goes through this field.
        /// </summary>
        private IBranchStoreDAL dal = new BranchStoreDAL();
        /// <summary>
        /// Consulted only by IsUserIdExist, so generated branch ids are checked against user
        /// records rather than branch records.
        /// </summary>
        private IUserInfoDAL userdal = new UserInfoDAL();
        private BranchStoreDAL bsdal = new BranchStoreDAL(); 
        /// <summary>
        /// 获取分店的数量
        /// </summary>
        /// <returns></returns>
        public int GetBranchStoreCount(string userid)
        {
            return dal.BranchStoreCount(userid);
        }
        /// <summary>
        /// 取出该门店和机构的关系
        /// </summary>
        /// <param name="IntoStore"></param>
        /// <param name="OutStore"></param>
        /// <returns></returns>
        public BranchStoreModel GetStoreRelation(string IntoStore, string OutStore) {
            return dal.GetStoreRelation(IntoStore, OutStore);
        }
        /// <summary>
        /// 取出分店数量
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="page"></param>
        /// <param name="pageIndex"></param>
        /// <returns></returns>
        public List<BranchStoreModel> GetBranchStorelist(string userid, int page = 0, int pageIndex = 0, string conditions = "")
        {
            // Paging values and the condition text go to the data layer unchanged, including the
            // defaults of zero and an empty string; the data layer decides what zero means.
            return dal.GetBranchStorelist(userid, page, pageIndex, conditions);
        }
        /// <summary>
        /// 获取联盟下的所有门店
        /// </summary>
        /// <param name="userid"></param>
        /// <returns></returns>
        public List<sv_usershop> Getusershop(string userid)
        {
            return dal.Getusershop(userid);
        }

        /// <summary>
        /// 门店列表
        /// </summary>
        /// <param name="userid"></param>
        /// <returns></returns>
        public List<sv_usershop> GetAllUsershops(string userid)
        {
            return dal.GetAllUsershops(userid);
        }
        /// <summary>
        /// 设置分店的详情
        /// </summary>
        /// <param name="sv_headquarters_id"></param>
        /// <param name="sv_subbranch_id"></param>
        /// <returns></returns>
        public BranchStoreModel GetBranchStore(string sv_headquarters_id, string sv_subbranch_id)
        {
            return dal.GetBranchStore(sv_headquarters_id, sv_subbranch_id);
        }
        /// <summary>
        /// 设置分店的添加和修改
        /// </summary>
        /// <param name="branchstore"></param>
        /// <returns></returns>
        public CheckResult AddBranchStore(BranchStoreModel branchstore)
        {
            CheckResult result = new CheckResult();
            // IsNullOrWhiteSpace makes null, empty and whitespace-only ids all count as a new
            // branch. Any other value takes the update path, even one that matches no stored
            // branch.
            if (string.IsNullOrWhiteSpace(branchstore.user_id))//为空则是添加
            {
                // The generated id is used for both user_id and sv_subbranch_id, so a new branch
                // carries the same value under both names. Its registration time is the server's
                // local clock at this moment.
                branchstore.user_id = GetUserId();
                branchstore.sv_subbranch_id = branchstore.user_id;
                branchstore.sv_ul_regdate = System.DateTime.Now;
                // On success values keeps whatever CheckResult starts with; only a failed add
                // writes the message.
                result.succeed = dal.AddBranchStore(branchstore);
                if (!result.succeed)
                {
                    result.values = "添加分店操作失败！";
                }
            }
            else
            {
                // The update sends the model as received, so the ids and registration date already
                // on it are kept rather than regenerated.
                result.succeed = dal.UpdateBranchStore(branchstore);//修改
                if (!result.succeed)
                {
                    result.values = "修改分店操作失败！";
                }
            }
            return result;
        }
        /// <summary>
        /// Random.Next has an exclusive upper bound, so ids run from 10000000 to 99999998 and
        /// always have eight digits. If a draw such as 12345678 already exists, a new number is
        /// drawn and checked again, and the first unused one is returned. There is no retry limit,
        /// so each collision costs another lookup.
        /// </summary>
        public string GetUserId()
        {
            Random rd = new Random();
            string id = rd.Next(10000000, 99999999).ToString();
            while (IsUserIdExist(id))
            {
                id = rd.Next(10000000, 99999999).ToString();
            }
            return id;
        }
        /// <summary>
        /// UserId是否已存在
        /// </summary>
        /// <returns></returns>
        public bool IsUserIdExist(string user_id)
        {
            bool exist = userdal.IsUserIdExist(user_id);
            return exist;
        }
        /// <summary>
        /// 删除分店
        /// </summary>
        /// <param name="sv_subbranch_id"></param>
        /// <returns></returns>
        public bool DeleteBranchStore(string sv_subbranch_id)
        {
            // Removal is keyed only by the subbranch id, and Isuserindustryrelation is not called
            // here. A caller wanting that check must make it first.
            return dal.DeleteBranchStore(sv_subbranch_id);
        }
        /// <summary>
        /// 是否有权限删分店
        /// </summary>
        /// <param name="sv_subbranch_id"></param>
        /// <returns></returns>
        public bool Isuserindustryrelation(string sv_subbranch_id) {
            return dal.Isuserindustryrelation(sv_subbranch_id);
        }
        /// <summary>
        /// 获取该用户的分店数量BY
        /// </summary>
        /// <param name="userid"></param>
        /// <returns></returns>
        public int GetBranchNumberByUserid(string userid)
        {
            return dal.GetBranchNumberByUserid(userid);
        }
        /// <summary>
        /// 获取门店对应的联盟
        /// </summary>
        /// <param name="user_id"></param>
        /// <returns></returns>
        public string GetHeadquartersIdByuser_id(string user_id)
        {
            return dal.GetHeadquartersIdByuser_id(user_id);
        }
        /// <summary>
        /// 获取没有授权门店数量
        /// </summary>
        /// <param name="user_id"></param>
        /// <returns></returns>
        public int GetbranchrelationByUserid(string user_id)
        {
            return dal.GetbranchrelationByUserid(user_id);
        }
        /// <summary>
        /// 获取公司数量 复购率
        /// </summary>
        /// <param name="user_id"></param>
        /// <returns></returns>
        public List<BranchStoreYearsNumberModel> GetBranchStoreYearsNumber(string user_id,int id)
        {
            return dal.GetBranchStoreYearsNumber(user_id, id);
        }
        /// <summary>
        /// 开启微商城售卖功能
        /// </summary>
        /// <param name="isOpenMicroMall"></param>
        /// <param name="user_id"></param>
        /// <returns></returns>
        public bool OpenMicroMall(bool isOpenMicroMall, string user_id)
        {
            // The same call serves both enabling and disabling, depending on isOpenMicroMall.
            return dal.OpenMicroMall(isOpenMicroMall, user_id);
        }

    }
}
