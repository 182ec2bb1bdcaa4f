using System;
using System.Runtime.InteropServices;
using System.Text;

namespace Selvania.Common
{
    /// <summary>
    /// URF 系列读写器 (M1 卡), 通过厂商 mwrf32.dll 访问; 卡号写在第 1 扇区第 4 块, 以十六进制字符保存
    /// </summary>
    public static class URFHelper
    {
        private const string Dll = "mwrf32.dll";
        private const int Sector = 1;
        private const int Block = 4;

        #region 厂商接口

        [DllImport(Dll)]
        private static extern int rf_init(short port, int baud);

        [DllImport(Dll)]
        private static extern short rf_exit(int icdev);

        [DllImport(Dll)]
        private static extern short rf_beep(int icdev, int msec);

        [DllImport(Dll)]
        private static extern short rf_card(int icdev, byte mode, out uint snr);

        [DllImport(Dll)]
        private static extern short rf_load_key_hex(int icdev, byte mode, byte secnr, [MarshalAs(UnmanagedType.LPStr)] string key);

        [DllImport(Dll)]
        private static extern short rf_authentication(int icdev, byte mode, byte secnr);

        [DllImport(Dll)]
        private static extern short rf_read_hex(int icdev, byte adr, StringBuilder data);

        [DllImport(Dll)]
        private static extern short rf_write_hex(int icdev, byte adr, [MarshalAs(UnmanagedType.LPStr)] string data);

        [DllImport(Dll)]
        private static extern short rf_changeb3(int icdev, byte secnr, byte[] keyA, byte b0, byte b1, byte b2, byte b3, byte bk, byte[] keyB);

        #endregion

        /// <summary>
        /// 检测读卡器
        /// </summary>
        public static IC4442Result URFCheckICDevice(short port = 0, int baud = 115200)
        {
            return Run(port, baud, icdev =>
            {
                rf_beep(icdev, 10);
                return Ok("读卡器连接正常");
            });
        }

        /// <summary>
        /// 读取卡号块 (Message 为两位长度 + 卡号)
        /// </summary>
        public static IC4442Result URFReadCardNo(string pwd, short port = 0, int baud = 115200)
        {
            return Run(port, baud, icdev =>
            {
                var fail = Open(icdev, pwd);
                if (fail != null) return fail;
                var data = new StringBuilder(64);
                if (rf_read_hex(icdev, Block, data) != 0) return Fail("读卡失败");
                rf_beep(icdev, 10);
                return Ok(data.ToString());
            });
        }

        /// <summary>
        /// 写入卡号块 (data 为十六进制数字串)
        /// </summary>
        public static IC4442Result URFWriteCardNo(string data, string pwd, short port = 0, int baud = 115200)
        {
            return Run(port, baud, icdev =>
            {
                var fail = Open(icdev, pwd);
                if (fail != null) return fail;
                if (rf_write_hex(icdev, Block, (data ?? string.Empty).PadRight(32, '0')) != 0) return Fail("写卡失败");
                rf_beep(icdev, 10);
                return Ok("写卡成功");
            });
        }

        /// <summary>
        /// 重置卡: 清空卡号块, 并把扇区密码恢复为出厂密码 FFFFFFFFFFFF
        /// </summary>
        public static IC4442Result URFResetICCard(string pwd, short port = 0, int baud = 115200)
        {
            return Run(port, baud, icdev =>
            {
                var fail = Open(icdev, pwd);
                if (fail != null) return fail;
                if (rf_write_hex(icdev, Block, new string('0', 32)) != 0) return Fail("清空卡数据失败");
                var key = new byte[] { 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF };
                if (rf_changeb3(icdev, Sector, key, 0, 0, 0, 1, 0, key) != 0) return Fail("重置卡密码失败");
                rf_beep(icdev, 10);
                return Ok("重置卡成功");
            });
        }

        /// <summary>
        /// 寻卡并验证扇区密码, 成功返回 null
        /// </summary>
        private static IC4442Result Open(int icdev, string pwd)
        {
            uint snr;
            if (rf_card(icdev, 1, out snr) != 0) return Fail("未检测到卡片");
            var key = string.IsNullOrEmpty(pwd) ? "FFFFFFFFFFFF" : pwd;
            if (rf_load_key_hex(icdev, 0, Sector, key) != 0) return Fail("装载密码失败");
            if (rf_authentication(icdev, 0, Sector) != 0) return Fail("卡密码错误");
            return null;
        }

        private static IC4442Result Run(short port, int baud, Func<int, IC4442Result> action)
        {
            return IC4442Result.Run(() => rf_init(port, baud), icdev => rf_exit(icdev), action);
        }

        private static IC4442Result Ok(string message)
        {
            return new IC4442Result { Success = true, Message = message };
        }

        private static IC4442Result Fail(string message)
        {
            return new IC4442Result { Success = false, Message = message };
        }
    }
}
