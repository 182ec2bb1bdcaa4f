/*
 * Inserts an SMS order bill by POSTing the model as JSON with Global.Setting.Token as key, and
 * returns the server's succeed flag.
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
    public partial class SnsOrdeBillDAL : ISnsOrdeBillDAL
    {
        public bool InsertSns_ordebill(Sns_ordebillModel model)
        {
            return HttpUtils.Post("/api/SnsOrdeBill/InsertSns_ordebill?key=" + Global.Setting.Token, JsonConvert.SerializeObject(model)).succeed;
        }
    }
}
