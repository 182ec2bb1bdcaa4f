/*
 * Declares insert, update and single read of Sns_orderModel keyed by the sms_orderid string, plus
 * a paged list and a count per user id.
 */
using System;
using System.Collections.Generic;
using Selvania.Model;

namespace Selvania.IDAL
{
    public interface ISnsOrderDAL
    {
        bool InsertSns_order(Sns_orderModel model);
        bool UpdateSns_order(string sms_orderid);
        Sns_orderModel GetSns_order(string sms_orderid);
        List<Model.sv_distributororder> GetSnsirderlist(int pageSize, int pageIndex, string userid);
        int GetVersionSnsOrdercount(string userid);
    }
}
