// Stand-in for the BarcodeLib package, which is not served here: only what the client uses.
using System;
using System.Drawing;
using ZXing;
using ZXing.Common;
using ZXing.Rendering;

namespace BarcodeLib
{
    /// <summary>
    /// 条码类型
    /// </summary>
    public enum TYPE
    {
        /// <summary>
        /// Code 128
        /// </summary>
        CODE128
    }

    /// <summary>
    /// 条码生成：编码交给 ZXing.Net
    /// </summary>
    public class Barcode : IDisposable
    {
        /// <summary>
        /// 按类型把 data 编码成 width x height 的条码图片（不带文字）
        /// </summary>
        public Image Encode(TYPE iType, string StringToEncode, Color ForeColor, Color BackColor, int Width, int Height)
        {
            var writer = new BarcodeWriter
            {
                Format = ToFormat(iType),
                Options = new EncodingOptions { Width = Width, Height = Height, PureBarcode = true },
                Renderer = new BitmapRenderer { Foreground = ForeColor, Background = BackColor }
            };
            return writer.Write(StringToEncode);
        }

        private static BarcodeFormat ToFormat(TYPE iType)
        {
            switch (iType)
            {
                case TYPE.CODE128:
                    return BarcodeFormat.CODE_128;
                default:
                    throw new ArgumentOutOfRangeException(nameof(iType), iType, null);
            }
        }

        /// <summary>
        /// 编码器不持有资源，返回的图片由调用方释放
        /// </summary>
        public void Dispose()
        {
        }
    }
}
