/*
 * Query filter for online catering orders that adds delivery, distribution and payment enum
 * filters to the paging and date fields of CommonQueryModel.
 */
namespace Selvania.Model
{
    public class CateringOnlineQueryModel : CommonQueryModel
    {
        public EnumDistributionStatus DistributionStatus { get; set; }//外卖订单状态
        public EnumDistributionType DistributionType { get; set; }//配送状态
        public EnumOnlinePayType OnlinePayType { get; set; }//支付方式
        public EnumOnlinePaymentStatus OnlinePaymentStatus { get; set; }//支付状态

    }
}
