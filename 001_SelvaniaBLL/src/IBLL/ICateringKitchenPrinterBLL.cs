using System.Collections.Generic;
using Model;
using Model.Catering;

namespace Selvania.IBLL
{
    /// <summary>
    /// 厨房打印业务接口
    /// </summary>
    public interface ICateringKitchenPrinterBLL
    {
        /// <summary>
        /// 得到打印机，厨房打印类型的关联信息
        /// </summary>
        /// <returns></returns>
        List<kitchenPrinterAssociated> GetPrinterAssociated();

        /// <summary>
        /// 添加打印日志
        /// </summary>
        /// <param name="printerData">打印数据实体</param>
        /// <returns></returns>
        bool AddPrintLog(PrinterData printerData);

        /// <summary>
        /// 该表备份
        /// </summary>
        /// <returns></returns>
        bool UpdatePrintLogListStatus(int rowLength = 10);

        /// <summary>
        /// 获取需要打印的数据
        /// </summary>
        /// <param name="status">所需要状态的数据</param>
        /// <param name="days">几天内的数据</param>
        /// <returns></returns>
        List<PrinterData> GetPendingPrintData(int status = 1, int days = 1);

        /// <summary>
        /// 修改打印日志的状态
        /// </summary>
        /// <param name="id">打印日志表中数据的ID</param>
        /// <param name="status">修改后的状态</param>
        /// <returns></returns>
        bool UpdatePrintLogStatus(long id, int status);
    }
}
