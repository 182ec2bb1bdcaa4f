using System.IO;

namespace Selvania.Common
{
    /// <summary>
    /// 读取图片文件
    /// </summary>
    public static class GetImageToByteTooms
    {
        /// <summary>
        /// 读取文件的全部字节
        /// </summary>
        public static byte[] GetPictureData(string path)
        {
            return File.ReadAllBytes(path);
        }
    }
}
