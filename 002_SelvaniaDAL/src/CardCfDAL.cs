/*
 * Wraps two card-configuration web API calls. Each call adds the session token from Global.Setting
 * as the key parameter, sends the request through HttpUtils, and turns a failed or empty reply
 * into a neutral value.
 */
using Selvania.IDAL;
using Selvania.Model;
using System;
using System.Collections.Generic;
using DAL;
using Newtonsoft.Json;
using Selvania.Common;

namespace Selvania.DAL
{
    /// <summary>
    /// 会员卡配置
    /// </summary>
    public partial class CardCfDAL : ICardCfDAL
    {
        /// <summary>
        /// Returns null when the call fails or carries no values; otherwise the values text is
        /// parsed as JSON into one configuration record.
        /// </summary>
        public card_configuration GetCard_Cfinfo(string User_Id)
        {
            CheckResult result = HttpUtils.Get("/api/CardCf/GetCard_Cfinfo?key=" + Global.Setting.Token + "&User_Id=" + User_Id);
            return result.succeed && result.values != null ? JsonConvert.DeserializeObject<card_configuration>(result.values.ToString()) : null;
        }

        /// <summary>
        /// Posts the model as a JSON body and returns the reply value converted to int. A result of
        /// 0 stands for failure or for no value.
        /// </summary>
        public int Operate_Card_configuration(Card_configurationModel model)
        {
            CheckResult result = HttpUtils.Post("/api/CardCf/Operate_Card_configuration?key=" + Global.Setting.Token, JsonConvert.SerializeObject(model));
            return result.succeed && result.values != null ? Convert.ToInt32(result.values) : 0;
        }
    }
}
