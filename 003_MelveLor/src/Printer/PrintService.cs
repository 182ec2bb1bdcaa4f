/*
 * Builds the byte stream for a catering ticket from a DataModel's header, body and footer lines.
 * It starts with the printer init command. Each line with non-empty Content then gets an alignment
 * command, a font-size command, its GBK-encoded text and a line feed. Body rows are split on
 * commas and padded into columns using the widths in TitleList. The stream ends with a partial cut
 * and the cash-drawer command. If any step throws, the method returns the GBK text of the error
 * message instead of throwing.
 */
using Selvania.Model.Map;
using Selvania.Model;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Text;

namespace MelveLor.Printer
{
    /// <summary>
    /// 打印
    /// </summary>
    public class PrintService
    {
        /// <summary>
        /// Command arrays built once by the static initializer and shared by every call to
        /// jsonCateringParse.
        /// </summary>
        static byte[] b_init = PrinterCmdUtils.init_printer();
        static byte[] b_nextLine = PrinterCmdUtils.nextLine(1);
        /// <summary>
        /// b_next2Line is built with nextLine(1), the same argument as b_nextLine, so every printed
        /// line below ends with that one-step feed.
        /// </summary>
        static byte[] b_next2Line = PrinterCmdUtils.nextLine(1);
        static byte[] b_next3Line = PrinterCmdUtils.nextLine(3);
        static byte[] b_center = PrinterCmdUtils.alignCenter();
        static byte[] b_left = PrinterCmdUtils.alignLeft();
        static byte[] b_right = PrinterCmdUtils.alignRight();
        static byte[] b_breakPartial = PrinterCmdUtils.feedPaperCutPartial();

        /// <summary>
        /// Size commands 0 to 3; SetTextFontSize picks one per line, and index 0 is the fallback.
        /// </summary>
        static byte[] b_fontSizeSetBig = PrinterCmdUtils.fontSizeSetBig(0);
        static byte[] b_fontSizeSetBig_1 = PrinterCmdUtils.fontSizeSetBig(1);//小正常
        static byte[] b_fontSizeSetBig_2 = PrinterCmdUtils.fontSizeSetBig(2);
        static byte[] b_fontSizeSetBig_3 = PrinterCmdUtils.fontSizeSetBig(3);
        /// <summary>
        /// 格式化打印餐饮模板
        /// </summary>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public static byte[] jsonCateringParse(DataModel dataModel)
        {
            //以下是打印时要用的指令
            byte[] breakPartial = PrinterCmdUtils.feedPaperCutPartial();

            // Any exception in building the ticket, including a body row with more fields than
            // TitleList has entries, lands in the catch below and becomes printable error text.
            try
            {
                List<byte[]> ars = new List<byte[]>();//创建并使用 byte[] 对象的集合。
                byte[][] bytes = new byte[0][];

                #region Body
                /*****************************身体begin*****************************/
                ars.Add(b_init);

                //头
                foreach (var data in dataModel.HeaderList)
                {
                    // Lines whose Content is null or empty are skipped whole, so they add no
                    // alignment, size or feed bytes either.
                    if (!string.IsNullOrEmpty(data.Content))
                    {
                        // Alignment and size go before the text so the printer applies them to it;
                        // they are re-sent for every line rather than carried over.
                        SetAlign(ars, data);//设置对齐方式 

                        SetTextFontSize(ars, data);//设置文件字体大小

                        ars.Add(System.Text.Encoding.GetEncoding("gbk").GetBytes(data.Content));//打印内容

                        ars.Add(b_next2Line);//设置换行
                    }
                }

                //中间商品查询
                foreach (var data in dataModel.BodyList)
                {
                    if (!string.IsNullOrEmpty(data.Content))
                    {
                        SetAlign(ars, data);//设置对齐方式 

                        SetTextFontSize(ars, data);//设置文件字体大小

                        // Body rows go through SetGoodsText, which turns a comma-separated row
                        // into fixed-width columns.
                        ars.Add(System.Text.Encoding.GetEncoding("gbk").GetBytes(SetGoodsText(data, dataModel.TitleList)));//打印内容

                        ars.Add(b_next2Line);//设置换行
                    }
                }

                //结尾
                foreach (var data in dataModel.FooterList)
                {
                    if (!string.IsNullOrEmpty(data.Content))
                    {
                        SetAlign(ars, data);//设置对齐方式 

                        SetTextFontSize(ars, data);//设置文件字体大小

                        ars.Add(System.Text.Encoding.GetEncoding("gbk").GetBytes(data.Content));//打印内容

                        ars.Add(b_next2Line);//设置换行
                    }
                }

                ars.Add(breakPartial);
                // The cut is added before the drawer command, so the drawer command is the last
                // part of every successful ticket.
                ars.Add(PrinterCmdUtils.open_money());//打开钱箱
                 
                /*****************************身体end*****************************/
                #endregion

                var jsonString = JsonConvert.SerializeObject(ars);
                // Newtonsoft writes each byte[] as a base64 string and reads it back, turning the
                // List<byte[]> into the byte[][] that byteMerger takes.
                bytes = JsonConvert.DeserializeObject<byte[][]>(jsonString);

                return PrinterCmdUtils.byteMerger(bytes);
            }
            catch (Exception ex)
            {
                // The error ticket holds only the GBK text, with no init, feed or cut commands.
                byte[] str = System.Text.Encoding.GetEncoding("gbk").GetBytes("打印失败：" + ex.Message);
                List<byte[]> ars = new List<byte[]>();//创建并使用 byte[] 对象的集合。
                ars.Add(str);

                var jsonString = JsonConvert.SerializeObject(ars);
                byte[][] bytes = JsonConvert.DeserializeObject<byte[][]>(jsonString);

                return PrinterCmdUtils.byteMerger(bytes);
            }
        }

        /// <summary>
        /// Center and Right get their own commands; every other Align value falls to left
        /// alignment.
        /// </summary>
        private static void SetAlign(List<byte[]> ars, HeadDataLine data)
        {//设置对齐方式 
            if (data.Align == TextAlignEnum.Center)
            {
                ars.Add(b_center);
            }
            else if (data.Align == TextAlignEnum.Right)
            {
                ars.Add(b_right);
            }
            else
            {
                ars.Add(b_left);
            }
        }

        /// <summary>
        /// TextFontSize 1, 2 and 3 map to the matching commands; 0, negative values and anything
        /// above 3 get fontSizeSetBig(0).
        /// </summary>
        private static void SetTextFontSize(List<byte[]> ars, HeadDataLine data)
        {
            if (data.TextFontSize == 1)
            {
                ars.Add(b_fontSizeSetBig_1);
            }
            else if (data.TextFontSize == 2)
            {
                ars.Add(b_fontSizeSetBig_2);
            }
            else if (data.TextFontSize == 3)
            {
                ars.Add(b_fontSizeSetBig_3);
            }
            else
            {
                ars.Add(b_fontSizeSetBig);
            }
        }

        /// <summary>
        /// 获取商品的文本信息
        /// </summary>
        /// <param name="data"></param>
        /// <param name="titleList"></param>
        /// <returns></returns>
        private static string SetGoodsText(HeadDataLine data, List<HeadDataLine> titleList)
        {
            string str = "";
            if (data != null && !string.IsNullOrEmpty(data.Content))
            {
                // Field i is padded to titleList[i].Width with no separator between fields.
                // Example: "可乐,2,5.00" with widths 8, 4, 6 gives "可乐    2   5.00  ". A row with
                // more fields than titleList throws ArgumentOutOfRangeException.
                var classes = data.Content.Split(',');//获取内容的分隔格式
                for (int i = 0; i < classes.Length; i++)
                {
                    str += SetTextWidth(classes[i], titleList[i].Width);//设置名字文本的宽度
                }
            }
            return str;
        }

        /// <summary>
        /// 生成文本内容的字符串
        /// </summary>
        /// <param name="content"></param>
        /// <param name="length"></param>
        /// <returns></returns>
        private static string SetTextWidth(string content, int length)
        {
            string str = content;
            int len = GetLength(content);//获取字符所占实际长度
            // Text is never cut short: a field at or over its width passes through unchanged, and
            // an empty field is padded too. Example: "可乐" (4 columns) at width 8 gets 4 spaces.
            if (len < length)
            {
                for (int i = 0; i < length - len; i++)
                {
                    str += " ";
                }
            }
            return str;
        }

        #region 统计字符使用长度

        /// <summary>  
        /// 统计字符占有的字节长度  
        /// </summary>  
        /// <param name="str">要检测长度的字符串</param>  
        /// <returns></returns>  
        private static int GetLength(string str)
        {
            int lenTotal = 0;
            if (str.Length == 0) return 0;
            // ASCIIEncoding turns each non-ASCII char into '?' (byte 63), so such chars count 2
            // columns and ASCII chars count 1. For example, "可乐x" gives 5. A literal '?' in the
            // text is also counted as 2.
            System.Text.ASCIIEncoding ascii = new System.Text.ASCIIEncoding();
            byte[] bytes = ascii.GetBytes(str);//将字符组成的字符串转为byte格式

            for (int i = 0; i < bytes.Length; i++)
            {
                if (bytes[i] == 63)
                {//中文一般占有两个字符 byte值=63，英文数字1字节1个长度
                    lenTotal += 2;
                }
                else
                {
                    lenTotal++;
                }
            }
            return lenTotal;
        }
        #endregion
    }
}
