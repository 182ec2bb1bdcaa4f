/*
 * Stores and reads each account's delivery platform settings for Meituan and Ele.me by forwarding
 * to an ITakeOutFoodConfigDAL injected through the constructor. Records can be found by config id,
 * user, data type, Meituan store id or Ele.me shop id. Binding, unbinding and token updates are
 * separate calls keyed differently for each platform. No checks, defaults beyond the declared
 * optional parameter, or token logic run in this class, so every rule about bind state or token
 * expiry lives in the DAL.
 */
using System.Collections.Generic;
using Selvania.Model;
using Selvania.IBLL;
using Selvania.IDAL;

namespace Selvania.BLL
{
    /// <summary>
    /// 外卖平台设置 BLL
    /// </summary>
    public class TakeOutFoodConfigBLL: ITakeOutFoodConfigBLL
    {
        /// <summary>
        /// Set once by the constructor and shared by every method.
        /// </summary>
        private ITakeOutFoodConfigDAL _iTakeOutFoodConfigDAL;
        /// <summary>
        /// A null DAL is stored as given and fails only when a method is called.
        /// </summary>
        public TakeOutFoodConfigBLL(ITakeOutFoodConfigDAL iTakeOutFoodConfigDAL)
        {
            this._iTakeOutFoodConfigDAL = iTakeOutFoodConfigDAL;
        }
        /// <summary>
        /// 添加或修改设置
        /// </summary>
        /// <param name="model">设置实体</param>
        public bool OperateTakeOutFoodConfig(TakeOutFoodConfigModel model)
        {
             // Insert versus update is decided by the DAL from the model.
             return _iTakeOutFoodConfigDAL.OperateTakeOutFoodConfig(model);
        }
        /// <summary>
        /// 根据标识获取设置
        /// </summary>
        /// <param name="configId">设置标识</param>
        /// <param name="userId">当前登录用户</param>
        public TakeOutFoodConfigModel GetTakeOutFoodConfigModelById(int configId, string userId)
        {
            // Looked up by both config id and user, so the DAL can scope the record to its owner.
            return _iTakeOutFoodConfigDAL.GetTakeOutFoodConfigModelById(configId, userId);
        }
        /// <summary>
        /// 根据数据来源标识获取设置
        /// </summary>
        /// <param name="userId">用户标识</param>
        /// <param name="type">数据标识</param>
        /// <returns></returns>
        public TakeOutFoodConfigModel GetTakeOutFoodConfigModelByDataType(string userId, EnumTakeOutFoodConfig type)
        {
            // One user can hold a config per platform, and type chooses which one to return.
            return _iTakeOutFoodConfigDAL.GetTakeOutFoodConfigModelByDataType( userId, type);
        }
        /// <summary>
        /// 根据美团门店编号获取外卖配置
        /// </summary>
        /// <param name="epoiId">美团门店编号</param>
        /// <param name="data_type">分配模式，加商户模式</param>
        /// <returns>外卖配置实体</returns>
        public TakeOutFoodConfigModel GetTakeOutFoodConfigModelByEpoiId(string epoiId,EnumTakeOutFoodConfig data_type=EnumTakeOutFoodConfig.MeiTuan)
        {
            // data_type defaults to MeiTuan, so Ele.me callers must pass EleMe explicitly or the
            // lookup targets the wrong platform.
            return _iTakeOutFoodConfigDAL.GetTakeOutFoodConfigModelByEpoiId(epoiId,data_type);
        }

        /// <summary>
        /// 根据Userid绑定美团的绑定状态，以及获取配送总开关的开启状态 
        /// </summary>
        /// <param name="userId">顶级帐户</param>
        /// <returns>TakeOutFoodConfigModel</returns>
        public TakeOutFoodConfigModel BindMeiTuanShopConfigByUserId(string userId)
        {
            // Returns one model that carries both the Meituan bind state and the delivery master
            // switch for the user.
            return _iTakeOutFoodConfigDAL.BindMeiTuanShopConfigByUserId(userId); 
        }
        

        /// <summary>
        /// 通过美团门店Id其更新新的授权token
        /// </summary>
        /// <param name="ePoiId">美团门店Id</param>
        /// <param name="token">美团授权token</param>
        /// <returns>布尔值</returns>
        public bool SaveMeiTuanShopERPToken(string ePoiId,string token)
        {
            // Keyed by the Meituan store id, not the user, so the store must already be bound for
            // the token to land.
            return _iTakeOutFoodConfigDAL.SaveMeiTuanShopERPToken(ePoiId,token);
        }
        /// <summary>
        /// 解绑美团账号
        /// </summary>
        /// <param name="epoi_id">美团Id</param>
        /// <returns>true成功，false失败</returns>
        public bool UnBindMeiTuanShopConfigByUserId(string epoi_id)
        {
            // Unbinding is keyed by the Meituan store id, which is the same key the token update
            // uses.
            return _iTakeOutFoodConfigDAL.UnBindMeiTuanShopConfigByUserId(epoi_id);
        }

        /// <summary>
        /// 根据Userid获取配置信息
        /// </summary>
        /// <param name="userId">顶级帐户</param>
        /// <returns>TakeOutFoodConfigModel</returns>
        public List<TakeOutFoodConfigModel> GetTakeOutFoodConfigListByUserId(string userId)
        {
            // Returns every platform config the user holds, unlike the single-record lookups
            // above.
            return _iTakeOutFoodConfigDAL.GetTakeOutFoodConfigListByUserId(userId); 
        }

        /// <summary>
        /// 绑定饿了么配送门店
        /// </summary>
        /// <param name="model">实体</param>
        /// <returns></returns>
        public bool BindEleMeConfigByModel(TakeOutFoodConfigModel model)
        {
            // Ele.me binding takes a whole model, while Meituan binding state is read through
            // BindMeiTuanShopConfigByUserId.
            return _iTakeOutFoodConfigDAL.BindEleMeConfigByModel(model);
        }        

        /// <summary>
        /// 饿了么更新ToKEN
        /// </summary>
        /// <param name="elemeState"></param>
        /// <param name="token"></param>
        /// <returns></returns>
        public bool UpdateEleMeToken(string elemeState, string token, string eleme_refresh_token, long eleMeUserId)
        {
            // The access and refresh tokens are matched by elemeState and the Ele.me user id,
            // which suits a callback that arrives without our user id.
            return _iTakeOutFoodConfigDAL.UpdateEleMeToken(elemeState, token, eleme_refresh_token, eleMeUserId);
        }

        /// <summary>
        /// 饿了么通过USER更新TOKEN
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="newToken"></param>
        /// <returns></returns>
        public bool UpdateEleMeTokenByUserId(string userId, string newToken,string refresh_token)
        {
            // The alternative to UpdateEleMeToken when the local userId is known. Both the new
            // token and the refresh token are written.
            return _iTakeOutFoodConfigDAL.UpdateEleMeTokenByUserId(userId, newToken, refresh_token);
        }
        /// <summary>
        /// 饿了么查询餐饮数据
        /// </summary>
        /// <param name="elemeShopId"></param>
        /// <returns></returns>
        public TakeOutFoodConfigModel GetTakeOutFoodConfigByElemeShopId(long elemeShopId)
        {
            // Finds the config by the Ele.me shop id, a long, rather than by the local user.
            return _iTakeOutFoodConfigDAL.GetTakeOutFoodConfigByElemeShopId(elemeShopId);
        }

        /// <summary>
        /// 饿了么绑定收银服务器
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="callback_state"></param>
        /// <returns></returns>
        public bool UpdateTakeOutFoodConfig(string userId, string callback_state,int config_id)
        {
            // config_id picks which config row gets callback_state, so a user with several configs
            // updates only one.
            return _iTakeOutFoodConfigDAL.UpdateTakeOutFoodConfig( userId,  callback_state, config_id);
        }

        /// <summary>
        /// 饿了么解绑收银服务器账号
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="configId"></param>
        /// <returns></returns>
        public bool UnBindEleMeAcCount(string userId, int configId)
        {
            // Unbinding needs both the user and the config id, so the DAL can limit the change to
            // one record of that user.
            return _iTakeOutFoodConfigDAL.UnBindEleMeAcCount(userId, configId);
        }
    }
}
