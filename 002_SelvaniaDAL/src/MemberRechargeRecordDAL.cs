/*
 * Wraps the server's member-card top-up endpoints through HttpUtils and Json.NET: stored-value
 * lists and counts, timed-card top-up lists and counts, cancelling either kind, totals, temporary
 * top-up orders, card expiry changes, an Excel export, and paying by card balance. Most calls go
 * to /api/MemberRechargeRecord with Global.Setting.Token as the key. GetSavingsListview and
 * User_Siblings use other paths, and OutToExcel sends no key. Failed reads fall back to an empty
 * list, 0 or null, depending on the return type.
 */
using DAL;
using Selvania.Common;
using Selvania.IDAL;
using Selvania.Model;
using Selvania.Model.Map;
using Newtonsoft.Json;
using SQLiteHelp;
using System.Collections.Generic;
using System.Data.SQLite;
using System;

namespace Selvania.DAL
{
	/// <summary>
	/// 会员充值记录接口
	/// </summary>
	public partial class MemberRechargeRecordDAL : IMemberRechargeRecordDAL
	{
		public List<intellitop_up> GetSavingsListview(string member_id, int page = 1, string user_id = "")
		{
            List<intellitop_up> listmodel = new List<intellitop_up>();
            // This path has no /api prefix, unlike most calls in this class, and page comes first
            // in the query string.
            CheckResult res = HttpUtils.Get("/intelligent/GetSavingsList?page=" + page + "&member_id=" + member_id + "&key=" + Global.Setting.Token + "&user_id=" + user_id);
            if (res.succeed && res.values != null)
            {
                //解析正确结果
                listmodel =JsonConvert.DeserializeObject<List<intellitop_up>>(res.values.ToString());
            }
			// listmodel begins as an empty list, so a failed request or a null payload returns an
			// empty list, never null.
			return listmodel;
		}

		/// <summary>
		/// 会员卡余额支付
		/// </summary>
		/// <param name="model"></param>
		/// <returns></returns>
		public bool User_Siblings(sv_memberrechargerecord model)
		{
			// Only the payment label and the user's config flags choose the endpoint; every other
			// field of the model is only serialized into the body.
			bool isbool = false;
			string url = "/rechargeable";
            // Both wallet branches switch to /rechargeable/AppRecharge only while the matching
            // userconfig switch is on. With the switch off, the same payment label falls to the
            // else branch and uses plain /rechargeable, as any other payment does.
            if (model.sv_mrr_payment == "微信" && Global.Setting.UserInfo.userconfig.sv_enable_wechatpay)
            {
                url = "/rechargeable/AppRecharge";
            }
            else if (model.sv_mrr_payment == "支付宝" && Global.Setting.UserInfo.userconfig.sv_enable_alipay)
            {
                url = "/rechargeable/AppRecharge";
            }
            else
            {
                url = "/rechargeable";
            }
            // The key is appended to whichever path was chosen, and the model goes as the JSON
            // body; this call passes an empty string as HttpUtils.Post's third argument.
            CheckResult res = HttpUtils.Post(url + "?key=" + Global.Setting.Token, JsonConvert.SerializeObject(model), "");
            // A failed call with no payload returns false here; any other outcome returns
            // res.succeed below.
            if (!res.succeed && res.values == null)
			{
				return false;
			}
			isbool = res.succeed;
			return isbool;
		}

		/// <summary>
		/// 导出到Excel
		/// </summary>
		/// <param name="list"></param>
		/// <returns></returns>
		public string OutToExcel(List<SavingsModel> list)
		{
            // Unlike the other calls, this POST carries no key query value and passes
            // Global.ImagesUrl as the third argument of HttpUtils.Post.
            CheckResult res = HttpUtils.Post("/api/intelligent/SavingsExportExecl", JsonConvert.SerializeObject(list), Global.ImagesUrl);
            // Returns the payload's text without checking succeed, and returns null when values is
            // null.
            return res.values?.ToString();
		}

        public List<sv_memberrechargerecord> GetSavingsList(string where, int page)
        {
            CheckResult result = HttpUtils.Get("/api/MemberRechargeRecord/GetSavingsList?key=" + Global.Setting.Token + "&where=" + where + "&page=" + page);
            // The where text goes into the query string as given, and any filter syntax it uses
            // must match what the server expects; page is the only paging value sent.
            return result.succeed && result.values != null ? JsonConvert.DeserializeObject<List<sv_memberrechargerecord>>(result.values.ToString()) : new List<sv_memberrechargerecord>();
        }

        public List<sv_membercardrecharge> GetChargeList(string where, int page)
        {
            CheckResult result = HttpUtils.Get("/api/MemberRechargeRecord/GetChargeList?key=" + Global.Setting.Token + "&where=" + where + "&page=" + page);
            return result.succeed && result.values != null ? JsonConvert.DeserializeObject<List<sv_membercardrecharge>>(result.values.ToString()) : new List<sv_membercardrecharge>();
        }

        public int GetChargeCount(string where)
        {
            CheckResult result = HttpUtils.Get("/api/MemberRechargeRecord/GetChargeCount?key=" + Global.Setting.Token + "&where=" + where);
            // Counts for the where-based list calls return 0 on failure, the same value as an
            // empty result.
            return result.succeed && result.values != null ? Convert.ToInt32(result.values) : 0;
        }

        public int GetSavingsCount(string where)
        {
            CheckResult result = HttpUtils.Get("/api/MemberRechargeRecord/GetSavingsCount?key=" + Global.Setting.Token + "&where=" + where);
            return result.succeed && result.values != null ? Convert.ToInt32(result.values) : 0;
        }

        public bool User_acharge(sv_membercardrecharge model)
        {
            return HttpUtils.Post("/api/MemberRechargeRecord/User_acharge?key=" + Global.Setting.Token, JsonConvert.SerializeObject(model)).succeed;
        }

        public List<sv_membercardcount> Getacharge(string where)
        {
            CheckResult result = HttpUtils.Get("/api/MemberRechargeRecord/Getacharge?key=" + Global.Setting.Token + "&where=" + where);
            return result.succeed && result.values != null ? JsonConvert.DeserializeObject<List<sv_membercardcount>>(result.values.ToString()) : new List<sv_membercardcount>();
        }

        public Member_statistics GetUserTool(string User_id)
        {
            CheckResult result = HttpUtils.Get("/api/MemberRechargeRecord/GetUserTool?key=" + Global.Setting.Token + "&User_id=" + User_id);
            // Returns null when the call fails, so callers must check before reading the
            // statistics.
            return result.succeed && result.values != null ? JsonConvert.DeserializeObject<Member_statistics>(result.values.ToString()) : null;
        }

        public int GetSavingsCountview(string where)
        {
            CheckResult result = HttpUtils.Get("/api/MemberRechargeRecord/GetSavingsCountview?key=" + Global.Setting.Token + "&where=" + where);
            return result.succeed && result.values != null ? Convert.ToInt32(result.values) : 0;
        }

        public int cancel_top_up(int id)
        {
            CheckResult result = HttpUtils.Get("/api/MemberRechargeRecord/cancel_top_up?key=" + Global.Setting.Token + "&id=" + id);
            // The payload is read with Convert.ToInt32 and 0 comes back on failure; cancel_jici
            // below follows the same rule for the timed-card kind.
            return result.succeed && result.values != null ? Convert.ToInt32(result.values) : 0;
        }

        public int cancel_jici(int id)
        {
            CheckResult result = HttpUtils.Get("/api/MemberRechargeRecord/cancel_jici?key=" + Global.Setting.Token + "&id=" + id);
            return result.succeed && result.values != null ? Convert.ToInt32(result.values) : 0;
        }

        public intellit_ToolTop getSumtop_up(string id)
        {
            CheckResult result = HttpUtils.Get("/api/MemberRechargeRecord/getSumtop_up?key=" + Global.Setting.Token + "&id=" + id);
            // Both overloads call the same endpoint; this one sends only id, and the other adds a
            // date range, user_id and a second key value.
            return result.succeed && result.values != null ? JsonConvert.DeserializeObject<intellit_ToolTop>(result.values.ToString()) : null;
        }

        public intellit_ToolTop getSumtop_up(string id, string beginDate, string endDate, string user_id, string key)
        {
            CheckResult result = HttpUtils.Get("/api/MemberRechargeRecord/getSumtop_up?key=" + Global.Setting.Token + "&id=" + id + "&beginDate=" + beginDate + "&endDate=" + endDate + "&user_id=" + user_id + "&key=" + key);
            return result.succeed && result.values != null ? JsonConvert.DeserializeObject<intellit_ToolTop>(result.values.ToString()) : null;
        }

        public List<inteligemeteringlog> GetchanfreListview(string where, int page)
        {
            CheckResult result = HttpUtils.Get("/api/MemberRechargeRecord/GetchanfreListview?key=" + Global.Setting.Token + "&where=" + where + "&page=" + page);
            return result.succeed && result.values != null ? JsonConvert.DeserializeObject<List<inteligemeteringlog>>(result.values.ToString()) : new List<inteligemeteringlog>();
        }

        public int[] GetchanfreCountview(string where)
        {
            CheckResult result = HttpUtils.Get("/api/MemberRechargeRecord/GetchanfreCountview?key=" + Global.Setting.Token + "&where=" + where);
            // Unlike the other count methods, this one returns null on failure instead of 0 or an
            // empty array, so callers must null-check before indexing.
            return result.succeed && result.values != null ? JsonConvert.DeserializeObject<int[]>(result.values.ToString()) : null;
        }

        public List<sv_membercardcount> GetOverdueMemberCardreCharge(string user_id, DateTime Startdate, DateTime Enddate, int strtype)
        {
            // The DateTime bounds are written into the URL with their default ToString, so the
            // format follows the current culture.
            CheckResult result = HttpUtils.Get("/api/MemberRechargeRecord/GetOverdueMemberCardreCharge?key=" + Global.Setting.Token + "&user_id=" + user_id + "&Startdate=" + Startdate + "&Enddate=" + Enddate + "&strtype=" + strtype);
            return result.succeed && result.values != null ? JsonConvert.DeserializeObject<List<sv_membercardcount>>(result.values.ToString()) : new List<sv_membercardcount>();
        }

        public bool AddMemberRechargeTemp(MemberRechargeTempModel model)
        {
            return HttpUtils.Post("/api/MemberRechargeRecord/AddMemberRechargeTemp?key=" + Global.Setting.Token, JsonConvert.SerializeObject(model)).succeed;
        }

        public MemberRechargeTempModel GetMemberRechargeTempInfoByOrderNumber(string orderNumber)
        {
            CheckResult result = HttpUtils.Get("/api/MemberRechargeRecord/GetMemberRechargeTempInfoByOrderNumber?key=" + Global.Setting.Token + "&orderNumber=" + orderNumber);
            // A temporary order is looked up by its order number and comes back as null when it is
            // not found or the call fails.
            return result.succeed && result.values != null ? JsonConvert.DeserializeObject<MemberRechargeTempModel>(result.values.ToString()) : null;
        }

        public bool UpdateMemberRechargeTempInfo(string orderNumber)
        {
            return HttpUtils.Get("/api/MemberRechargeRecord/UpdateMemberRechargeTempInfo?key=" + Global.Setting.Token + "&orderNumber=" + orderNumber).succeed;
        }

        public Merchants_cfModel GetMerchants_cfByOrderNumber(string orderNumber)
        {
            CheckResult result = HttpUtils.Get("/api/MemberRechargeRecord/GetMerchants_cfByOrderNumber?key=" + Global.Setting.Token + "&orderNumber=" + orderNumber);
            return result.succeed && result.values != null ? JsonConvert.DeserializeObject<Merchants_cfModel>(result.values.ToString()) : null;
        }

        public bool UpdateTimedelayDate(sv_membercardcount model)
        {
            return HttpUtils.Post("/api/MemberRechargeRecord/UpdateTimedelayDate?key=" + Global.Setting.Token, JsonConvert.SerializeObject(model)).succeed;
        }

        public List<sv_membercardrecharge> GetChargeList(string userId, string memberId, int pageIndex, int pageSize)
        {
            // This overload of GetChargeList pages by userId, memberId, pageIndex and pageSize
            // instead of a where string and one page number, but it uses the same endpoint path.
            CheckResult result = HttpUtils.Get("/api/MemberRechargeRecord/GetChargeList?key=" + Global.Setting.Token + "&userId=" + userId + "&memberId=" + memberId + "&pageIndex=" + pageIndex + "&pageSize=" + pageSize);
            return result.succeed && result.values != null ? JsonConvert.DeserializeObject<List<sv_membercardrecharge>>(result.values.ToString()) : new List<sv_membercardrecharge>();
        }
    }
}
