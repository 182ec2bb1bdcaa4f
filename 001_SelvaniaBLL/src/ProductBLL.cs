/*
 * Forwards product operations to one product data layer: settling and suspending orders, reversing
 * a settlement, product extension attributes, categories, listing and adding products. No method
 * here checks or changes its input. Each result is returned exactly as the data layer gives it.
 */
using Selvania.Common;
using Selvania.DAL;
using Selvania.IDAL;
using Selvania.IDAL.Product;
using Selvania.Model;
using Selvania.Model.NSortableTableResult;
using Selvania.Utility;
using System.Collections.Generic;
using System.Data.SqlClient;


namespace Selvania.BLL
{
    using Selvania.Common.Exceptions;
    using Selvania.Common.Helper;
    using Selvania.Common.Net;
    using Selvania.DAL.DBUtility;
    using Selvania.IBLL;

    /// <summary>
    /// 产品BLL实现
    /// </summary>
    public class ProductBLL : IProductBLL
    {
        /// <summary>
        /// The data layer is created with the instance, not passed in. Each instance therefore owns
        /// its own ProductDAL, and it cannot be swapped through a constructor.
        /// </summary>
        private readonly IProductDAL _iProductDal = new ProductDAL();
        /// <summary>
        /// 获取当前用户信息
        /// </summary>
        /// <returns></returns>
        public sv_userconfig GetUserPage()
        {
            return _iProductDal.GetUserPage();
        }
        /// <summary>
        /// Settles the given order list through the data layer and returns the data layer's check
        /// result.
        /// </summary>
        public CheckResult Post_settle(order_list list)
        {
            CheckResult ss = new CheckResult();
            ss = _iProductDal.Post_settle(list);
            return ss;
        }


        #region 挂单管理
        /// <summary>
        /// 创建挂单
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public CheckResult Post_guadan(without_list list)
        {
            // Creates a suspended order from the list. The returned check result carries success
            // or failure.
            return _iProductDal.Post_guadan(list);
        }

        /// <summary>
        /// 反结算
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public CheckResult AntiSettlement(without_list model)
        {
            // Reverses a settlement for the given order model.
            return _iProductDal.AntiSettlement(model);
        }
        #endregion 挂单管理

        #region 产品自定义属性参数
        /// <summary>
        /// 操作产品自定义属性参数（新增/修改）
        /// </summary>
        /// <returns></returns>
        public CheckResult OperateProductExtend(sv_product p)
        {
            return _iProductDal.OperateProductExtend(p);
        }
        #endregion

        #region
        public List<Model.sv_product> GetSelectList()
        {
            return _iProductDal.GetSelectList();
        }
        #endregion

        #region 判断库存上下架功能
        /// <summary>
        /// 寄件库存上下架
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="search"></param>
        /// <param name="totalPage"></param>
        /// <returns></returns>
        public CheckResult GetMoveHotProductList(string userId, int pageIndex, int pageSize, string search, out int totalPage, string isn = "")
        {
            // The data layer assigns totalPage. isn defaults to empty and is passed on as is.
            return _iProductDal.GetMoveHotProductList(userId, pageIndex, pageSize, search, out totalPage, isn);
        }

        #endregion

        #region 产品类别



        /// <summary>
        /// 操作产品类别
        /// </summary>
        /// <param name="pc"></param>
        /// <returns></returns>
        public CheckResult OperateProductCategory(sv_productcategory pc)
        {
            return _iProductDal.OperateProductCategory(pc);
        }
        #endregion

        #region 产品添加和删除 
        /// <summary>
        /// 新增商品
        /// </summary>
        /// <returns></returns>
        public CheckResult AddProduct(sv_product p, string operation = "")
        {
            // Adding a product goes to AddProductNew, with operation defaulting to empty.
            return _iProductDal.AddProductNew(p, operation);
        }
        #endregion

    }
}
