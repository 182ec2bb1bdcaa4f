/*
 * Wraps the BranchStore web API for branch-store data. Each method builds a relative URL that
 * carries Global.Setting.Token as the key parameter, sends it through HttpUtils, and turns the
 * returned CheckResult into a plain value. Reads parse the JSON form of result.values into model
 * types. On failure they fall back to 0, an empty string, an empty list or null, depending on the
 * return type. Writes and yes/no calls report only the succeed flag, and no state is kept between
 * calls.
 */
using Selvania.IDAL;
using Selvania.Model;
using Selvania.Common;
using System;
using System.Collections.Generic;
using DAL;
using Newtonsoft.Json;
namespace Selvania.DAL
{
    public partial class BranchStoreDAL : IBranchStoreDAL
    {
        public int BranchStoreCount(string userid)
        {
            // The count arrives in result.values. Convert.ToInt32 accepts a boxed number or
            // numeric text, so a payload of "7" yields 7, but non-numeric text throws instead of
            // falling back to 0.
            CheckResult result = HttpUtils.Get("/api/BranchStore/BranchStoreCount?key=" + Global.Setting.Token + "&userid=" + userid);
            return result.succeed && result.values != null ? Convert.ToInt32(result.values) : 0;
        }

        public BranchStoreModel GetStoreRelation(string IntoStore, string OutStore)
        {
            CheckResult result = HttpUtils.Get("/api/BranchStore/GetStoreRelation?key=" + Global.Setting.Token + "&IntoStore=" + IntoStore + "&OutStore=" + OutStore);
            // Null, not an empty model, signals a failed call or an empty payload, so callers must
            // check for it before reading fields.
            return result.succeed && result.values != null ? JsonConvert.DeserializeObject<BranchStoreModel>(result.values.ToString()) : null;
        }

        public List<BranchStoreModel> GetBranchStorelist(string userid, int page, int pageIndex, string conditions)
        {
            // Both paging numbers and the conditions text are passed through unchanged; the server
            // applies them.
            CheckResult result = HttpUtils.Get("/api/BranchStore/GetBranchStorelist?key=" + Global.Setting.Token + "&userid=" + userid + "&page=" + page + "&pageIndex=" + pageIndex + "&conditions=" + conditions);
            // On failure this returns an empty list rather than null, so callers can iterate the
            // result without a null check.
            return result.succeed && result.values != null ? JsonConvert.DeserializeObject<List<BranchStoreModel>>(result.values.ToString()) : new List<BranchStoreModel>();
        }

        public List<sv_usershop> Getusershop(string userid)
        {
            CheckResult result = HttpUtils.Get("/api/BranchStore/Getusershop?key=" + Global.Setting.Token + "&userid=" + userid);
            return result.succeed && result.values != null ? JsonConvert.DeserializeObject<List<sv_usershop>>(result.values.ToString()) : new List<sv_usershop>();
        }

        /// <summary>
        /// Same response shape as Getusershop but a different endpoint; both deserialize to
        /// sv_usershop lists.
        /// </summary>
        public List<sv_usershop> GetAllUsershops(string userid)
        {
            CheckResult result = HttpUtils.Get("/api/BranchStore/GetAllUsershops?key=" + Global.Setting.Token + "&userid=" + userid);
            return result.succeed && result.values != null ? JsonConvert.DeserializeObject<List<sv_usershop>>(result.values.ToString()) : new List<sv_usershop>();
        }

        public BranchStoreModel GetBranchStore(string sv_headquarters_id, string sv_subbranch_id)
        {
            CheckResult result = HttpUtils.Get("/api/BranchStore/GetBranchStore?key=" + Global.Setting.Token + "&sv_headquarters_id=" + sv_headquarters_id + "&sv_subbranch_id=" + sv_subbranch_id);
            return result.succeed && result.values != null ? JsonConvert.DeserializeObject<BranchStoreModel>(result.values.ToString()) : null;
        }

        public bool AddBranchStore(BranchStoreModel branchstore)
        {
            // The model is serialized to JSON as the POST body. Only the succeed flag is returned,
            // so any id or message in the server's reply is dropped.
            return HttpUtils.Post("/api/BranchStore/AddBranchStore?key=" + Global.Setting.Token, JsonConvert.SerializeObject(branchstore)).succeed;
        }

        public bool UpdateBranchStore(BranchStoreModel branchstore)
        {
            return HttpUtils.Post("/api/BranchStore/UpdateBranchStore?key=" + Global.Setting.Token, JsonConvert.SerializeObject(branchstore)).succeed;
        }

        public bool DeleteBranchStore(string sv_subbranch_id)
        {
            // Deletion is a GET keyed by the branch id alone; false comes back whenever succeed is
            // false, whatever the cause.
            return HttpUtils.Get("/api/BranchStore/DeleteBranchStore?key=" + Global.Setting.Token + "&sv_subbranch_id=" + sv_subbranch_id).succeed;
        }

        public bool Isuserindustryrelation(string sv_subbranch_id)
        {
            // The yes/no answer is taken from succeed itself, not from the payload, so a failed
            // request also reads as false.
            return HttpUtils.Get("/api/BranchStore/Isuserindustryrelation?key=" + Global.Setting.Token + "&sv_subbranch_id=" + sv_subbranch_id).succeed;
        }

        public int GetBranchNumberByUserid(string userid)
        {
            CheckResult result = HttpUtils.Get("/api/BranchStore/GetBranchNumberByUserid?key=" + Global.Setting.Token + "&userid=" + userid);
            return result.succeed && result.values != null ? Convert.ToInt32(result.values) : 0;
        }

        public string GetHeadquartersIdByuser_id(string user_id)
        {
            CheckResult result = HttpUtils.Get("/api/BranchStore/GetHeadquartersIdByuser_id?key=" + Global.Setting.Token + "&user_id=" + user_id);
            // Returns an empty string, not null, when the lookup fails.
            return result.succeed && result.values != null ? result.values.ToString() : "";
        }

        public int GetbranchrelationByUserid(string user_id)
        {
            CheckResult result = HttpUtils.Get("/api/BranchStore/GetbranchrelationByUserid?key=" + Global.Setting.Token + "&user_id=" + user_id);
            return result.succeed && result.values != null ? Convert.ToInt32(result.values) : 0;
        }

        public List<BranchStoreYearsNumberModel> GetBranchStoreYearsNumber(string user_id, int id)
        {
            CheckResult result = HttpUtils.Get("/api/BranchStore/GetBranchStoreYearsNumber?key=" + Global.Setting.Token + "&user_id=" + user_id + "&id=" + id);
            return result.succeed && result.values != null ? JsonConvert.DeserializeObject<List<BranchStoreYearsNumberModel>>(result.values.ToString()) : new List<BranchStoreYearsNumberModel>();
        }

        public bool OpenMicroMall(bool isOpenMicroMall, string user_id)
        {
            // The flag is appended through bool.ToString, so the server receives the text True or
            // False.
            return HttpUtils.Get("/api/BranchStore/OpenMicroMall?key=" + Global.Setting.Token + "&isOpenMicroMall=" + isOpenMicroMall + "&user_id=" + user_id).succeed;
        }
    }
}
