/*
 * Connects the kitchen-printer screens to a remote server and keeps a local print log in SQLite.
 * The server methods add the session token to each request URL, send it through HttpUtils, and
 * either return the CheckResult or parse its values into a list. The local_print_log table works
 * as a print queue. AddPrintLog inserts a row holding the full PrinterData as JSON, and
 * UpdatePrintLogListStatus moves a batch of status-0 rows to status 1. GetPendingPrintData reads
 * recent rows of one status back into PrinterData objects, and UpdatePrintLogStatus records each
 * outcome and raises a counter.
 */
using Selvania.Common;
using Selvania.IDAL;
using Selvania.Model;
using Model;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Linq;

namespace Selvania.DAL
{
    /// <summary>
    /// 厨房打印机服务
    /// </summary>
    public class CateringKitchenPrinterDAL : ICateringKitchenPrinterDAL
    {

        /// <summary>
        /// 删除打印机
        /// </summary>
        /// <param name="printerId">打印机ID</param>
        /// <returns></returns>
        public CheckResult DeleteCateringKitchenPrinter(int printerId)
        {
            // The token and printerId go in the query string and the body is empty; the server's
            // CheckResult is returned unchanged.
            var model = global::DAL.HttpUtils.Post("/api/Login/DeleteCateringKitchenPrinter" + "?key=" + Global.Setting.Token + "&printerId=" + printerId, "", "");
            return model;
        }

        /// <summary>
        /// 判断打印机名称是否已存在
        /// </summary>
        /// <param name="name">打印机名称</param>
        /// <param name="printerId">打印机Id</param>
        /// <param name="userId">用户Id</param>
        /// <returns></returns>
        public bool ExistsCateringKitchenPrinterByName(int printerId, string userId, string name)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// 根据用户Id 获取 厨房打印机列表
        /// </summary>
        /// <param name="userId">用户Id</param>
        /// <returns></returns>
        public List<CateringKitchenPrinterModel> GetCateringKitchenPrinterListByUserId(string userId)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// 根据打印机Id，获取打印机信息
        /// </summary>
        /// <param name="printerId">打印机Id</param>
        /// <param name="userId">操作人Id</param>
        /// <returns></returns>
        public CateringKitchenPrinterModel GetCateringKitchenPrinterModelById(int printerId, string userId)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// 获取打印机列表
        /// </summary>
        /// <returns></returns>
        public List<CateringKitchenPrinterModel> GetCateringKitchenPrinterPageListByUserId()
        {
            CheckResult checkResult = global::DAL.HttpUtils.Get("/api/Login/GetCateringKitchenPrinterPageList" + "?key=" + Global.Setting.Token);
            // There are three outcomes: null when the call fails or carries no values, an empty
            // list when the values cannot be parsed, and otherwise the parsed list. Callers must
            // therefore treat null and empty as different cases.
            if (checkResult.succeed == true && checkResult.values != null)
            {
                try
                {
                    // The values are turned into text with ToString and then parsed as JSON, so
                    // this depends on ToString producing JSON text.
                    return JsonConvert.DeserializeObject<List<CateringKitchenPrinterModel>>(checkResult.values.ToString());
                }
                catch { return new List<CateringKitchenPrinterModel>(); }
            }
            return null;
        }

        /// <summary>
        /// 根据用户ID和查询参数获取打印机数量
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="seachStr"></param>
        /// <returns></returns>
        public int GetCateringKitchenPrinterTotal(string userId, string seachStr)
        {
            throw new NotImplementedException();
        }
        /// <summary>
        /// 操作厨房打印机（1新增0修改）
        /// </summary>
        /// <param name="model">打印机信息模型</param>
        /// <returns></returns>
        public CheckResult OperateCateringKitchenPrinter(CateringKitchenPrinterModel model)
        {
            CheckResult checkResult = new CheckResult();
            // The model is sent as the JSON body, and the same endpoint handles both adding and
            // editing. The CheckResult created on the previous line is replaced by the server's
            // result.
            checkResult = global::DAL.HttpUtils.Post("/api/Login/OperateCateringKitchenPrinter" + "?key=" + Global.Setting.Token, JsonConvert.SerializeObject(model), "");
            return checkResult;
        }

        /// <summary>
        /// 快速设置菜品
        /// </summary>
        /// <param name="OperateInfo">操作信息模型</param>
        /// <returns></returns>
        public CheckResult RapidSetProcut(RapidSetProcutModel OperateInfo)
        {
            // The serialized operation model is posted to the Print endpoint with the token, and
            // the result is returned as it came back.
            CheckResult checkResult = global::DAL.HttpUtils.Post("Print/RapidSetProcut" + "?key=" + Global.Setting.Token, JsonConvert.SerializeObject(OperateInfo), "");
            return checkResult;
        }

        /// <summary>
        /// 获取所有打印信息
        /// </summary>
        /// <returns></returns>
        public List<global::Model.Catering.kitchenPrinterAssociated> GetPrinterAssociated() {
            CheckResult checkResult = global::DAL.HttpUtils.Get("Print/GetPrinterAssociated" + "?key=" + Global.Setting.Token);
            // Follows the same null / empty / parsed pattern as the printer list above.
            if (checkResult.succeed == true && checkResult.values != null)
            {
                try
                {
                    return JsonConvert.DeserializeObject<List<global::Model.Catering.kitchenPrinterAssociated>>(checkResult.values.ToString());
                }
                catch { return new List<global::Model.Catering.kitchenPrinterAssociated>(); }
            }
            return null;
        }
        public bool AddPrintLog(PrinterData printerData)
        {
            string strSql = string.Empty;
            // Every value is written as a quoted literal, and text fields pass through
            // EscapeSqlValue first. Times, FailCount and SuccessCount start at 0. LastTime
            // receives null, which string.Format renders as an empty string. CreateTime uses the
            // text format that GetPendingPrintData compares against.
            strSql = string.Format("insert into local_print_log (Ip,Port,Times,PfDataString,Name,LastTime,FailCount,Status,CreateTime,JsonData,SuccessCount)values ('{0}','{1}','{2}','{3}','{4}','{5}','{6}','{7}','{8}','{9}','{10}');",
                EscapeSqlValue(printerData.Ip), printerData.Port, 0, EscapeSqlValue(printerData.PfData), EscapeSqlValue(printerData.Name), null, 0, (int)LogStatus.Create, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                EscapeSqlValue(JsonConvert.SerializeObject(printerData)),0);
            int result = LANServerHelper.ExecuteNonQuery(strSql, CommandType.Text);
            // True only when ExecuteNonQuery reports at least one inserted row.
            return result > 0 ? true : false;
        }

        private static string EscapeSqlValue(object value)
        {
            // Single quotes are doubled, so O'Hara becomes O''Hara and is stored as O'Hara; null
            // passes through as null.
            return value == null ? null : value.ToString().Replace("'", "''");
        }

        public bool UpdatePrintLogListStatus(int rowLength = 10)
        {
            // The subquery takes the lowest ids still at Status 0, up to rowLength, and sets them
            // to 1. For example, with 25 waiting rows and the default of 10, only the 10 oldest
            // change. Returns false when no rows are waiting.
            string strSql = "update local_print_log set Status=1 WHERE id in (SELECT id from local_print_log where Status=0 order by id limit " + rowLength + ");";
            int result = SQLiteHelper.ExecuteNonQuery(strSql, CommandType.Text);
            return result > 0 ? true : false;
        }

        public List<PrinterData> GetPendingPrintData(int status = (int)LogStatus.ExecutingPrint, int hours = 1)
        {
            List<PrinterData> list = new List<PrinterData>();
            string sql = "select id,JsonData from local_print_log where Status=" + status;

            if (hours > 0)
            {
                // CreateTime is stored as "yyyy-MM-dd HH:mm:ss" text, so comparing strings orders
                // the rows by time. At 14:30 with hours=1, the cutoff is 13:30:00 on the same day.
                // When hours is 0 or less, the time filter is left out.
                sql += " and CreateTime>='" + DateTime.Now.AddHours(-hours).ToString("yyyy-MM-dd HH:mm:ss") + "' ";
            }
            sql += " order by id;";

            DataTable ds = LANServerHelper.ExecuteDataTable(sql, CommandType.Text);
            if (ds != null && ds.Rows.Count > 0)
            {
                for (int i = 0; i < ds.Rows.Count; i++)
                {
                    // Rows whose JsonData is null, or whose id is not positive, are skipped.
                    if ((ds.Rows[i][1] != DBNull.Value) && Convert.ToInt64(ds.Rows[i][0].ToString()) > 0)
                    {
                        PrinterData pd = JsonConvert.DeserializeObject<PrinterData>(ds.Rows[i][1].ToString());
                        // The row's id column overrides any Id stored in the JSON, so a later
                        // UpdatePrintLogStatus call targets this exact row.
                        pd.Id = Convert.ToInt64(ds.Rows[i][0].ToString());
                        list.Add(pd);
                    }
                }
            }

            // Returns an empty list, not null, when no rows match.
            return list;
        }

        public bool UpdatePrintLogStatus(long id, int status)
        {
            int failCount = 0, successCount = 0;

            // Only PrintSuccess counts as a success; every other status adds one to FailCount.
            if (status == (int)LogStatus.PrintSuccess)
                successCount = 1;
            else
                failCount = 1;

            // Only rows whose current Status is 1 or 2 are updated; any other row is left alone,
            // and the method returns false. For example, passing PrintSuccess for a row at Status
            // 1 sets its new status and raises SuccessCount by 1.
            string sql = string.Format("update local_print_log set Status={0}, FailCount = FailCount + " + failCount + ",SuccessCount=SuccessCount+" + successCount + " WHERE id = {1} and (Status=1 or Status=2); ", status,id);
            int result = SQLiteHelper.ExecuteNonQuery(sql, CommandType.Text);
            return result > 0 ? true : false;
        }


    }
}
