using System.Collections.Generic;

namespace Selvania.Model
{
    /// <summary>
    /// 收银口味做法查询MODEL
    /// </summary>
    public class CashierTasteChargingInfoModel
    {
        /// <summary>
        /// 做法列表
        /// </summary>
        public List<CateringChargingModel> ccmodel { get; set; }

        /// <summary>
        /// 口味做法对应列表
        /// </summary>
        public List<CateringChargingRelationModel> ccrmodel { get; set; }

        /// <summary>
        /// 口味列表
        /// </summary>
        public List<CateringTasteModel> ctmodel { get; set; }

        /// <summary>
        /// 口味对应商品列表
        /// </summary>
        public List<CateringTasteRelationModel> ctrmodel { get; set; }
    }
}
