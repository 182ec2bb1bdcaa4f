/*
 * Stores a code against a mobile number and reads the stored record back, through GET calls that
 * carry Global.Setting.Token as key.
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
    public partial class VerificAtionDAL:IVerificAtionDAL
    {
        public bool createCade(string moble, string code)
        {
            return HttpUtils.Get("/api/VerificAtion/createCade?key=" + Global.Setting.Token + "&moble=" + moble + "&code=" + code).succeed;
        }

        public mc_codeModel GetVmodel(string moble)
        {
            CheckResult result = HttpUtils.Get("/api/VerificAtion/GetVmodel?key=" + Global.Setting.Token + "&moble=" + moble);
            // A failed call or missing values gives null rather than an empty model.
            return result.succeed && result.values != null ? JsonConvert.DeserializeObject<mc_codeModel>(result.values.ToString()) : null;
        }
    }
}
