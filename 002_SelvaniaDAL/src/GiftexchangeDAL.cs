/*
 * Records gift exchanges and reads them back page by page through the server's /api/Giftexchange
 * endpoints, sending Global.Setting.Token as the key on each request. Writes POST the JSON of the
 * list, with the user and operator in the query string. Reads take the same filter set: member,
 * search text, operator, day span, date range and type. The list call and the count call return,
 * respectively, an empty list and 0 on failure.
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
	/// 兑换
	/// </summary>
	public partial class GiftexchangeDAL : IGiftexchangeDAL
	{
        public bool AddGiftexchangeByListModel(List<GiftexchangeModel> list, string userid, string sv_operator)
        {
            // The whole list goes in one POST body, so the server receives all exchange rows in a
            // single request and only one succeed flag comes back for the batch.
            return HttpUtils.Post("/api/Giftexchange/AddGiftexchangeByListModel?key=" + Global.Setting.Token + "&userid=" + userid + "&sv_operator=" + sv_operator, JsonConvert.SerializeObject(list)).succeed;
        }

        public List<MemberGiftexchangeModel> GetGiftexchangePageList(string user_id, string member_id, string seach, int pageIndex, int pageSize, int dateday, string sv_operator, string Startdate, string Enddate, int type)
        {
            CheckResult result = HttpUtils.Get("/api/Giftexchange/GetGiftexchangePageList?key=" + Global.Setting.Token + "&user_id=" + user_id + "&member_id=" + member_id + "&seach=" + seach + "&pageIndex=" + pageIndex + "&pageSize=" + pageSize + "&dateday=" + dateday + "&sv_operator=" + sv_operator + "&Startdate=" + Startdate + "&Enddate=" + Enddate + "&type=" + type);
            // A failed call or a missing payload gives an empty list; otherwise values is parsed
            // as MemberGiftexchangeModel rows.
            return result.succeed && result.values != null ? JsonConvert.DeserializeObject<List<MemberGiftexchangeModel>>(result.values.ToString()) : new List<MemberGiftexchangeModel>();
        }

        public int GetGiftexchangeTotal(string user_id, string member_id, string seach, string sv_operator, int dateday, string Startdate, string Enddate, int type)
        {
            CheckResult result = HttpUtils.Get("/api/Giftexchange/GetGiftexchangeTotal?key=" + Global.Setting.Token + "&user_id=" + user_id + "&member_id=" + member_id + "&seach=" + seach + "&sv_operator=" + sv_operator + "&dateday=" + dateday + "&Startdate=" + Startdate + "&Enddate=" + Enddate + "&type=" + type);
            // Takes the same filters as GetGiftexchangePageList, minus paging, but in a different
            // parameter order (sv_operator before dateday); positional callers must follow this
            // order, not the list method's.
            return result.succeed && result.values != null ? Convert.ToInt32(result.values) : 0;
        }
    }
}
