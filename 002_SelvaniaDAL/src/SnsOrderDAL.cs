/*
 * Creates, updates, reads and lists SMS orders over HTTP, with Global.Setting.Token as key on
 * every call. Commands return succeed; reads deserialize values into a model, list or count,
 * falling back to null, an empty list or 0.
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
    public partial class SnsOrderDAL : ISnsOrderDAL
    {
        public bool InsertSns_order(Sns_orderModel model)
        {
            return HttpUtils.Post("/api/SnsOrder/InsertSns_order?key=" + Global.Setting.Token, JsonConvert.SerializeObject(model)).succeed;
        }

        public bool UpdateSns_order(string sms_orderid)
        {
            // Only the order id is sent; no body or other fields go with it.
            return HttpUtils.Get("/api/SnsOrder/UpdateSns_order?key=" + Global.Setting.Token + "&sms_orderid=" + sms_orderid).succeed;
        }

        public Sns_orderModel GetSns_order(string sms_orderid)
        {
            CheckResult result = HttpUtils.Get("/api/SnsOrder/GetSns_order?key=" + Global.Setting.Token + "&sms_orderid=" + sms_orderid);
            // Returns null when the call fails or values is null.
            return result.succeed && result.values != null ? JsonConvert.DeserializeObject<Sns_orderModel>(result.values.ToString()) : null;
        }

        /// <summary>
        /// Takes pageSize before pageIndex, in both the signature and the query, unlike the other
        /// paged calls in this layer, so arguments must be passed in that order.
        /// </summary>
        public List<Model.sv_distributororder> GetSnsirderlist(int pageSize, int pageIndex, string userid)
        {
            CheckResult result = HttpUtils.Get("/api/SnsOrder/GetSnsirderlist?key=" + Global.Setting.Token + "&pageSize=" + pageSize + "&pageIndex=" + pageIndex + "&userid=" + userid);
            return result.succeed && result.values != null ? JsonConvert.DeserializeObject<List<Model.sv_distributororder>>(result.values.ToString()) : new List<Model.sv_distributororder>();
        }

        public int GetVersionSnsOrdercount(string userid)
        {
            CheckResult result = HttpUtils.Get("/api/SnsOrder/GetVersionSnsOrdercount?key=" + Global.Setting.Token + "&userid=" + userid);
            return result.succeed && result.values != null ? Convert.ToInt32(result.values) : 0;
        }
    }
}
