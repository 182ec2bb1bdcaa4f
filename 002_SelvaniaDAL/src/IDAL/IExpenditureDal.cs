/*
 * Declares data access for expenses and their categories: adding and deleting each, counts,
 * totals, paged lists, and category charts over a date range. Most calls take a raw where string.
 */
using System;
using System.Collections.Generic;
using Selvania.Model;

namespace Selvania.IDAL
{
    public interface IExpenditureDal
    {
        int AddExpenditureCalss(ecategory model);
        int Addexpenditure(e_expenditure Model);
        int DelE_expenditureByEid(int ecategoryid);
        int Deletecategory(string where);
        int Deleteexpenditure(string where);
        /// <summary>
        /// Get12Count returns an e_categoretool from a raw where string.
        /// </summary>
        e_categoretool Get12Count(string where);
        List<ecategory> GetCategoryCartogram(string where, string beginDate, string endDate);
        /// <summary>
        /// Takes the same range as GetCategoryCartogram plus a day string.
        /// </summary>
        List<ecategory> GetCategoryCartogramByDay(string where, string beginDate, string endDate, string day);
        int GetE_expenditureByEid(int ecategoryid);
        List<ecategory> Getecateory(string where);
        /// <summary>
        /// Returns several totals at once as a decimal array.
        /// </summary>
        decimal[] GetexpenditureCount(string where);
        List<e_expenditure> GetexpenditureList(string where, int top, int page);
        e_expenditure GetexpenditureNoe(string where);
        List<e_expenditure> GetexpenditurePageList(string where, int top, int page);
    }
}
