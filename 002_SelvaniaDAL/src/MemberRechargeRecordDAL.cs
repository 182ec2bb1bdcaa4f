using DAL;
using Selvania.Common;
using Selvania.IDAL;
using Selvania.Model;
using Selvania.Model.Map;
using Newtonsoft.Json;
using SQLiteHelp;
using System.Collections.Generic;
using System.Data.SQLite;

namespace Selvania.DAL
{
	/// <summary>
	/// 会员充值记录接口
	/// </summary>
	public partial class MemberRechargeRecordDAL : IMemberRechargeRecordDAL
	{
		public List<intellitop_up> GetSavingsListview(string member_id, int page = 1, string user_id = "")
		{
            // Starts empty so a failed call or null values yields an empty list instead of null.
            List<intellitop_up> listmodel = new List<intellitop_up>();
            // Arguments are joined into the query unescaped; an empty user_id still sends the
            // parameter with no value.
            CheckResult res = HttpUtils.Get("/intelligent/GetSavingsList?page=" + page + "&member_id=" + member_id + "&key=" + Global.Setting.Token + "&user_id=" + user_id);
            if (res.succeed && res.values != null)
            {
                //解析正确结果
                listmodel =JsonConvert.DeserializeObject<List<intellitop_up>>(res.values.ToString());
            }
			return listmodel;
		}

		/// <summary>
		/// 会员卡余额支付
		/// </summary>
		/// <param name="model"></param>
		/// <returns></returns>
		public bool User_Siblings(sv_memberrechargerecord model)
		{
			bool isbool = false;
			string url = "/rechargeable";
            // Wallet payments go to the app endpoint only when that wallet is enabled in the user
            // config; otherwise they fall through to the plain endpoint.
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
            CheckResult res = HttpUtils.Post(url + "?key=" + Global.Setting.Token, JsonConvert.SerializeObject(model), "");
            // Only a failure with no values returns early; a failure carrying values still reaches
            // the line below, which returns false too.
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
            CheckResult res = HttpUtils.Post("/api/intelligent/SavingsExportExecl", JsonConvert.SerializeObject(list), Global.ImagesUrl);
            // Whatever the server returns as values is passed straight to the caller, with no
            // check that the post succeeded.
            return res.values?.ToString();
		}
    }
}
