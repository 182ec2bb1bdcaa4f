/*
 * Wraps the kitchen-printer endpoints of the remote API: reading printer configurations and
 * printer associations, deleting a printer, and adding or updating one. Most calls go through
 * HttpHelper, check its IsSucc and then the CheckResult's succeed flag, and copy the matching
 * message on either failure. Unlike the member calls, a successful response with null values is
 * not an error here; the list readers return an empty list instead. Only the two readers catch and
 * log exceptions. RapidSetProcut skips ResultInfo altogether and returns the raw CheckResult.
 */
using Selvania.Common;
using Selvania.Model;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;

namespace Selvania.DAL
{
    public static class PrintService
    {
        /// <summary>
        /// Reads the catering kitchen printer list. The values must be a JSON array, and each
        /// element becomes a model through the [*] path.
        /// </summary>
        public static ResultInfo<List<CateringKitchenPrinterModel>> GetPrinterModels(string token)
        {
            var result = new ResultInfo<List<CateringKitchenPrinterModel>>();

            try
            {
                string url = "/api/Login/GetCateringKitchenPrinterPageList?key=" + token;
                var temp = new HttpHelper().HttpGet<CheckResult>(url);
                if (!temp.IsSucc)
                {
                    result.Msg = temp.Msg;
                    return result;
                }
                var checkResult = temp.Data;
                if (!checkResult.succeed)
                {
                    result.Msg = checkResult.ToErrorMsg();
                    return result;
                }

                // A null payload gives an empty list rather than null. A payload that is not an
                // array makes the JArray cast throw, and that is reported through the catch.
                result.Data = ((dynamic)checkResult.values) == null
                    ? new List<CateringKitchenPrinterModel>()
                    : JsonEx.GetValues<CateringKitchenPrinterModel>((JArray)checkResult.values, "[*]");
                result.IsSucc = true;
            }
            catch (Exception e)
            {
                AppLogger.Error(e.Message, e);
                result.Msg = "获取打印机配置信息期间，应用程序发生错误";
            }
            return result;

        }


        /// <summary>
        /// 删除打印机
        /// </summary>
        public static ResultInfo<bool> DeletePrinterModel(string token, int printerId)
        {
            var result = new ResultInfo<bool>();

            // The printer id travels in the query string and the POST body is an empty string, so
            // the request identifies the printer by the id alone.
            var url = $"/api/Login/DeleteCateringKitchenPrinter?key={token}&printerId={printerId}";

            var temp = new HttpHelper().HttpPost<CheckResult>(url, string.Empty, null);
            if (!temp.IsSucc)
            {
                result.Msg = temp.Msg;
                return result;

            }
            var checkResult = temp.Data;
            if (!checkResult.succeed)
            {
                result.Msg = checkResult.ToErrorMsg();
                return result;
            }

            // Deletion depends only on succeed; the values are never inspected.
            result.IsSucc = result.Data = true;
            return result;
        }

        /// <summary>
        /// 添加或更新打印机
        /// </summary>
        public static ResultInfo<bool> OperateCateringKitchenPrinter(string token, CateringKitchenPrinterModel model)
        {
            var result = new ResultInfo<bool>();


            // One endpoint serves both adding and updating; the model is posted whole as JSON.
            // This method has no try/catch, so exceptions propagate.
            var url = "/api/Login/OperateCateringKitchenPrinter?key=" + token;

            var temp = new HttpHelper().HttpPost<CheckResult>(url, JsonConvert.SerializeObject(model)
                , null);

            if (!temp.IsSucc)
            {
                result.Msg = temp.Msg;
                return result;

            }
            var checkResult = temp.Data;
            if (!checkResult.succeed)
            {
                result.Msg = checkResult.ToErrorMsg();
                return result;
            }

            result.Data = result.IsSucc = true;
            return result;
        }

        /// <summary>
        /// Reads printer associations, applying the same empty-list rule for null values. The array
        /// is parsed by ModelConvertHelper.ParseJson instead of the JSON path helper that the
        /// printer list uses.
        /// </summary>
        public static ResultInfo<List<PrinterAssociation>> GetPrinterAssociated(string token)
        {
            ResultInfo<List<PrinterAssociation>> result = new ResultInfo<List<PrinterAssociation>>();
            try
            {
                string url = "Print/GetPrinterAssociated?key=" + token;

                var temp = new HttpHelper().HttpGet<CheckResult>(url);
                if (!temp.IsSucc)
                {
                    result.Msg = temp.Msg;
                    return result;
                }
                var checkResult = temp.Data;
                if (!checkResult.succeed)
                {
                    result.Msg = checkResult.ToErrorMsg();
                    return result;
                }
                result.Data = ((dynamic)checkResult.values) == null
                    ? new List<PrinterAssociation>()
                    : ModelConvertHelper.ParseJson<PrinterAssociation>((JArray)checkResult.values);
                result.IsSucc = true;
            }
            catch (Exception e)
            {
                AppLogger.Error(e.Message, e);
                result.Msg = "读取厨打方案期间，应用程序发生错误";
            }
            return result;

        }

        /// <summary>
        /// Uses the global DAL.HttpUtils helper and takes the token from Global.Setting instead of
        /// an argument. It sends an empty string as the third argument and returns the server's
        /// CheckResult without checking it, so all error handling falls to the caller.
        /// </summary>
        public static CheckResult RapidSetProcut(RapidSetProcutModel OperateInfo)
        {
            return global::DAL.HttpUtils.Post("Print/RapidSetProcut?key=" + Global.Setting.Token, JsonConvert.SerializeObject(OperateInfo), "");

        }

    }
}
