using Selvania.IBLL;
using Selvania.IDAL;
using Selvania.Model;
using System.Collections.Generic;

namespace Selvania.BLL
{
    /// <summary>
    /// Pass-through layer for expenses and expense categories. Every where string is forwarded
    /// verbatim, so callers build the filter text and nothing here inspects it.
    /// </summary>
    public class ExpenditureBLL : IExpenditureBLL
    {
        IExpenditureDal Dal;
        public ExpenditureBLL(IExpenditureDal iDal)
        {
            this.Dal = iDal;
        }
        /// <summary>
        /// 删除指定类别下的支出信息
        /// </summary>
        /// <param name="ecategoryid">类别Id</param>
        /// <returns></returns>
        public int DelE_expenditureByEid(int ecategoryid)
        {
            // Deletes the expense records under one category id and returns whatever int the DAL
            // reports.
            return Dal.DelE_expenditureByEid(ecategoryid);
        }

        /// <summary>
        /// 查询指定类别下的支出信息
        /// </summary>
        /// <param name="ecategoryid">类别Id</param>
        /// <returns></returns>
        public int GetE_expenditureByEid(int ecategoryid)
        {
            // Despite the name, this returns an int from the DAL rather than the records.
            return Dal.GetE_expenditureByEid(ecategoryid);
        }

        /// <summary>
        /// 添加类别信息
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public int AddExpenditureCalss(ecategory model)
        {
            return Dal.AddExpenditureCalss(model);
        }

        /// <summary>
        /// 获取支出类别信息
        /// </summary>
        /// <param name="where"></param>
        /// <returns></returns>
        public List<ecategory> Getecateory(string where)
        {
            return Dal.Getecateory(where);
        }

        /// <summary>
        /// 获取饼状图的数据
        /// </summary>
        /// <param name="where"></param>
        /// <param name="beginDate"></param>
        /// <param name="endDate"></param>
        /// <returns></returns>
        public List<ecategory> GetCategoryCartogram(string where, string beginDate, string endDate)
        {
            return Dal.GetCategoryCartogram(where, beginDate, endDate);
        }

        //获取饼状图的数据
        public List<ecategory> GetCategoryCartogramByDay(string where, string beginDate, string endDate, string day)
        {
            // Same inputs as GetCategoryCartogram plus day, which is forwarded as a string without
            // parsing.
            return Dal.GetCategoryCartogramByDay(where, beginDate, endDate, day);
        }

        /// <summary>
        /// 添加支出信息
        /// </summary>
        /// <param name="Model"></param>
        /// <returns></returns>
        public int Addexpenditure(e_expenditure Model)
        {
            return Dal.Addexpenditure(Model);
        }

        /// <summary>
        /// 获取支出信息账条数
        /// </summary>
        /// <param name="where"></param>
        /// <returns></returns>
        public decimal[] GetexpenditureCount(string where)
        {
            // The layout of the returned decimal array is set by the DAL.
            return Dal.GetexpenditureCount(where);
        }
        /// <summary>
        /// 获取支出信息账清单
        /// </summary>
        /// <param name="where"></param>
        /// <param name="top"></param>
        /// <param name="page"></param>
        /// <returns></returns>
        public List<e_expenditure> GetexpenditureList(string where, int top, int page)
        {
            // GetexpenditureList and GetexpenditurePageList share a signature but call different
            // DAL queries. top and page pass through unchanged.
            return Dal.GetexpenditureList(where, top, page);
        }

        /// <summary>
        /// 支出记录分页
        /// </summary>
        /// <param name="where"></param>
        /// <param name="top"></param>
        /// <param name="page"></param>
        /// <returns></returns>
        public List<e_expenditure> GetexpenditurePageList(string where, int top, int page)
        {
            return Dal.GetexpenditurePageList(where, top, page);
        }
        /// <summary>
        /// 获取第N笔支出记录的日期和序号
        /// </summary>
        /// <param name="where"></param>
        /// <returns></returns>
        public e_expenditure GetexpenditureNoe(string where)
        {
            return Dal.GetexpenditureNoe(where);
        }
        /// <summary>
        /// 删除支出记录
        /// </summary>
        /// <param name="where"></param>
        /// <returns></returns>
        public int Deleteexpenditure(string where)
        {
            // The where text alone decides which expense rows are deleted.
            return Dal.Deleteexpenditure(where);
        }
        /// <summary>
        /// 获取12种类型的总数
        /// </summary>
        /// <param name="where"></param>
        /// <returns></returns>
        public e_categoretool Get12Count(string where)
        {
            return Dal.Get12Count(where);
        }
        /// <summary>
        /// 删除分类
        /// </summary>
        /// <param name="where"></param>
        /// <returns></returns>
        public int Deletecategory(string where)
        {
            // The where text alone decides which categories are deleted. It is unrelated to the
            // id-based DelE_expenditureByEid.
            return Dal.Deletecategory(where);
        }
    }
}
