/*
 * Declares product data access in the IDAL.Product namespace: adding and extending products,
 * category operations, hot product paging, and calls taking without_list and order_list models.
 * Only signatures are given.
 */
using System;
using System.Collections.Generic;
using Selvania.Model;

namespace Selvania.IDAL.Product
{
    /// <summary>
    /// 数据访问类:商品
    /// </summary>
    public interface IProductDAL
    {
        Model.CheckResult AddProductNew(sv_product p, string operation="");
        Model.CheckResult AntiSettlement(Model.without_list model);
        /// <summary>
        /// totalPage is an out value, and isn is an empty string when omitted.
        /// </summary>
        Model.CheckResult GetMoveHotProductList(string category, int pageIndex, int pageSize, string search, out int totalPage, string isn = "");
        List<Model.sv_product> GetSelectList();
        sv_userconfig GetUserPage();
        Model.CheckResult OperateProductCategory(sv_productcategory pc);
        Model.CheckResult OperateProductExtend(sv_product p);
        Model.CheckResult Post_guadan(without_list model);
        Model.CheckResult Post_settle(Model.order_list list);
    }
}
