using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;

namespace Selvania.Common
{
    /// <summary>
    /// 串口
    /// </summary>
    public static class ComHelper
    {
        /// <summary>
        /// 本机串口名称列表
        /// </summary>
        public static List<string> GetComList()
        {
            return SerialPort.GetPortNames().OrderBy(q => q).ToList();
        }
    }
}
