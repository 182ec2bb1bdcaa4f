/*
 * Wraps a remote HTTP API for products, categories, orders and user settings. Each method
 * serializes its argument with Newtonsoft.Json or builds a query string, sends it through
 * HttpUtils with Global.Setting.Token as the key parameter, and either returns the CheckResult or
 * turns its values into model objects. The token and user settings are read from Global.Setting at
 * the moment of each request.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.Common;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Data.Sql;
using Selvania.Common;
using Selvania.Model;
using Selvania.IDAL.Product;
using Model = Selvania.Model;
using Newtonsoft.Json;
using DAL;
using System.Windows;

namespace Selvania.DAL{
	/// <summary>
	/// 数据访问类:商品
	/// </summary>
	public class ProductDAL : IProductDAL
	{
		/// <summary>
		/// The whole product is posted as JSON, and the result HttpUtils returns replaces the
		/// default built first.
		/// </summary>
		public Model.CheckResult AddProductNew(sv_product p,string operation="")
		{			
			Model.CheckResult result = new Model.CheckResult();
			result.succeed = false;
			result = HttpUtils.Post("/product?key=" + Global.Setting.Token, JsonConvert.SerializeObject(p), "");
			return result;
		}

		public Model.CheckResult OperateProductCategory(sv_productcategory pc)
		{
			Model.CheckResult result = new Model.CheckResult();
			result.succeed = false;
			result = HttpUtils.Post("/product/SaveCategory?key=" + Global.Setting.Token, JsonConvert.SerializeObject(pc), "");
			return result;
		}

		public Model.CheckResult Post_settle(Model.order_list list)
		{
			Model.CheckResult result=null;
           	string url=null;
			// && binds tighter than ||, so each wallet name is paired with its own enable flag.
			// Scan-code payment in either payment field always uses the payment API. WeChat or
			// Alipay use it only when enabled in userconfig. Example: order_payment "微信" with
			// sv_enable_wechatpay false falls through to /Order/Post_settle.
			if ("扫码支付".Equals(list.order_payment2) || "扫码支付".Equals(list.order_payment)||"微信".Equals(list.order_payment2)&&Global.Setting.UserInfo.userconfig.sv_enable_wechatpay|| "微信".Equals(list.order_payment)&&Global.Setting.UserInfo.userconfig.sv_enable_wechatpay||"支付宝".Equals(list.order_payment2)&&Global.Setting.UserInfo.userconfig.sv_enable_alipay||"支付宝".Equals(list.order_payment)&&Global.Setting.UserInfo.userconfig.sv_enable_alipay)
			{
				url="/api/PayMent/Post_settle?key=" + Global.Setting.Token;
				result = HttpUtils.Post("/api/PayMent/Post_settle?key=" + Global.Setting.Token, JsonConvert.SerializeObject(list), "");
			}
			else
			{
				url="/Order/Post_settle?key=" + Global.Setting.Token;
				result = HttpUtils.Post("/Order/Post_settle?key=" + Global.Setting.Token, JsonConvert.SerializeObject(list), "");
			}
			if (!result.succeed)
			{
				return result;
			}
			return result;
		}

		public Model.CheckResult GetMoveHotProductList(string category, int pageIndex, int pageSize, string search, out int totalPage, string isn = "")
		{
			totalPage = 0;
			// category is read as "categoryId,typeId". For example, "5,12" becomes
			// category=5&producttype_id=12. A non-empty value must contain a comma because cate[1]
			// is always read. A null or empty value becomes -1 for both.
			string[] cate = (category ?? "").Split(',');
			if (string.IsNullOrEmpty(category)) {
				cate = new string[] { "-1", "-1" };
			}
			Model.CheckResult result = HttpUtils.Get("/product/GetProductPcCashierList?key=" + Global.Setting.Token + "&pageIndex=" + pageIndex + "&pageSize=" + pageSize + "&category=" + cate[0] + "&producttype_id=" + cate[1] + "&name=" + search+"&isn="+ isn);
			// On success, values holds a paging wrapper. Its total goes out as totalPage, and
			// values is swapped for the product list, or null when the wrapper has no list. On
			// failure totalPage stays 0.
			if (result.succeed && result.values != null)
			{
				//转换
				global::DAL.Values val = JsonConvert.DeserializeObject<global::DAL.Values>(result.values.ToString());
				totalPage = val.total;
				if (val.list == null)
				{
					result.values = null;
				}
				else
				{
					result.values = JsonConvert.DeserializeObject<List<sv_product>>(val.list.ToString());
				}
				return result;
			}
			return result;
		}

		public sv_userconfig GetUserPage()
		{
			Model.CheckResult result = HttpUtils.Get("/System/GetUserPage?key=" + Global.Setting.Token);
			if (result.succeed && result.values != null)
			{
				// If the call fails or returns no values, an empty sv_userconfig is returned
				// rather than null, so callers can read fields without a null check.
				sv_userconfig s = JsonConvert.DeserializeObject<sv_userconfig>(result.values.ToString());
				return s;
			}
			else {
				return new sv_userconfig();
			}
		}

		public Model.CheckResult Post_guadan(without_list model)
		{
			Model.CheckResult result = new Model.CheckResult();
			int opresult = 0;
			bool flag = false;//公司是否有抹零
			result = HttpUtils.Post("/Order/Post_guadan?key=" + Global.Setting.Token, JsonConvert.SerializeObject(model), "");
			if (result.succeed && result.values != null)
			{
				// The server result is converted only when the call succeeded with values. The
				// CheckResult itself is returned unchanged on both paths.
				opresult = Convert.ToInt32(result.Result);
			}
			else
			{
				return result;
			}
			return result;
		}

		public Model.CheckResult AntiSettlement(Model.without_list model)
		{
			Model.CheckResult result = new Model.CheckResult();
			result = HttpUtils.Post("/Order/AntiSettlement?key=" + Global.Setting.Token, JsonConvert.SerializeObject(model), "");
			return result;
		}

		public Model.CheckResult OperateProductExtend(sv_product p)
		{
			Model.CheckResult result = new Model.CheckResult();
			int count = 0;
			result = HttpUtils.Post("/product/OperateProductExtend?key=" + Global.Setting.Token, JsonConvert.SerializeObject(p), "");
			return result;
		}

		public List<Model.sv_product_extend> GetSelectListByUserId()
		{
			Model.CheckResult result = HttpUtils.Get("product/GetSelectListByUserId?key=" + Global.Setting.Token + "&UserId=" + Global.Setting.UserInfo.user_id); ;
			if (result.succeed && result.values != null)
			{
				//转换
				List<Model.sv_product_extend> list = JsonConvert.DeserializeObject<List<Model.sv_product_extend>>(result.values.ToString());
				// Unlike GetSelectList, failure here yields null, not an empty list.
				return list;
			}
			return null;
		}

		private Selvania.IDAL.ICateringTableDAL _iCateringTableDAL = new CateringTableDAL();

		public List<Model.sv_product> GetSelectList()
		{
			List<Model.sv_product> list = new List<sv_product>();
			Model.CheckResult result = HttpUtils.Get("/product/GetSelectList?key=" + Global.Setting.Token);
			if (result.succeed && result.values != null)
			{
				try
				{
					// A deserialization error is swallowed, leaving the empty list created above.
					// Callers therefore get an empty list both for a failed request and for
					// unreadable data.
					list = JsonConvert.DeserializeObject<List<Model.sv_product>>(result.values.ToString());
				}
				catch (Exception)
				{
				}
			}
			else
			{
				return list;
			}
			return list;
		}
	}
}
