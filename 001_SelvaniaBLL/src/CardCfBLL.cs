/*
 * Reads a user's card configuration and saves changes to it. Each call goes straight to the
 * card-config DAL given to the constructor, and the DAL's result is returned as is.
 */
using Selvania.Model;
using Selvania.IDAL;
using Selvania.IBLL;

namespace Selvania.BLL
{
    public class CardCfBLL : ICardCfBLL
    {
        ICardCfDAL dal;
        public CardCfBLL(ICardCfDAL idal)
        {
            dal = idal;
        }
        public card_configuration GetCard_Cfinfo(string User_Id)
        {
            return dal.GetCard_Cfinfo(User_Id);
        }
        public int Operate_Card_configuration(Card_configurationModel model)
        {
            return dal.Operate_Card_configuration(model);
        }
    }
}
