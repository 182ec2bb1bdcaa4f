/*
 * Declares data access for branch stores under a headquarters. It covers counting, paged and
 * unpaged listing, reading a single headquarters–subbranch relation, adding, updating and deleting
 * a branch, per-year branch figures, and a micro-mall switch. Calls are keyed by user id or by
 * headquarters and subbranch ids.
 */
using System;
using System.Collections.Generic;
using Selvania.Model;

namespace Selvania.IDAL
{
    public interface IBranchStoreDAL
    {
        int BranchStoreCount(string userid);
        BranchStoreModel GetStoreRelation(string IntoStore, string OutStore);
        /// <summary>
        /// Takes two ints, page and pageIndex, plus a free-form conditions string. Callers should
        /// check the implementation to see which int is the page number and which is the page size.
        /// </summary>
        List<BranchStoreModel> GetBranchStorelist(string userid, int page, int pageIndex, string conditions);
        List<sv_usershop> Getusershop(string userid);
        List<sv_usershop> GetAllUsershops(string userid);
        /// <summary>
        /// Looks up a relation by the headquarters id and subbranch id together. GetStoreRelation
        /// takes an into/out pair of store ids instead.
        /// </summary>
        BranchStoreModel GetBranchStore(string sv_headquarters_id, string sv_subbranch_id);
        bool AddBranchStore(BranchStoreModel branchstore);
        bool UpdateBranchStore(BranchStoreModel branchstore);
        bool DeleteBranchStore(string sv_subbranch_id);
        bool Isuserindustryrelation(string sv_subbranch_id);
        int GetBranchNumberByUserid(string userid);
        string GetHeadquartersIdByuser_id(string user_id);
        int GetbranchrelationByUserid(string user_id);
        List<BranchStoreYearsNumberModel> GetBranchStoreYearsNumber(string user_id, int id);
        /// <summary>
        /// The bool is the on/off value applied for user_id.
        /// </summary>
        bool OpenMicroMall(bool isOpenMicroMall, string user_id);
    }
}
