/*
 * Creates SMS orders, updates an order by its order id, and reads an order back, each by
 * forwarding to the injected ISnsOrderDAL.
 */
using Selvania.IBLL;
using Selvania.IDAL;
using Selvania.Model;

namespace Selvania.BLL
{
    public class SnsOrderBLL : ISnsOrderBLL
    {
        /// <summary>
        /// readonly, so the data layer given to the constructor stays fixed for the object's life.
        /// </summary>
        private  readonly ISnsOrderDAL dal;
        public SnsOrderBLL(ISnsOrderDAL idal)
        {
            this.dal = idal;
        }
        /// <summary>
        /// 新增短信订单
        /// </summary>
        /// <param name="model">Sns_orderModel</param>
        public bool InsertSns_order(Sns_orderModel model)
        {
            return dal.InsertSns_order(model);
        }

        /// <summary>
        /// 更改短信订单的状态
        /// </summary>
        /// <param name="sms_orderid"></param>
        public bool UpdateSns_order(string sms_orderid) 
        {
            // Only the order id is passed; what the update writes is decided by the data layer.
            return dal.UpdateSns_order(sms_orderid);
        }

        /// <summary>
        /// 获取指定状态的的订单
        /// </summary>
        /// <param name="sms_orderid"></param>
        public Sns_orderModel GetSns_order(string sms_orderid) 
        {
            return dal.GetSns_order(sms_orderid);
        }
    }
}
