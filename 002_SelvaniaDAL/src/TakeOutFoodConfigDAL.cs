/*
 * Reads and writes takeout-platform configuration records through the same remote-service pattern:
 * every call puts Global.Setting.Token in the query string, sends its arguments by HttpUtils.Get
 * or, for whole models, as a JSON POST body, and maps the CheckResult. Object lookups return a
 * deserialized TakeOutFoodConfigModel, or null on failure. The list lookup returns an empty list
 * on failure. Binding, token and unbind operations return only the succeed flag. Several lookups
 * differ only in the key they search by: config id, user and type, store id, or shop id.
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
    public class TakeOutFoodConfigDAL : ITakeOutFoodConfigDAL
    {
        public bool OperateTakeOutFoodConfig(TakeOutFoodConfigModel model)
        {
            // Only the succeed flag comes back, so no server-assigned id reaches the caller from
            // this call.
            return HttpUtils.Post("/api/TakeOutFoodConfig/OperateTakeOutFoodConfig?key=" + Global.Setting.Token, JsonConvert.SerializeObject(model)).succeed;
        }

        public TakeOutFoodConfigModel GetTakeOutFoodConfigModelById(int configId, string userId)
        {
            CheckResult result = HttpUtils.Get("/api/TakeOutFoodConfig/GetTakeOutFoodConfigModelById?key=" + Global.Setting.Token + "&configId=" + configId + "&userId=" + userId);
            return result.succeed && result.values != null ? JsonConvert.DeserializeObject<TakeOutFoodConfigModel>(result.values.ToString()) : null;
        }

        public TakeOutFoodConfigModel GetTakeOutFoodConfigModelByDataType(string userId, EnumTakeOutFoodConfig type)
        {
            // The enum is written by member name, so renaming an EnumTakeOutFoodConfig member
            // changes the request the server receives.
            CheckResult result = HttpUtils.Get("/api/TakeOutFoodConfig/GetTakeOutFoodConfigModelByDataType?key=" + Global.Setting.Token + "&userId=" + userId + "&type=" + type);
            return result.succeed && result.values != null ? JsonConvert.DeserializeObject<TakeOutFoodConfigModel>(result.values.ToString()) : null;
        }

        public TakeOutFoodConfigModel GetTakeOutFoodConfigModelByEpoiId(string epoiId, EnumTakeOutFoodConfig data_type)
        {
            CheckResult result = HttpUtils.Get("/api/TakeOutFoodConfig/GetTakeOutFoodConfigModelByEpoiId?key=" + Global.Setting.Token + "&epoiId=" + epoiId + "&data_type=" + data_type);
            return result.succeed && result.values != null ? JsonConvert.DeserializeObject<TakeOutFoodConfigModel>(result.values.ToString()) : null;
        }

        /// <summary>
        /// Though named as an action, this returns the resulting config, or null when the call
        /// fails or carries no payload.
        /// </summary>
        public TakeOutFoodConfigModel BindMeiTuanShopConfigByUserId(string userId)
        {
            CheckResult result = HttpUtils.Get("/api/TakeOutFoodConfig/BindMeiTuanShopConfigByUserId?key=" + Global.Setting.Token + "&userId=" + userId);
            return result.succeed && result.values != null ? JsonConvert.DeserializeObject<TakeOutFoodConfigModel>(result.values.ToString()) : null;
        }

        public bool SaveMeiTuanShopERPToken(string ePoiId, string token)
        {
            // Each store-token and unbind call here reports success from succeed alone and ignores
            // values.
            return HttpUtils.Get("/api/TakeOutFoodConfig/SaveMeiTuanShopERPToken?key=" + Global.Setting.Token + "&ePoiId=" + ePoiId + "&token=" + token).succeed;
        }

        public bool UnBindMeiTuanShopConfigByUserId(string epoi_id)
        {
            return HttpUtils.Get("/api/TakeOutFoodConfig/UnBindMeiTuanShopConfigByUserId?key=" + Global.Setting.Token + "&epoi_id=" + epoi_id).succeed;
        }

        public List<TakeOutFoodConfigModel> GetTakeOutFoodConfigListByUserId(string userId)
        {
            CheckResult result = HttpUtils.Get("/api/TakeOutFoodConfig/GetTakeOutFoodConfigListByUserId?key=" + Global.Setting.Token + "&userId=" + userId);
            // An empty list on failure lets callers iterate without a null check, but it also
            // makes a failure look the same as a user with no configs.
            return result.succeed && result.values != null ? JsonConvert.DeserializeObject<List<TakeOutFoodConfigModel>>(result.values.ToString()) : new List<TakeOutFoodConfigModel>();
        }

        public bool BindEleMeConfigByModel(TakeOutFoodConfigModel model)
        {
            // Same JSON-body pattern as OperateTakeOutFoodConfig, used here for a binding request.
            return HttpUtils.Post("/api/TakeOutFoodConfig/BindEleMeConfigByModel?key=" + Global.Setting.Token, JsonConvert.SerializeObject(model)).succeed;
        }

        public bool UpdateEleMeToken(string elemeState, string token, string eleme_refresh_token, long eleMeUserId)
        {
            // Keyed by the state value rather than by user; the long user id is appended in
            // decimal form.
            return HttpUtils.Get("/api/TakeOutFoodConfig/UpdateEleMeToken?key=" + Global.Setting.Token + "&elemeState=" + elemeState + "&token=" + token + "&eleme_refresh_token=" + eleme_refresh_token + "&eleMeUserId=" + eleMeUserId).succeed;
        }

        public bool UpdateEleMeTokenByUserId(string userId, string newToken, string refresh_token)
        {
            // Variant keyed by userId, for replacing the access and refresh tokens of that user's
            // config.
            return HttpUtils.Get("/api/TakeOutFoodConfig/UpdateEleMeTokenByUserId?key=" + Global.Setting.Token + "&userId=" + userId + "&newToken=" + newToken + "&refresh_token=" + refresh_token).succeed;
        }

        public TakeOutFoodConfigModel GetTakeOutFoodConfigByElemeShopId(long elemeShopId)
        {
            CheckResult result = HttpUtils.Get("/api/TakeOutFoodConfig/GetTakeOutFoodConfigByElemeShopId?key=" + Global.Setting.Token + "&elemeShopId=" + elemeShopId);
            // Looks up by a numeric shop id; null means either failure or no payload, and the two
            // cannot be told apart here.
            return result.succeed && result.values != null ? JsonConvert.DeserializeObject<TakeOutFoodConfigModel>(result.values.ToString()) : null;
        }

        public bool UpdateTakeOutFoodConfig(string userId, string callback_state, int config_id)
        {
            return HttpUtils.Get("/api/TakeOutFoodConfig/UpdateTakeOutFoodConfig?key=" + Global.Setting.Token + "&userId=" + userId + "&callback_state=" + callback_state + "&config_id=" + config_id).succeed;
        }

        public bool UnBindEleMeAcCount(string userId, int configId)
        {
            // Needs both userId and configId in the query string, unlike the store-keyed unbind
            // above.
            return HttpUtils.Get("/api/TakeOutFoodConfig/UnBindEleMeAcCount?key=" + Global.Setting.Token + "&userId=" + userId + "&configId=" + configId).succeed;
        }
    }
}
