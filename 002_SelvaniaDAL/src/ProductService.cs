/*
 * Wraps the product and order endpoints of a remote service as static calls. Each call builds a
 * relative URL with the caller's token as the key query parameter, sends a GET or a JSON POST
 * through HttpHelper, and reads back a CheckResult envelope. Every method folds the outcome into a
 * ResultInfo. A transport failure copies HttpHelper's message, a reply whose succeed flag is false
 * gets a fixed Chinese prefix plus ToErrorMsg, and only a successful reply sets IsSucc and, where
 * present, Data. The methods share no state, need no call order, and create a new HttpHelper per
 * call.
 */
using Selvania.Common;
using Selvania.Model;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;

namespace Selvania.DAL
{
    /// <summary>
    /// Holds no state; the token is passed into every method rather than stored.
    /// </summary>
    public static class ProductService
    {
        /// <summary>
        /// 获取一级分类
        /// </summary>
        /// <param name="token"></param>
        /// <param name="includeDisable"></param>
        /// <returns></returns>
        public static ResultInfo<List<ProductCategory>> GetFirstCategory(string token, bool includeDisable = false)
        {
            var result = new ResultInfo<List<ProductCategory>>();
            try
            {
                // bool.ToString yields "True" or "False", so the isall parameter carries that
                // text.
                string url = string.Format("/product/GetFirstCategory?key={0}&isall={1}", token, includeDisable.ToString());
                var cr = new HttpHelper().HttpGet<CheckResult>(url);
                // IsSucc false here means the HTTP call itself failed; its message is passed
                // through unchanged and Data stays unset.
                if (!cr.IsSucc)
                {
                    result.Msg = cr.Msg;
                    return result;
                }
                var checkResult = cr.Data;
                if (checkResult.succeed && checkResult.values != null)
                {
                    // values is converted to JArray through dynamic at run time, so a reply whose
                    // values is not an array throws here and ends in the catch block below, not
                    // the else branch.
                    dynamic x = checkResult.values;
                    JArray sy = x;
                    result.Data = sy.ParseJson<ProductCategory>();
                    result.IsSucc = true;
                    return result;
                }
                else
                {
                    result.Msg = "获取一级分类失败" + checkResult.ToErrorMsg();
                    return result;
                }
            }
            catch (Exception ex)
            {
                // The exception detail goes only to the log; the caller sees just the fixed
                // message, so failures must be diagnosed from the log.
                AppLogger.Error(ex.Message, ex);
                result.Msg = "获取一级分类期间，应用程序发生异常";
                return result;
            }
        }

        /// <summary>
        /// 根据Id获取二级分类
        /// </summary>
        /// <param name="token"></param>
        /// <param name="cid"></param>
        /// <param name="page"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public static ResultInfo<List<ProductCategory>> GetCategoryById(string token, int cid, int page, int count)
        {
            var result = new ResultInfo<List<ProductCategory>>();
            try
            {
                // page and count are sent exactly as given, with no range checks made on this
                // side.
                string url = string.Format("/product/GetCategoryById?key={0}&cid={1}&page={2}&count={3}", token, cid.ToString(), page.ToString(), count.ToString());
                var cr = new HttpHelper().HttpGet<CheckResult>(url);
                if (!cr.IsSucc)
                {
                    result.Msg = cr.Msg;
                    return result;
                }
                var checkResult = cr.Data;
                if (checkResult.succeed && checkResult.values != null)
                {
                    dynamic x = checkResult.values;
                    JArray sy = x;
                    result.Data = sy.ParseJson<ProductCategory>();
                    result.IsSucc = true;
                    return result;
                }
                else
                {
                    result.Msg = "获取二级分类失败" + checkResult.ToErrorMsg();
                    return result;
                }
            }
            catch (Exception ex)
            {
                AppLogger.Error(ex.Message, ex);
                result.Msg = "获取二级分类期间，应用程序发生异常";
                return result;
            }
        }

        /// <summary>
        /// 保存分类
        /// </summary>
        /// <param name="token"></param>
        /// <param name="category"></param>
        /// <returns></returns>
        public static ResultInfo<bool> SaveCategory(string token, ProductCategory category)
        {
            // This method and every one after it have no try/catch, so exceptions from
            // serialization, HttpHelper or value conversion reach the caller instead of becoming a
            // Msg.
            var result = new ResultInfo<bool>();
            string url = "/product/SaveCategory?key=" + token;
            // The category's ParentId decides the payload shape. With ParentId 5 and OnlineId 12
            // it sends productcategory_id 5, productsubcategory_id 12 and producttype_id -1. With
            // ParentId 0 and OnlineId 7 it sends productcategory_id 7, productsubcategory_id 0 and
            // producttype_id 0. Any ParentId of zero or less takes the second shape.
            var cr = new HttpHelper().HttpPost<CheckResult>(url, new sv_productcategory { productcategory_id = category.ParentId > 0 ? category.ParentId : category.OnlineId, productsubcategory_id = category.ParentId > 0 ? category.OnlineId : 0, producttype_id = category.ParentId > 0 ? -1 : 0, sv_pc_name = category.Name, user_id = category.UserId }.SerializeObject());
            if (!cr.IsSucc)
            {
                result.Msg = cr.Msg;
                return result;
            }
            var checkResult = cr.Data;
            // Only succeed is checked; any values in the reply are ignored, and Data is set to
            // true together with IsSucc.
            if (checkResult.succeed)
            {
                result.IsSucc = result.Data = true;
                return result;
            }
            else
            {
                result.Msg = "新增商品分类失败" + checkResult.ToErrorMsg();
                return result;
            }
        }

        /// <summary>
        /// 获取商品列表
        /// </summary>
        /// <param name="token"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="categoryIdOfFirst"></param>
        /// <param name="categoryIdOfSecond"></param>
        /// <param name="search"></param>
        /// <param name="isn"></param>
        /// <returns></returns>
        public static ResultInfo<Tuple<int, List<Product>>> GetProductList(string token,int pageIndex,int pageSize, int categoryIdOfFirst = -1, int categoryIdOfSecond = -1,string search=null, string isn = null)
        {
            var result = new ResultInfo<Tuple<int, List<Product>>>();
            try
            {
                // The -1 defaults for both category ids are sent literally, and string.Format
                // writes a null search or isn as empty text, so the server receives name= and isn=
                // with nothing after them.
                string url = string.Format("/product/GetProductPcCashierList?key={0}&pageIndex={1}&pageSize={2}&category={3}&producttype_id={4}&name={5}&isn={6}"
                    , token, pageIndex, pageSize, categoryIdOfFirst.ToString(), categoryIdOfSecond.ToString(), search,isn);
                var cr = new HttpHelper().HttpGet<CheckResult>(url);
                if (!cr.IsSucc)
                {
                    result.Msg = cr.Msg;
                    return result;
                }

                var checkResult = cr.Data;
                if (checkResult.succeed && checkResult.values != null)
                {
                    dynamic x = checkResult.values;
                    // Here values must be an object holding a list array and a total number, not a
                    // bare array as in the category calls.
                    JObject temp = x;
                    List<Product> list = temp.GetValue<JArray>("list").ParseJson<Product>();
                    // The server's total is multiplied by pageSize before it becomes the tuple's
                    // first item. For example, a total of 3 with a pageSize of 20 gives 60.
                    int total = pageSize*temp.GetValue<int>("total");

                    result.Data = new Tuple<int, List<Product>>(total, list);
                    result.IsSucc = true;
                    return result;
                }
                else
                {
                    result.Msg = "获取二级分类失败" + checkResult.ToErrorMsg();
                    return result;
                }
            }
            catch (Exception ex)
            {
                AppLogger.Error(ex.Message, ex);
                result.Msg = "获取商品列表期间，应用程序发生异常";
                return result;
            }
        }

        /// <summary>
        /// 反结算
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public static ResultInfo<long> AntiSettlement(string token,without_list model)
        {
            var result = new ResultInfo<long>();
            string url = "/Order/AntiSettlement?key="+token;
            // The whole without_list model is serialized with Json.NET's default settings, not
            // with the SerializeObject extension used by SaveCategory and AddProductNew.
            var cr = new HttpHelper().HttpPost<CheckResult>(url, Newtonsoft.Json.JsonConvert.SerializeObject(model));
            if (!cr.IsSucc)
            {
                result.Msg = cr.Msg;
                return result;
            }
            var checkResult = cr.Data;
            if (checkResult.succeed && checkResult.values != null)
            {
                // Convert.ToInt64 accepts a numeric value or a numeric string in values. A
                // non-numeric value throws, and that exception goes straight to the caller.
                result.Data = Convert.ToInt64(checkResult.values);
                result.IsSucc = true;
                return result;
            }
            else
            {
                result.Msg = "生成反结账单失败" + checkResult.ToErrorMsg();
                return result;
            }

        }

        /// <summary>
        /// 获取沽清商品列表
        /// </summary>
        /// <param name="token"></param>
        /// <returns></returns>
        public static ResultInfo<List<Product>> GetSelectList(string token)
        {
            var result = new ResultInfo<List<Product>>();
            string url = "/product/GetSelectList?key="+token;
            var cr = new HttpHelper().HttpGet<CheckResult>(url);
            if (!cr.IsSucc)
            {
                result.Msg = cr.Msg;
                return result;
            }
            var checkResult = cr.Data;
            // Only succeed is tested before the conversion below, so on success the reply's values
            // must be an array.
            if (checkResult.succeed)
            {
                dynamic x = checkResult.values;
                JArray sy = x;
                result.Data = sy.ParseJson<Product>();
                result.IsSucc = true;
                return result;
            }
            else
            {
                result.Msg = "获取沽清商品失败" + checkResult.ToErrorMsg();
                return result;
            }
        }

        /// <summary>
        /// 修改商品沽清情况
        /// </summary>
        /// <param name="token"></param>
        /// <param name="product"></param>
        /// <returns></returns>
        public static ResultInfo<bool> OperateProductExtend(string token, sv_product product)
        {
            var result = new ResultInfo<bool>();
            string url = "/product/OperateProductExtend?key="+token;
            var cr = new HttpHelper().HttpPost<CheckResult>(url, Newtonsoft.Json.JsonConvert.SerializeObject(product));
            if (!cr.IsSucc)
            {
                result.Msg = cr.Msg;
                return result;
            }
            var checkResult = cr.Data;
            // Data is not assigned here, unlike in SaveCategory and AddProductNew, so callers
            // should test IsSucc.
            if (checkResult.succeed)
            {
                result.IsSucc = true;
                return result;
            }
            else
            {
                result.Msg = "修改沽清商品失败" + checkResult.ToErrorMsg();
                return result;
            }
        }

        /// <summary>
        /// 新增或修改菜品
        /// </summary>
        /// <param name="token"></param>
        /// <param name="product"></param>
        /// <returns></returns>
        public static ResultInfo<bool> AddProductNew(string token,Product product)
        {
            var result = new ResultInfo<bool>();
            string url= "/product?key="+token;
            // The Product is first mapped to the service's sv_product shape by ToSvProduct and
            // then serialized. The same POST to /product is sent whatever the product's state, and
            // this code makes no add-or-update choice itself.
            string postData=product.ToSvProduct().SerializeObject();
            var cr = new HttpHelper().HttpPost<CheckResult>(url, postData); 
            if (!cr.IsSucc)
            {
                result.Msg = cr.Msg;
                return result;
            }
            var checkResult = cr.Data;
            if (checkResult.succeed)
            {
                result.IsSucc=result.Data = true;
                return result;
            }
            else
            {
                result.Msg = "添加或修改商品信息失败" + checkResult.ToErrorMsg();
                return result;
            }
        }
    }
}
