/*
 * Sends gift create/update, lookup, delete, duplicate checks and paging to the server's /api/Gift
 * endpoints through HttpUtils, with Global.Setting.Token as the key query value on every request.
 * Arguments go into the query string as they are, and models are sent as JSON bodies. Each call
 * returns a CheckResult, and its succeed flag and values payload decide what the method returns.
 */
using Selvania.Common;
using Selvania.IDAL;
using Selvania.Model;
using Selvania.Model.Map;
using System.Data.SQLite;
using System;
using System.Collections.Generic;
using DAL;
using Newtonsoft.Json;

namespace Selvania.DAL
{
    /// <summary>
    /// 礼品
    /// </summary>
    public partial class GiftDAL : IGiftDAL
    {
        public bool OperateGiftByModel(GiftModel model)
        {
            // The whole model is serialized with Json.NET as the POST body, and the caller gets
            // back only the server's succeed flag.
            return HttpUtils.Post("/api/Gift/OperateGiftByModel?key=" + Global.Setting.Token, JsonConvert.SerializeObject(model)).succeed;
        }

        public GiftModel GetGiftModelByGiftId(int giftid)
        {
            CheckResult result = HttpUtils.Get("/api/Gift/GetGiftModelByGiftId?key=" + Global.Setting.Token + "&giftid=" + giftid);
            // A failed call or a null payload yields null, so callers must check before use;
            // otherwise values is turned back into JSON text with ToString and parsed as one
            // GiftModel.
            return result.succeed && result.values != null ? JsonConvert.DeserializeObject<GiftModel>(result.values.ToString()) : null;
        }

        public bool DeleteGiftByGiftId(int giftid)
        {
            return HttpUtils.Get("/api/Gift/DeleteGiftByGiftId?key=" + Global.Setting.Token + "&giftid=" + giftid).succeed;
        }

        public bool ExistsByGiftName(string giftName, string userid)
        {
            // The answer is the succeed flag itself, so the meaning of true for a given name and
            // userid is whatever the server reports as success.
            return HttpUtils.Get("/api/Gift/ExistsByGiftName?key=" + Global.Setting.Token + "&giftName=" + giftName + "&userid=" + userid).succeed;
        }

        public List<GiftModel> GetGiftPageList(string userid, string seach, string where, int pageIndex, int pageSize)
        {
            CheckResult result = HttpUtils.Get("/api/Gift/GetGiftPageList?key=" + Global.Setting.Token + "&userid=" + userid + "&seach=" + seach + "&where=" + where + "&pageIndex=" + pageIndex + "&pageSize=" + pageSize);
            // On failure this returns an empty list rather than null, so callers can iterate the
            // result without a null check.
            return result.succeed && result.values != null ? JsonConvert.DeserializeObject<List<GiftModel>>(result.values.ToString()) : new List<GiftModel>();
        }

        public int GetGiftTotalByUserId(string userid, string seach)
        {
            CheckResult result = HttpUtils.Get("/api/Gift/GetGiftTotalByUserId?key=" + Global.Setting.Token + "&userid=" + userid + "&seach=" + seach);
            // The payload is read with Convert.ToInt32, and a failed call gives 0, so on the
            // caller's side it cannot be told apart from a user with no matching gifts.
            return result.succeed && result.values != null ? Convert.ToInt32(result.values) : 0;
        }

        public bool ExistsByGiftNumber(string giftNumber, string userid, int gift_id)
        {
            // Works like ExistsByGiftName, but gift_id also goes into the query string next to the
            // number and user.
            return HttpUtils.Get("/api/Gift/ExistsByGiftNumber?key=" + Global.Setting.Token + "&giftNumber=" + giftNumber + "&userid=" + userid + "&gift_id=" + gift_id).succeed;
        }
    }
}
