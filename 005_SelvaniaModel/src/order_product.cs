using System;
using System.Collections.Generic;

namespace Selvania.Model
{
    /// <summary>
    /// 订单商品实体
    /// </summary>
    public class order_product : sv_product
    {
        /// <summary>
        /// Starts every line with an empty ProductTasteList, so callers can add or loop over tastes
        /// without a null check. PackageProductList is not set up here, so it stays null until
        /// something assigns it. The ProductTasteJson and CateringChargingJson objects also stay
        /// null until assigned.
        /// </summary>
        public order_product()
        {
            // Replacing this list with null brings the null checks back wherever tastes are added
            // or read. The object fields ProductTasteJson and CateringChargingJson are held apart
            // from this list, and nothing in the class keeps them in step with it. A line holds
            // cart state, catering state, package links and return counts all at once, but its
            // defaults are set only here, so every other value starts at its type default: zero,
            // false, null or DateTime.MinValue.
            ProductTasteList = new List<OrderProductTasteModel>();
        }

        /// <summary>
        /// 是否是条码秤商品
        /// </summary>
        public bool isBarCode { get; set; }

        /// <summary>
        /// 最新添加的订单商品
        /// </summary>
        public bool new_add { get; set; }

        /// <summary>
        /// 是否是条码秤商品
        /// </summary>
        public bool? type { get; set; }

        /// <summary>
        /// 是否是组合商品中的子项 true代表是子项
        /// </summary>
        public bool sv_combo_item { get; set; }
        /// <summary>
        /// 订单号ID    
        /// </summary>
        public long id { get; set; }
        /// <summary>
        /// 单号
        /// </summary>
        public string wt_nober { get; set; }
        /// <summary>
        /// 订单ID
        /// </summary>
        public string order_id { get; set; }
        /// <summary>
        /// 商品名称
        /// </summary>
        public string product_name { get; set; }
        /// <summary>
        /// 商品数量
        /// </summary>
        public double product_num { get; set; }
        /// <summary>
        /// 商品单价
        /// </summary>
        public decimal product_unitprice { get; set; }
        /// <summary>
        /// 修改之前的商品单价
        /// </summary>
        public decimal old_product_unitprice { get; set; }
        /// <summary>
        /// 修改之前的商品小计
        /// </summary>
        public decimal old_product_total { get; set; }
        /// <summary>
        /// 商品折扣(整单折扣下，均摊到商品优惠ID) 
        /// 考虑后期优惠券加入进来可能会变动
        /// </summary>
        public decimal product_discount { get; set; }

        /// <summary>
        /// 商品折扣（整单折扣下，商品折扣依然还保持)
        /// </summary>
        public decimal product_orig_discount { get; set; }

        /// <summary>
        /// 商品小计
        /// </summary>
        public decimal product_total { get; set; }
        /// <summary>
        /// 商品规格价
        /// </summary>
        public decimal sv_spec_price { get; set; }
        /// <summary>
        /// 编码
        /// </summary>
        public string product_nober { get; set; }
        /// <summary>
        /// 赠送积分额度
        /// </summary>
        public int order_jifen { get; set; }
        /// <summary>
        /// 状态
        /// </summary>
        public int order_stutia { get; set; }
        /// <summary>
        /// 好评率
        /// </summary>
        public decimal product_pleased { get; set; }
        /// <summary>
        /// 类型
        /// </summary>
        public int product_type { get; set; }
        /// <summary>
        /// 折扣类型( null代表原价,
        /// "1"代表整单折扣,  2代表会员折扣(该字段暂时废除),3代表单品折扣，4代表)
        /// </summary>
        public string discounttype { get; set; }

        /// <summary>
        /// 订单号
        /// </summary>
        public string order_number { get; set; }

        /// <summary>
        /// 商品提成员工
        /// </summary>
        public string sv_commissionemployes { get; set; }

        /// <summary>
        /// 订单时间
        /// </summary>
        public DateTime order_datetime { get; set; }

        /// <summary>
        /// 商品重量（称重商品有效）
        /// </summary>
        public double sv_p_weight { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string sv_remark { get; set; }

        /// <summary>
        /// 商品毛利
        /// </summary>
        public decimal sv_p_profit { get; set; }

        /// <summary>
        /// 商品毛利额
        /// </summary>
        public decimal sv_p_profitamount { get; set; }


        /// <summary>
        /// 系统订单号
        /// </summary>
        public string sv_sys_ordernumber { get; set; }

        /// <summary>
        /// 退货/退款所属的订单的创建时间
        /// </summary>
        public DateTime sv_creation_date { get; set; }

        /// <summary>
        /// 退货/退款所属的订单的创建人
        /// </summary>
        public int sv_created_by { get; set; }

        #region 餐饮属性
        /// <summary>
        /// 待下单的商品ID
        /// </summary>
        public long sv_without_product_id { get; set; }

        /// <summary>
        /// 商品口味价格
        /// </summary>
        public decimal sv_product_tasteprice { get; set; }

        /// <summary>
        /// 商品口味
        /// </summary>   
        public List<OrderProductTasteModel> ProductTasteList { get; set; }

        /// <summary>
        /// 商品口味Json
        /// </summary>   
        public Object ProductTasteJson { get; set; }

        /// <summary>
        /// 商品做法Json
        /// </summary>   
        public Object CateringChargingJson { get; set; }

        /// <summary>
        /// 待下单的ID
        /// </summary>
        public long sv_without_list_id { get; set; }

        /// <summary>
        /// 口味费用总计
        /// </summary>
        public decimal sv_taste_total_money { get; set; }
        /// <summary>
        /// 口味费用详情json
        /// </summary>
        public string sv_taste_money_detail { get; set; }
        /// <summary>
        /// 当前台位商品序号
        /// </summary>
        public long sv_order_list_id { get; set; }
        /// <summary>
        /// 商品口味总金额
        /// </summary>
        public decimal ProductTasteTotalMoney { get; set; }
        /// <summary>
        /// 商品做法总金额
        /// </summary>
        public decimal ProductChargingTotalMoney { get; set; }
        /// <summary>
        /// 商品加价包装总金额
        /// </summary>
        public decimal ProductPackTotalMoney { get; set; }

        /// <summary>
        /// 商品规格总金额
        /// </summary>
        public decimal ProductSpecTotalMoney { get; set; }

        /// <summary>
        /// 是否已做为餐饮下单
        /// </summary>
        public bool WhetherAsCatering { get; set; }

        /// <summary>
        /// 该商品加入的厨房打印机名
        /// </summary>
        public string KitchenPrinter { get; set; }

        /// <summary>
        /// 加价包装,true为加价包装,false为正常商品
        /// </summary>
        public bool sv_is_packing { get; set; }
        /// <summary>
        /// 加价包装单价
        /// </summary>
        public decimal sv_packing_unitprice { get; set; }

        /// <summary>
        /// true为商品赠品,false为正常商品
        /// </summary>
        public bool sv_product_is_give { get; set; }

        /// <summary>
        /// true为捆绑销售商品,false为正常商品
        /// </summary>
        public bool sv_product_is_package { get; set; }

        /// <summary>
        /// true为捆绑商品主商品,false为正常商品
        /// </summary>
        public bool sv_product_is_package_main { get; set; }
        /// <summary>
        /// 捆绑商品的主商品ID
        /// </summary>
        public long sv_product_package_id { get; set; }
        /// <summary>
        /// 主商品的捆绑商品信息json
        /// </summary>
        public string sv_product_packageInfo_json { get; set; }

        /// <summary>
        /// 捆绑商品的附属商品集合
        /// </summary>
        public List<order_product> PackageProductList { get; set; }

        /// <summary>
        /// 催菜,0代表没有催菜,1代表催菜中
        /// </summary>
        public int sv_is_rouse { get; set; }
        /// <summary>
        /// 是否划菜,true代表划菜完成
        /// </summary>
        public bool sv_is_cross_food { get; set; }

        /// <summary>
        /// 商品加入购物车的顾客ID
        /// </summary>
        public int sv_shop_user_id { get; set; }

        /// <summary>
        /// 购物车商品状态
        /// </summary>
        public EnumShopCartProductState sv_shop_cart_state { get; set; }

        /// <summary>
        /// 商品的单价
        /// </summary>
        public decimal sv_product_unitprice { get; set; }

        /// <summary>
        /// 商品小结
        /// </summary>
        public decimal sv_product_total_money { get; set; }

        /// <summary>
        /// 购物车商品是否激活
        /// </summary>
        public bool sv_shop_cart_is_active { get; set; }
        /// <summary>
        /// 购物车商品操作类型
        /// </summary>
        public EnumOperateShopCardProductType OperateType { get; set; }

        /// <summary>
        /// 单个口味价格
        /// </summary>
        public decimal sv_taste_single_money { get; set; }

        /// <summary>
        ///商品显示的原价 = 原价 + 口味价 + 做法价 + 规格价
        /// </summary>
        public decimal sv_original_product_price { get; set; }

        /// <summary>
        /// product表的price
        /// </summary>
        public decimal product_price { get; set; }

        /// <summary>
        /// 订单商品的数据类型
        /// </summary>
        public int sv_order_product_data_type { get; set; }

        /// <summary>
        /// 签购商品,0代表未打印，1代表已经打印
        /// </summary>
        public int sv_product_print_status { get; set; }

        /// <summary>
        /// 是否全部退货
        /// </summary>
        public int sv_return_status { get; set; }

        /// <summary>
        /// 退货前数量
        /// </summary>
        public double sv_product_old_num { get; set; }

        /// <summary>
        /// 当前使用手机串码、IMEI号信息JSON
        /// </summary>
        public string sv_iemi_no_used { get; set; }

        /// <summary>
        /// 用餐等级
        /// </summary>
        public string sv_catering_grade { get; set; }

        /// <summary>
        /// 一口价合计(备份)
        /// </summary>
        public decimal product_total_bak { get; set; }

        /// <summary>
        /// 是否当前单品折扣金额不受整单折扣影响
        /// </summary>
        public bool iscalculate { get; set; }
        #endregion
        /// <summary>
        /// 服务费类型 0:普通服务费 1：阶梯服务费 
        /// </summary>
        public int sv_service_fee_type { get; set; }
    }
}
