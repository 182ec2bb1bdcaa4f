/*
 * Hashes text with MD5 over its UTF-8 bytes and returns the 16-byte digest as 32 lowercase hex
 * characters. A null input is hashed as an empty string.
 */
using System.Security.Cryptography;
using System.Text;

namespace Selvania.Common
{
    /// <summary>
    /// 加密
    /// </summary>
    public static class EncryptHelper
    {
        /// <summary>
        /// MD5 (UTF-8, 32位小写十六进制)
        /// </summary>
        public static string MD5Encrypt(string text)
        {
            using (var md5 = MD5.Create())
            {
                var bytes = md5.ComputeHash(Encoding.UTF8.GetBytes(text ?? string.Empty));
                var sb = new StringBuilder(32);
                foreach (var b in bytes) sb.Append(b.ToString("x2"));
                return sb.ToString();
            }
        }
    }
}
