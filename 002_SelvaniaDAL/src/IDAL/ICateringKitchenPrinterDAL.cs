/*
 * Declares storage for kitchen printer jobs. Print logs can be added, pending ones fetched, their
 * statuses updated singly or in batches, and printer associations read.
 */
using System;
using System.Collections.Generic;
using Model;
using Selvania.Common;
using Selvania.Model;

namespace Selvania.IDAL
{
    /// <summary>
    /// 厨房打印机服务
    /// </summary>
    public interface ICateringKitchenPrinterDAL
    {
        bool AddPrintLog(PrinterData printerData);
        /// <summary>
        /// Defaults are status = (int)LogStatus.ExecutingPrint and hours = 1.
        /// </summary>
        List<PrinterData> GetPendingPrintData(int status = (int)LogStatus.ExecutingPrint, int hours = 1);
        /// <summary>
        /// The type needs the global:: prefix because, inside namespace Selvania.IDAL, a bare Model
        /// would resolve to Selvania.Model before the root Model namespace.
        /// </summary>
        List<global::Model.Catering.kitchenPrinterAssociated> GetPrinterAssociated();
        /// <summary>
        /// rowLength defaults to 10.
        /// </summary>
        bool UpdatePrintLogListStatus(int rowLength = 10);
        bool UpdatePrintLogStatus(long id, int status);
    }
}
