/*
 * Reads weights from a serial-port scale as a single shared instance. Start reopens the port from
 * user configuration. The DataReceived handler appends incoming text to a buffer under the sync
 * lock and cuts out each complete frame. Parse turns a frame into a kilogram weight and a stable
 * flag, stores them and raises Received on the UI thread. Stop detaches the handler, closes the
 * port and drops buffered text.
 */
using System;
using System.Globalization;
using System.IO.Ports;
using System.Text;
using System.Text.RegularExpressions;
using Selvania.Common;

namespace MelveLor.View.Controls
{
    /// <summary>
    /// 电子秤读数: 按用户配置 (Set_Hareware_Scale) 打开串口, 持续读取重量
    /// </summary>
    public sealed class ScalesReader
    {
        /// <summary>
        /// 单例
        /// </summary>
        public static ScalesReader Instance { get; } = new ScalesReader();

        /// <summary>
        /// Guards port and buffer, which both Start/Stop and the serial port's event thread touch.
        /// </summary>
        private readonly object sync = new object();
        private SerialPort port;
        private readonly StringBuilder buffer = new StringBuilder();
        private bool automaticDetermine;
        /// <summary>
        /// NaN never equals a weight, so the first reading always resets sameCount to 0.
        /// </summary>
        private double lastWeight = double.NaN;
        /// <summary>
        /// Counts repeats of the same weight: readings 1.2, 1.2, 1.2 give 0, 1, 2, and 2 marks the
        /// weight stable.
        /// </summary>
        private int sameCount;

        private ScalesReader() { }

        /// <summary>
        /// 收到读数 (重量 kg, 状态: 1 稳定, 0 不稳定)
        /// </summary>
        public event Action<double, int> Received;

        /// <summary>
        /// 最近的重量 (kg)
        /// </summary>
        public double Weight { get; private set; }

        /// <summary>
        /// 最近的状态: 1 稳定, 0 不稳定
        /// </summary>
        public int Status { get; private set; }

        /// <summary>
        /// 开始读取 (已在读取时按最新配置重新打开); 未启用电子秤时只停止
        /// </summary>
        public void Start()
        {
            // Closing any open port first lets Start reapply changed settings. It also leaves the
            // reader stopped when the scale is disabled or has no port name.
            Stop();
            if (!DataHelper.GetUserConfigIsEnable("Set_Hareware_Scale", "Set_Hareware_Scale_Type")) return;
            var portName = DataHelper.GetUserConfigValue("Set_Hareware_Scale", "Set_Hareware_Scale_Port");
            if (string.IsNullOrEmpty(portName)) return;
            int baud;
            // A missing, non-numeric, zero or negative baud setting falls back to 9600.
            if (!int.TryParse(DataHelper.GetUserConfigValue("Set_Hareware_Scale", "Set_Hareware_Scale_Baud"), out baud) || baud <= 0)
                baud = 9600;
            // Read once per Start, so a change to this setting takes effect only on the next
            // Start.
            automaticDetermine = DataHelper.GetUserConfigIsEnable("WeighingStableAutomaticDetermine", "WeighingStableAutomaticDetermine");
            // If Open throws, the error is logged and port goes back to null, so Stop and the
            // handler treat the reader as stopped.
            lock (sync)
            {
                try
                {
                    port = new SerialPort(portName, baud, Parity.None, 8, StopBits.One) { Encoding = Encoding.ASCII };
                    port.DataReceived += OnDataReceived;
                    port.Open();
                }
                catch (Exception ex)
                {
                    AppLogger.Error("打开电子秤串口失败", ex);
                    port = null;
                }
            }
        }

        /// <summary>
        /// 停止读取
        /// </summary>
        public void Stop()
        {
            lock (sync)
            {
                // Calling Stop when no port is open does nothing.
                if (port == null) return;
                try
                {
                    port.DataReceived -= OnDataReceived;
                    port.Close();
                }
                catch (Exception ex)
                {
                    AppLogger.Error("关闭电子秤串口失败", ex);
                }
                port = null;
                // Clearing the buffer keeps an unfinished frame from merging with data from the
                // next port that is opened.
                buffer.Clear();
            }
        }

        private void OnDataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            string text;
            lock (sync)
            {
                // Events that were already queued when Stop ran see a null port and are ignored.
                if (port == null) return;
                // A failed read drops this event without logging.
                try { text = port.ReadExisting(); }
                catch { return; }
                buffer.Append(text);
                text = buffer.ToString();
                // 一帧以回车或换行结束
                int end = text.LastIndexOfAny(new[] { '\r', '\n', (char)3 });
                if (end < 0)
                {
                    // With no terminator yet, text keeps accumulating. Past 1024 characters it is
                    // discarded, so a scale that never sends one can't grow the buffer without
                    // limit.
                    if (buffer.Length > 1024) buffer.Clear();
                    return;
                }
                // Everything up to the last terminator is consumed, and the tail after it stays
                // buffered as the start of the next frame. For example, "1.20kg\r\n1.2" yields
                // "1.20kg\r" and keeps "1.2".
                buffer.Remove(0, end + 1);
                text = text.Substring(0, end);
            }
            // Parse runs outside the lock, and the empty pieces between adjacent terminators are
            // skipped.
            foreach (var frame in text.Split(new[] { '\r', '\n', (char)3 }, StringSplitOptions.RemoveEmptyEntries))
                Parse(frame);
        }

        private void Parse(string frame)
        {
            // The first signed number in the frame is taken, allowing spaces after the sign: "+
            // 1.250kg" matches "+  1.250", which becomes "+1.250" once the spaces are removed.
            var match = Regex.Match(frame, @"[-+]?\s*\d+(\.\d+)?");
            if (!match.Success) return;
            double weight;
            // InvariantCulture makes the dot the decimal separator whatever the system culture.
            if (!double.TryParse(match.Value.Replace(" ", ""), NumberStyles.Float, CultureInfo.InvariantCulture, out weight)) return;
            // A frame containing g but not kg is read as grams, so "500 g" becomes 0.5 kg.
            if (frame.IndexOf("g", StringComparison.OrdinalIgnoreCase) >= 0 && frame.IndexOf("kg", StringComparison.OrdinalIgnoreCase) < 0)
                weight /= 1000;

            int status;
            if (automaticDetermine)
            {
                // 连续三次读数相同视为稳定
                sameCount = weight == lastWeight ? sameCount + 1 : 0;
                // With automatic detection on, a weight counts as stable only from its third
                // identical reading in a row.
                status = sameCount >= 2 ? 1 : 0;
            }
            else
            {
                // 秤发来的稳定标志: ST / S 为稳定, US / U 为不稳定
                status = frame.IndexOf("US", StringComparison.OrdinalIgnoreCase) >= 0 || frame.IndexOf('U') >= 0 ? 0 : 1;
            }
            // lastWeight is updated on every frame in both modes.
            lastWeight = weight;
            Weight = weight;
            Status = status;
            // Received is raised through DispatcherHelper on the UI thread, so handlers such as
            // Scales can update controls directly.
            DispatcherHelper.Invoke(() => Received?.Invoke(weight, status));
        }
    }
}
