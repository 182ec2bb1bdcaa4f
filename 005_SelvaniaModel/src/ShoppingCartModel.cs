using System;

namespace Selvania.Model
{
    /// <summary>
    /// 购物车
    /// </summary>
    public class ShoppingCartModel : sv_product
    {
        /// <summary>
        /// 自增长ID
        /// </summary>
        public int sv_cart_id { get; set; }

        /// <summary>
        /// 用户id（收银员id）
        /// </summary>
        public string user_id { get; set; }

        /// <summary>
        /// 商品id
        /// </summary>
        public int product_id { get; set; }

        /// <summary>
        /// 流水数量
        /// </summary>
        public double sv_shopp_num { get; set; }

        /// <summary>
        /// 大会员id
        /// </summary>
        public string member_id { get; set; }

        /// <summary>
        /// 添加时间
        /// </summary>
        public DateTime sv_cart_adddate { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string sv_cart_remarks { get; set; }

        /// <summary>
        ///购物车状态，0代表正常，
        ///1代表点击新增购物车，点击新增购物车数据在购物车中滞闲状态， 3已经加入购车物车，等待和订单关联
        /// </summary>
        public int sv_cart_state { get; set; }

        /// <summary>
        /// 顾客ID
        /// </summary>
        public int sv_shop_user_id { get; set; }


        /// <summary>
        /// 商品重量（称重商品有效）
        /// </summary>
        public double sv_p_weight { get; set; }

  

    }
}
