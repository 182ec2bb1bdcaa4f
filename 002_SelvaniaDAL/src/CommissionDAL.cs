/*
 * Sends commission settings for a grouping to the Commission web API. Create and update requests
 * are posted as JSON, and deletion is done by user and grouping id through a GET.
 */
using Selvania.Common;
using Selvania.Model;
using Selvania.IDAL;
using System;
using System.Collections.Generic;
using DAL;
using Newtonsoft.Json;
namespace Selvania.DAL
{
    public partial class CommissionDAL : ICommissionDAL
    {
        public bool AddPositionCommissioncon(List<sv_CommissionModel> commission, GroupingModel groupingmodel)
        {
            // The anonymous object becomes a JSON body with two properties, commission and
            // groupingmodel, named after the local variables.
            return HttpUtils.Post("/api/Commission/AddPositionCommissioncon?key=" + Global.Setting.Token, JsonConvert.SerializeObject(new { commission, groupingmodel })).succeed;
        }

        public bool UpdatePositionCommissioncon(List<sv_CommissionModel> commission, GroupingModel groupingmodel)
        {
            return HttpUtils.Post("/api/Commission/UpdatePositionCommissioncon?key=" + Global.Setting.Token, JsonConvert.SerializeObject(new { commission, groupingmodel })).succeed;
        }

        public bool DeletePositionCommissioncon(string userid, int groupingid)
        {
            return HttpUtils.Get("/api/Commission/DeletePositionCommissioncon?key=" + Global.Setting.Token + "&userid=" + userid + "&groupingid=" + groupingid).succeed;
        }
    }
}
