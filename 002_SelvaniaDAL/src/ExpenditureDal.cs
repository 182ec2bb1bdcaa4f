/*
 * Implements IExpenditureDal for expenditure categories and expenditure records, but every member
 * ignores its arguments and returns a constant. Count, add and delete methods give zero, and every
 * lookup, list or statistics method gives null. Callers therefore see no rows affected and no
 * data, and must check list, array and object results for null before use.
 */
using System.Collections.Generic;
using Dal;
using Selvania.IDAL;
using Selvania.Model;

namespace Selvania.DAL
{
    public class ExpenditureDal:IExpenditureDal
    {
        public int AddExpenditureCalss(ecategory model)
        {
            // Zero here reads as no row added for any category model.
            return 0;
        }

        public List<ecategory> Getecateory(string where)
        {
            return null;
        }

        public List<ecategory> GetCategoryCartogram(string where, string beginDate, string endDate)
        {
            return null;
        }

        public List<ecategory> GetCategoryCartogramByDay(string where, string beginDate, string endDate, string day)
        {
            return null;
        }

        public int Addexpenditure(e_expenditure Model)
        {
            return 0;
        }

        public int Deletecategory(string where)
        {
            return 0;
        }

        /// <summary>
        /// Returns a null array, so indexing the totals throws unless the caller checks first.
        /// </summary>
        public decimal[] GetexpenditureCount(string where)
        {
            return null;
        }

        public List<e_expenditure> GetexpenditureList(string where, int top, int page)
        {
            return null;
        }

        /// <summary>
        /// Gives null like the non-paged list, whatever top and page are.
        /// </summary>
        public List<e_expenditure> GetexpenditurePageList(string where, int top, int page)
        {
            return null;
        }

        public e_expenditure GetexpenditureNoe(string where)
        {
            return null;
        }

        public int Deleteexpenditure(string where)
        {
            return 0;
        }

        public e_categoretool Get12Count(string where)
        {
            return null;
        }

        /// <summary>
        /// Any lookup by category id reports zero expenditures.
        /// </summary>
        public int GetE_expenditureByEid(int ecategoryid)
        {
            return 0;
        }

        /// <summary>
        /// Reports zero rows deleted for any category id.
        /// </summary>
        public int DelE_expenditureByEid(int ecategoryid)
        {
            return 0;
        }
    }
}
