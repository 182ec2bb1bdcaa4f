using System;

namespace MelveLor.Printer
{
    /// <summary>
    /// ESC/POS 打印机指令
    /// </summary>
    public class PrinterCmdUtils
    {
        public const byte ESC = 27;    // 换码
        public const byte FS = 28;     // 文本分隔符
        public const byte GS = 29;     // 组分隔符
        public const byte DLE = 16;    // 数据连接换码
        public const byte EOT = 4;     // 传输结束
        public const byte ENQ = 5;     // 询问字符
        public const byte SP = 32;     // 空格
        public const byte HT = 9;      // 横向列表
        public const byte LF = 10;     // 打印并换行
        public const byte CR = 13;     // 归位键
        public const byte FF = 12;     // 走纸控制

        /// <summary>
        /// 初始化打印机 (ESC @)
        /// </summary>
        public static byte[] init_printer()
        {
            return new byte[] { ESC, 64 };
        }

        /// <summary>
        /// 换行 lineNum 次
        /// </summary>
        public static byte[] nextLine(int lineNum)
        {
            byte[] result = new byte[Math.Max(0, lineNum)];
            for (int i = 0; i < result.Length; i++)
            {
                result[i] = LF;
            }
            return result;
        }

        /// <summary>
        /// 左对齐 (ESC a 0)
        /// </summary>
        public static byte[] alignLeft()
        {
            return new byte[] { ESC, 97, 0 };
        }

        /// <summary>
        /// 居中对齐 (ESC a 1)
        /// </summary>
        public static byte[] alignCenter()
        {
            return new byte[] { ESC, 97, 1 };
        }

        /// <summary>
        /// 右对齐 (ESC a 2)
        /// </summary>
        public static byte[] alignRight()
        {
            return new byte[] { ESC, 97, 2 };
        }

        /// <summary>
        /// 字体大小 (GS ! n): 0 和 1 为正常, 2 为两倍宽高, 3 为三倍, 依此类推到 8
        /// </summary>
        public static byte[] fontSizeSetBig(int num)
        {
            byte realSize = 0;
            if (num >= 2 && num <= 8)
            {
                // 高 4 位为宽度倍数, 低 4 位为高度倍数 (各自从 0 起)
                var times = num - 1;
                realSize = (byte)((times << 4) | times);
            }
            return new byte[] { GS, 33, realSize };
        }

        /// <summary>
        /// 进纸并半切纸 (GS V 66 0)
        /// </summary>
        public static byte[] feedPaperCutPartial()
        {
            return new byte[] { GS, 86, 66, 0 };
        }

        /// <summary>
        /// 打开钱箱 (ESC p 0 60 255)
        /// </summary>
        public static byte[] open_money()
        {
            return new byte[] { ESC, 112, 0, 60, 255 };
        }

        /// <summary>
        /// 按顺序合并多个字节数组
        /// </summary>
        public static byte[] byteMerger(byte[][] byteList)
        {
            int length = 0;
            foreach (var bytes in byteList)
            {
                if (bytes != null) length += bytes.Length;
            }
            byte[] result = new byte[length];
            int index = 0;
            foreach (var bytes in byteList)
            {
                if (bytes == null) continue;
                Buffer.BlockCopy(bytes, 0, result, index, bytes.Length);
                index += bytes.Length;
            }
            return result;
        }
    }
}
