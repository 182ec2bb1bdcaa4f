/*
 * Declares takeout config storage, read by config id and user id, by user id and
 * EnumTakeOutFoodConfig, or by epoiId and type. It also declares bind, token save and unbind calls
 * for two platform shop configs.
 */
using System;
using System.Collections.Generic;
using Selvania.Model;

namespace Selvania.IDAL
{
    public interface ITakeOutFoodConfigDAL
    {
        bool OperateTakeOutFoodConfig(TakeOutFoodConfigModel model);
        TakeOutFoodConfigModel GetTakeOutFoodConfigModelById(int configId, string userId);
        TakeOutFoodConfigModel GetTakeOutFoodConfigModelByDataType(string userId, EnumTakeOutFoodConfig type);
        TakeOutFoodConfigModel GetTakeOutFoodConfigModelByEpoiId(string epoiId, EnumTakeOutFoodConfig data_type);
        TakeOutFoodConfigModel BindMeiTuanShopConfigByUserId(string userId);
        bool SaveMeiTuanShopERPToken(string ePoiId, string token);
        bool UnBindMeiTuanShopConfigByUserId(string epoi_id);
        List<TakeOutFoodConfigModel> GetTakeOutFoodConfigListByUserId(string userId);
        bool BindEleMeConfigByModel(TakeOutFoodConfigModel model);
        /// <summary>
        /// The two token updates differ in how they find the row: this one uses a state string and
        /// a long user id, and the next uses the string userId.
        /// </summary>
        bool UpdateEleMeToken(string elemeState, string token, string eleme_refresh_token, long eleMeUserId);
        bool UpdateEleMeTokenByUserId(string userId, string newToken, string refresh_token);
        TakeOutFoodConfigModel GetTakeOutFoodConfigByElemeShopId(long elemeShopId);
        bool UpdateTakeOutFoodConfig(string userId, string callback_state, int config_id);
        bool UnBindEleMeAcCount(string userId, int configId);
    }
}
