/*
 * Business-layer facade for position commission settings. Each method that does work passes its
 * arguments unchanged to a CommissionDAL and returns that result, with no checks of its own.
 * Unlike the other classes in this layer, it builds its data-access objects itself instead of
 * receiving them through a constructor.
 */
using Selvania.DAL;
using Selvania.IBLL;
using Selvania.IDAL;
using Selvania.IDAL.Product;
using System.Collections.Generic;
using Selvania.Model;


namespace Selvania.BLL
{
    public class CommissionBLL : ICommissionBLL
    {
        /// <summary>
        /// This object is built inline when the class is constructed. The concrete CommissionDAL is
        /// therefore fixed, and callers cannot supply a different ICommissionDAL.
        /// </summary>
        private ICommissionDAL cdal = new CommissionDAL();
        private IProductDAL pdal = new ProductDAL();
        private IGroupingDAL dal = new GroupingDAL();
        public CommissionBLL()
        {
        }
        #region 职位提成


        /// <summary>
        /// 新增职位提成
        /// </summary>
        /// <param name="commission"></param>
        /// <param name="groupingmodel"></param>
        /// <returns></returns>
        public bool AddPositionCommissioncon(List<sv_CommissionModel> commission, GroupingModel groupingmodel)
        {
            // The commission rows and the grouping are handed over together in one call. Whether
            // they are saved as a single unit is up to the data layer.
            return cdal.AddPositionCommissioncon(commission, groupingmodel);
        }

        /// <summary>
        /// 修改职位提成
        /// </summary>
        /// <returns></returns>
        public bool UpdatePositionCommissioncon(List<sv_CommissionModel> commission, GroupingModel groupingmodel)
        {
            return cdal.UpdatePositionCommissioncon(commission, groupingmodel);
        }


        /// <summary>
        /// 删除职位提成
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="groupingid"></param>
        /// <returns></returns>
        public bool DeletePositionCommissioncon(string userid, int groupingid)
        {
            // userid and groupingid are passed as given. Nothing here checks that groupingid is
            // positive or that userid is non-empty.
            return cdal.DeletePositionCommissioncon(userid, groupingid);
        }

        /// <summary>
        /// 职位提成列表
        /// </summary>
        /// <returns></returns>
        public List<sv_CommissionConfigModel> GetPositionCommissionconlist(string user_id, int positionid,string configtype)
        {
            return null;
        }



        #endregion
    }
}
