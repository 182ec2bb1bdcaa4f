/*
 * Forwards kitchen-printing calls to a CateringKitchenPrinterDAL created with the BLL. The calls
 * read the printer-to-print-type associations, write print log rows, read pending print data by
 * status and age, and update log status by id. GetPendingPrintData and UpdatePrintLogStatus work
 * on the same log rows: one reads by status, and the other sets status on a single row.
 */
namespace Selvania.BLL
{
    using Selvania.DAL;
    using Selvania.IBLL;
    using Selvania.IDAL;
    using Selvania.Model;
    using global::Model;
    using global::Model.Catering;
    using System.Collections.Generic;

    /// <summary>
    /// Unlike most BLLs here, this one builds its DAL itself instead of taking one through a
    /// constructor.
    /// </summary>
    public class CateringKitchenPrinterBLL : ICateringKitchenPrinterBLL
    {
        private ICateringKitchenPrinterDAL _iCateringKitchenPrinterDAL = new CateringKitchenPrinterDAL();
        
        /// <summary>
        /// 得到打印机，厨房打印类型的关联信息
        /// </summary>
        /// <returns></returns>
        public List<kitchenPrinterAssociated> GetPrinterAssociated()
        {
            return _iCateringKitchenPrinterDAL.GetPrinterAssociated();
        }

        /// <summary>
        /// 添加打印日志
        /// </summary>
        /// <param name="printerData">打印数据实体</param>
        /// <returns></returns>

        public bool AddPrintLog(PrinterData printerData)
        {
            // The PrinterData entity is passed whole, and the bool reports the DAL's result.
            return _iCateringKitchenPrinterDAL.AddPrintLog(printerData);
        }

        /// <summary>
        /// 该表备份 
        /// </summary>
        /// <returns></returns>
        public bool UpdatePrintLogListStatus(int rowLength = 10)
        {
            // rowLength defaults to 10 and is passed through without bounds checks.
            return _iCateringKitchenPrinterDAL.UpdatePrintLogListStatus(rowLength);
        }

        /// <summary>
        /// 获取需要打印的数据
        /// </summary>
        /// <param name="status">所需要状态的数据</param>
        /// <param name="days">几天内的数据</param>
        /// <returns></returns>
        public List<PrinterData> GetPendingPrintData(int status = 1, int days = 1)
        {
            // The defaults ask for status 1 within 1 day. For example, GetPendingPrintData(2, 3)
            // asks the DAL for status-2 rows from the last three days.
            return _iCateringKitchenPrinterDAL.GetPendingPrintData(status, days);
        }

        /// <summary>
        /// 修改打印日志的状态
        /// </summary>
        /// <param name="id">打印日志表中数据的ID</param>
        /// <param name="status">修改后的状态</param>
        /// <returns></returns>
        public bool UpdatePrintLogStatus(long id, int status)
        {
            // id is a long, matching the log table key, and status is written as given with no
            // check on allowed values.
            return _iCateringKitchenPrinterDAL.UpdatePrintLogStatus(id, status);
        }

    }
}
