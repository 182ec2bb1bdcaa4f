/*
 * Wraps the gift SMS record service in HTTP calls: each method builds a relative URL that carries
 * Global.Setting.Token as key plus its own arguments, sends it through HttpUtils, and maps the
 * returned CheckResult. Writes report only the succeed flag. Reads turn values into text and
 * deserialize it, falling back to null, zero or an empty list when the call fails or values is
 * null.
 */
using Selvania.Model;
using Selvania.IDAL;
using Newtonsoft.Json;
using Selvania.Common.Http;
using System;
using System.Collections.Generic;
using DAL;
using Selvania.Common;

namespace Selvania.DAL
{
    public partial class GiftsmsRecordDAL : IGiftsmsRecordDAL
    {
        public bool OperateGiftsmsRecord(GiftsmsRecordModel model)
        {
            // The model goes in the POST body as JSON; only the token rides in the query string.
            return HttpUtils.Post("/api/GiftsmsRecord/OperateGiftsmsRecord?key=" + Global.Setting.Token, JsonConvert.SerializeObject(model)).succeed;
        }

        public bool DeleteGiftsmsRecord(int recordId, string userId, int modified_by)
        {
            return HttpUtils.Get("/api/GiftsmsRecord/DeleteGiftsmsRecord?key=" + Global.Setting.Token + "&recordId=" + recordId + "&userId=" + userId + "&modified_by=" + modified_by).succeed;
        }

        public GiftsmsRecordModel GetGiftsmsRecordModelById(int recordId, string userId)
        {
            CheckResult result = HttpUtils.Get("/api/GiftsmsRecord/GetGiftsmsRecordModelById?key=" + Global.Setting.Token + "&recordId=" + recordId + "&userId=" + userId);
            return result.succeed && result.values != null ? JsonConvert.DeserializeObject<GiftsmsRecordModel>(result.values.ToString()) : null;
        }

        public int GetGiftsmsRecordTotal(string userId, string seachStr)
        {
            CheckResult result = HttpUtils.Get("/api/GiftsmsRecord/GetGiftsmsRecordTotal?key=" + Global.Setting.Token + "&userId=" + userId + "&seachStr=" + seachStr);
            // Convert.ToInt32 is applied to values directly, so a total of 0 and a failed call
            // look the same to callers.
            return result.succeed && result.values != null ? Convert.ToInt32(result.values) : 0;
        }

        public List<GiftsmsRecordModel> GetGiftsmsRecordPageListByUserId(string userId, int pageIndex, int pageSize, string seachStr)
        {
            CheckResult result = HttpUtils.Get("/api/GiftsmsRecord/GetGiftsmsRecordPageListByUserId?key=" + Global.Setting.Token + "&userId=" + userId + "&pageIndex=" + pageIndex + "&pageSize=" + pageSize + "&seachStr=" + seachStr);
            return result.succeed && result.values != null ? JsonConvert.DeserializeObject<List<GiftsmsRecordModel>>(result.values.ToString()) : new List<GiftsmsRecordModel>();
        }
    }
}
