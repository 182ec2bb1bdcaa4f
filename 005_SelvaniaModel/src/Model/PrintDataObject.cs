/*
 * Holds the printing models. PrintDataObject exposes static lists and a flag shared by all code in
 * the process, while PrinterData, PrinterStatusData and PrinterWorkInfo describe a queued print
 * job, a printer's broken state and its last activity. PrinterData and PrinterStatusData identify
 * a printer by Ip and Port, PrinterWorkInfo by Ip alone. PrintModel and FormModel are loose
 * carriers of print settings and name/value pairs.
 */
using System;
using System.Collections.Generic;

namespace Model
{
    public  class PrintDataObject
    {
        /// <summary>
        /// All members are static, so every caller reads and writes the same lists; List&lt;T&gt;
        /// does not synchronise access itself, so code using them from several threads has to
        /// coordinate.
        /// </summary>
        public static bool PrinterIsBreak = false;
        /// <summary>
        /// Each list starts empty at type initialisation rather than null, so callers can add
        /// without a null check.
        /// </summary>
        public static List<PrinterStatusData> BreakPrinterList = new List<PrinterStatusData>();
        public static List<PrinterData> PrintDataList = new List<PrinterData>();
        public static List<PrinterData> PrintFailDataList = new List<PrinterData>();
        public static List<PrinterWorkInfo> PrinterWorkInfoList = new List<PrinterWorkInfo>();
        public static List<Int64> PrinterIdList = new List<Int64>();
        public static List<Int64> PrinterSuccessIdList = new List<Int64>();
        public static List<String> PrinterIpList = new List<String>();
    }

    /// <summary>
    /// 二次打印
    /// </summary>
    public class PrinterData
    {
        public Int64 Id { get; set; }
        public string Ip { get; set; }
        public int Port { get; set; }
        public int Times { get; set; }
        public byte[] PfData { get; set; }
        public string Name { get; set; }
        public DateTime LastTime { get; set; }
        public int FailCount { get; set; }
        public string JsonData { get; set; }
    }

    /// <summary>
    /// 打印机状态
    /// </summary>
    public class PrinterStatusData
    {
        public string Ip { get; set; }
        public int Port { get; set; }
        public bool IsBreak { get; set; }
    }

    /// <summary>
    /// 打印机工作情况
    /// </summary>
    public class PrinterWorkInfo
    {
        public string Ip { get; set; }
        public DateTime LastTime { get; set; }
        public bool IsWork { get; set; }
    }

    public class PrintModel
    {
        public int mo { get; set; }
        public bool yl { get; set; }
        public string bili { get; set; }
        public object[] valuse { get; set; }
        public bool xianzhe { get; set; }
        public int xiaopiao { get; set; }
    }

    public class FormModel
    {
        public string name { get; set; }

        public object value { get; set; }
    }
}
