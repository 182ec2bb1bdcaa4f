/*
 * Lists a user's version orders and counts them, choosing the source by ordertype. A value of 2
 * reads SNS orders and reshapes them as distributor orders; any other value reads version orders.
 * The list and count methods split on ordertype the same way, so a page and its total come from
 * the same source only when both get the same ordertype.
 */
using Selvania.IBLL;
using Selvania.IDAL;
using Selvania.Model;
using System;
using System.Collections.Generic;

namespace Selvania.BLL
{
    public class VersionOrderBLL : IVersionOrderBLL
    {
        IVersionOrderDAL vodal;
        ISnsOrderDAL snsdal;
        IUserInfoDAL usdal;
        public VersionOrderBLL(IVersionOrderDAL ivodal, ISnsOrderDAL isnsdal, IUserInfoDAL iusdal)
        {
            vodal = ivodal;
            snsdal = isnsdal;
            usdal = iusdal;
        }


        public List<sv_distributororder> GetVersionOrderlist(int pageSize, int pageIndex, string userid, int ordertype)
        {
            List<sv_distributororder> listorder = new List<sv_distributororder>(); ;
            if (ordertype == 2)
            {
                //sns订单获取

                List<Model.sv_distributororder> snsorder = snsdal.GetSnsirderlist(pageSize, pageIndex, userid);
                // A null or empty SNS result leaves listorder as the empty list created above, so
                // this branch never returns null.
                if (snsorder != null && snsorder.Count > 0)
                {
                    foreach (Model.sv_distributororder model in snsorder)
                    {
                        // The user is looked up once per order to fill in the mobile number. If no
                        // user is found, the order keeps the mobile value it already had.
                        var userinfo = usdal.Getuserinfo(model.user_id);
                        if (userinfo != null)
                        {
                            model.sv_ul_mobile = userinfo.sv_ul_mobile;

                        }
                        // Every status other than "待付款" (awaiting payment) takes the order date as
                        // the payment date. The status name is then copied into sv_dos_name as
                        // well.
                        if (model.sms_mealstatusName != "待付款")
                        {
                            model.sv_paymentdate = model.sv_do_date;
                        }
                        model.sv_dos_name = model.sms_mealstatusName;
                        listorder.Add(model);
                    }
                }
            }
            else
            {
                listorder = vodal.GetOrderlist(pageSize, pageIndex, userid);
            }

            return listorder;
        }
        public int GetVersionOrdercount(string userid, int ordertype)
        {
            if (ordertype == 2)
            {
                return snsdal.GetVersionSnsOrdercount(userid);
            }
            else
            {
                return vodal.GetOrdercount(userid);
            }

        }

        public DateTime getversioncorddate(string userid, int versionid)
        {
            return vodal.getversioncorddate(userid, versionid);
        }
    }
}
