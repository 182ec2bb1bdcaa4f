using System.Collections.Generic;
using Model;
namespace Selvania.Model
{
    /// <summary>
    /// 当前门店信息
    /// </summary>
    public class CommonSesstionShopInfoModel
    {
        /// <summary>
        /// 员工编码
        /// </summary>
        public string user_id { get; set; }

        /// <summary>
        /// 操作人名称
        /// </summary>
        public string sv_ul_name { get; set; }

        /// <summary>
        /// 业务员名称
        /// </summary>
        public string sp_salesclerk_name { get; set; }

        /// <summary>
        /// Numeric id of the salesclerk.
        /// </summary>
        public int sp_salesclerkid { get; set; }

        /// <summary>
        /// 店铺列表
        /// </summary>
        public List<sv_usershop> ShopBranchList { get; set; }

        /// <summary>
        /// 店铺列表用户ID字符
        /// </summary>
        public string ShopBranchUserIdSplit { get; set; }

        /// <summary>
        /// 当前操作员名称
        /// </summary>
        public string ThisOperationName { get; set; }

        /// <summary>
        /// 当前门店名称
        /// </summary>
        public string ThisShopName { get; set; }

        /// <summary>
        /// 当前门店简称
        /// </summary>
        public string ThisShopShortName { get; set; }

        /// <summary>
        /// 缓存软件名称
        /// </summary>
        public string SoftCacheName { get; set; }

        /// <summary>
        /// 当前门店编号
        /// </summary>
        public int sv_shop_user_id { get; set; }

        /// <summary>
        /// 当前操作会员卡openId
        /// </summary>
        public string WechatUserOpenId { get; set; }

        /// <summary>
        /// 会员支付参数实体
        /// </summary>
        public Merchants_cfModel WechatPayParameter { get; set; }

    }
}
