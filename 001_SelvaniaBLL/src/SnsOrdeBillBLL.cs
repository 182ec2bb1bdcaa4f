/*
 * Stores a payment record for an SMS order by passing the model to the injected ISnsOrdeBillDAL
 * and returning its success flag.
 */
using Selvania.IBLL;
using Selvania.IDAL;
using Selvania.Model;

namespace Selvania.BLL
{
    public class SnsOrdeBillBLL : ISnsOrdeBillBLL
    {
         /// <summary>
         /// Set only by the constructor and not null-checked.
         /// </summary>
         ISnsOrdeBillDAL dal;
         public SnsOrdeBillBLL(ISnsOrdeBillDAL idal)
        {
            this.dal = idal;
        }
        /// <summary>
        /// 新增一条订单支付记录
        /// </summary>
        /// <param name="model">Sns_ordebillModel</param>
        public bool InsertSns_ordebill(Sns_ordebillModel model)
        {
            return dal.InsertSns_ordebill(model);
        }

    }
}
