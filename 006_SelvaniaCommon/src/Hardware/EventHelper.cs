using System;
using System.IO.Ports;
using System.Text;

namespace Selvania.Common
{
    /// <summary>
    /// 串口客显
    /// </summary>
    public class EventHelper
    {
        /// <summary>
        /// 在客显上显示金额
        /// </summary>
        /// <param name="portName">串口</param>
        /// <param name="baudRate">波特率</param>
        /// <param name="stopBits">停止位 (StopBits 的名称, 如 "One")</param>
        /// <param name="dataBits">数据位</param>
        /// <param name="type">指示灯: 0 全灭, 1 单价, 2 总计, 3 收款, 4 找零</param>
        /// <param name="text">显示的金额</param>
        public void CustomerDisplay(string portName, int baudRate, string stopBits, int dataBits, int type, string text)
        {
            try
            {
                using (var port = new SerialPort(portName, baudRate, Parity.None, dataBits, (StopBits)System.Enum.Parse(typeof(StopBits), stopBits, true)))
                {
                    port.Open();
                    var encoding = Encoding.ASCII;
                    // ESC @ 初始化, ESC s n 指示灯, ESC Q A 显示数字, CR 结束
                    var data = "\x1B@" + "\x1Bs" + type + "\x1BQA" + text + "\r";
                    var bytes = encoding.GetBytes(data);
                    port.Write(bytes, 0, bytes.Length);
                }
            }
            catch (Exception ex)
            {
                AppLogger.Error("客显输出失败：" + ex.Message, ex);
            }
        }
    }
}
