/*
 * Declares writes for position commission settings. Each add or update takes a list of commission
 * rows together with the GroupingModel they belong to.
 */
using System;
using System.Collections.Generic;
using Selvania.Model;

namespace Selvania.IDAL
{
    public interface ICommissionDAL
    {
        bool AddPositionCommissioncon(List<sv_CommissionModel> commission, GroupingModel groupingmodel);
        bool UpdatePositionCommissioncon(List<sv_CommissionModel> commission, GroupingModel groupingmodel);
        /// <summary>
        /// Deletes by userid and groupingid rather than by commission row.
        /// </summary>
        bool DeletePositionCommissioncon(string userid, int groupingid);
    }
}
