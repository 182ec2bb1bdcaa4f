using System;

namespace Selvania.Model
{
    /// <summary>
    /// 美团外卖取得订单条件
    /// </summary>
    public class QueryTakeOutFoodInfoModel : CommonQueryModel
    {
        /// <summary>
        /// Gets or sets the type of the Take Out Food.
        /// </summary>
        /// <value>
        /// The type of the Take Out Food.
        /// </value>
        public EnumTakeOutFoodType TakeOutFoodType { get; set; }

        /// <summary>
        /// 美团外卖配送状态
        /// </summary>
        public EnumMeiTuanStatus MeiTuanStatus { get; set; }

        /// <summary>
        /// Gets or sets Notify Type.
        /// </summary>
        public EnumNotifyType NotifyType { get; set; }

        /// <summary>
        /// Gets or sets the APIOrderStatus.
        /// </summary>
        public EnumAPIOrderStatus APIOrderStatus { get; set; }

    }

    /// <summary>
    /// 外卖订单查询条件模型
    /// </summary>
    public class QueryTakeOutFoodOrderModel : CommonQueryModel
    {
        /// <summary>
        /// 需要的条数
        /// </summary>
        public int OrderTotal { get; set; }

        /// <summary>
        /// Gets or sets the type of the Take Out Food.
        /// </summary>
        /// <value>
        /// The type of the Take Out Food.
        /// </value>
        public EnumTakeOutFoodType TakeOutFoodType { get; set; }
    }

}
