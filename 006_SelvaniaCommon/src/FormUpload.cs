using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;

namespace Selvania.Common
{
    /// <summary>
    /// multipart/form-data 上传与文件下载
    /// </summary>
    public static class FormUpload
    {
        private static readonly Encoding Encoding = Encoding.UTF8;

        /// <summary>
        /// 以 multipart/form-data 提交; 值为 FileParameter 的作为文件上传
        /// </summary>
        public static HttpWebResponse MultipartFormDataPost(string url, string userAgent, Dictionary<string, object> parameters)
        {
            var boundary = "----------" + Guid.NewGuid().ToString("N");
            var data = GetMultipartFormData(parameters, boundary);
            var request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = "POST";
            request.ContentType = "multipart/form-data; boundary=" + boundary;
            request.UserAgent = userAgent;
            request.ContentLength = data.Length;
            using (var stream = request.GetRequestStream())
            {
                stream.Write(data, 0, data.Length);
            }
            return (HttpWebResponse)request.GetResponse();
        }

        /// <summary>
        /// 下载文件到本地; 成功返回 null, 失败返回错误信息
        /// </summary>
        public static string DownloadFile(string url, string localPath)
        {
            try
            {
                using (var client = new WebClient())
                {
                    client.DownloadFile(url, localPath);
                }
                return null;
            }
            catch (Exception ex)
            {
                AppLogger.Error(ex.Message, ex);
                return ex.Message;
            }
        }

        private static byte[] GetMultipartFormData(Dictionary<string, object> parameters, string boundary)
        {
            using (var stream = new MemoryStream())
            {
                var first = true;
                foreach (var param in parameters)
                {
                    if (!first) Write(stream, "\r\n");
                    first = false;
                    var file = param.Value as FileParameter;
                    if (file != null)
                    {
                        Write(stream, string.Format("--{0}\r\nContent-Disposition: form-data; name=\"{1}\"; filename=\"{2}\"\r\nContent-Type: {3}\r\n\r\n",
                            boundary, param.Key, Path.GetFileName(file.FileName ?? param.Key), file.ContentType ?? "application/octet-stream"));
                        stream.Write(file.File, 0, file.File.Length);
                    }
                    else
                    {
                        Write(stream, string.Format("--{0}\r\nContent-Disposition: form-data; name=\"{1}\"\r\n\r\n{2}", boundary, param.Key, param.Value));
                    }
                }
                Write(stream, "\r\n--" + boundary + "--\r\n");
                return stream.ToArray();
            }
        }

        private static void Write(Stream stream, string text)
        {
            var bytes = Encoding.GetBytes(text);
            stream.Write(bytes, 0, bytes.Length);
        }

        /// <summary>
        /// 上传的文件
        /// </summary>
        public class FileParameter
        {
            public byte[] File { get; set; }
            public string FileName { get; set; }
            public string ContentType { get; set; }

            public FileParameter(byte[] file, string fileName)
            {
                File = file;
                FileName = fileName;
            }
        }
    }
}
