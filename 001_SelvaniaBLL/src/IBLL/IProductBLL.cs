using System.Collections.Generic;
using Selvania.Model;

namespace Selvania.IBLL
{
    /// <summary>
    /// 产品业务接口
    /// </summary>
    public interface IProductBLL
    {
        /// <summary>
        /// 获取当前用户信息
        /// </summary>
        /// <returns></returns>
        sv_userconfig GetUserPage();

        /// <summary>
        /// 结算
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        CheckResult Post_settle(order_list list);

        /// <summary>
        /// 创建挂单
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        CheckResult Post_guadan(without_list list);

        /// <summary>
        /// 反结算
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        CheckResult AntiSettlement(without_list model);

        /// <summary>
        /// 操作产品自定义属性参数（新增/修改）
        /// </summary>
        /// <returns></returns>
        CheckResult OperateProductExtend(sv_product p);

        /// <summary>
        /// 获取商品列表
        /// </summary>
        /// <returns></returns>
        List<sv_product> GetSelectList();

        /// <summary>
        /// 寄件库存上下架
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="search"></param>
        /// <param name="totalPage"></param>
        /// <returns></returns>
        CheckResult GetMoveHotProductList(string userId, int pageIndex, int pageSize, string search, out int totalPage, string isn = "");

        /// <summary>
        /// 操作产品类别
        /// </summary>
        /// <param name="pc"></param>
        /// <returns></returns>
        CheckResult OperateProductCategory(sv_productcategory pc);

        /// <summary>
        /// 新增商品
        /// </summary>
        /// <returns></returns>
        CheckResult AddProduct(sv_product p, string operation = "");
    }
}
