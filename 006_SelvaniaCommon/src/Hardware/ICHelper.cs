using System;
using System.Runtime.InteropServices;
using System.Text;

namespace Selvania.Common
{
    /// <summary>
    /// 4442 接触式 IC 卡读写器, 通过厂商 mwrf32.dll 访问; 卡号以十六进制字符写在主存储区 32 字节起
    /// </summary>
    public static class ICHelper
    {
        private const string Dll = "mwrf32.dll";
        private const int Offset = 32;
        private const int Length = 16;

        #region 厂商接口

        [DllImport(Dll)]
        private static extern int ic_init(short port, int baud);

        [DllImport(Dll)]
        private static extern short ic_exit(int icdev);

        [DllImport(Dll)]
        private static extern short chk_4442(int icdev);

        [DllImport(Dll)]
        private static extern short csc_4442(int icdev, short len, byte[] password);

        [DllImport(Dll)]
        private static extern short srd_4442(int icdev, short offset, short len, byte[] data);

        [DllImport(Dll)]
        private static extern short swr_4442(int icdev, short offset, short len, byte[] data);

        #endregion

        /// <summary>
        /// 检测读卡器与卡片
        /// </summary>
        public static IC4442Result CheckICDevice(short port = 0, int baud = 9600)
        {
            return Run(port, baud, icdev => chk_4442(icdev) == 0 ? Ok("读卡器连接正常") : Fail("未检测到4442卡"));
        }

        /// <summary>
        /// 读卡号; needPwd 为 true 时先校验密码
        /// </summary>
        public static IC4442Result ReadICCardNo(string pwd, bool needPwd = false, short port = 0, int baud = 9600)
        {
            return Run(port, baud, icdev =>
            {
                if (chk_4442(icdev) != 0) return Fail("未检测到4442卡");
                if (needPwd && csc_4442(icdev, 3, ToBytes(pwd, 3)) != 0) return Fail("卡密码错误");
                var data = new byte[Length];
                if (srd_4442(icdev, Offset, Length, data) != 0) return Fail("读卡失败");
                var sb = new StringBuilder(Length * 2);
                foreach (var b in data) sb.Append(b.ToString("X2"));
                return Ok(sb.ToString());
            });
        }

        /// <summary>
        /// 校验密码后写卡号 (cardNo 为十六进制数字串)
        /// </summary>
        public static IC4442Result WriteICCardNo(string cardNo, string pwd, short port = 0, int baud = 9600)
        {
            return Run(port, baud, icdev =>
            {
                if (chk_4442(icdev) != 0) return Fail("未检测到4442卡");
                if (csc_4442(icdev, 3, ToBytes(pwd, 3)) != 0) return Fail("卡密码错误");
                if (swr_4442(icdev, Offset, Length, ToBytes(cardNo, Length)) != 0) return Fail("写卡失败");
                return Ok("写卡成功");
            });
        }

        /// <summary>
        /// 十六进制字符串转字节, 不足补 0, 空值为 FF
        /// </summary>
        private static byte[] ToBytes(string hex, int length)
        {
            var bytes = new byte[length];
            hex = string.IsNullOrEmpty(hex) ? new string('F', length * 2) : hex.PadRight(length * 2, '0');
            for (int i = 0; i < length; i++) bytes[i] = Convert.ToByte(hex.Substring(i * 2, 2), 16);
            return bytes;
        }

        private static IC4442Result Run(short port, int baud, Func<int, IC4442Result> action)
        {
            return IC4442Result.Run(() => ic_init(port, baud), icdev => ic_exit(icdev), action);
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
