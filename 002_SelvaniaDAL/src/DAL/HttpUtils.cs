/*
 * Sends HTTP requests to the server and reads the JSON replies as CheckResult objects. Get, Post
 * and PostRetrunString first resolve a relative path with JoinUrl. Send then calls Request for the
 * raw response body and deserializes it. Any exception raised while requesting or parsing becomes
 * a failed result carrying the exception message, so callers check succeed instead of catching.
 * RestClient reuses Request but returns the raw body in values without parsing it.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using Newtonsoft.Json;
using Selvania.Common;
using Selvania.Model;

namespace DAL
{
    /// <summary>
    /// 服务器接口请求：相对地址拼在 Global.ServerUrl（或给定的地址）之后，返回的 JSON 读成 CheckResult
    /// </summary>
    public static class HttpUtils
    {
        /// <summary>
        /// GET 请求
        /// </summary>
        public static CheckResult Get(string url)
        {
            // Delegates with T = CheckResult, so succeed, values and errmsg come straight from the
            // server's JSON.
            return Get<CheckResult>(url);
        }

        /// <summary>
        /// GET 请求，返回的 JSON 读成 T；失败时 succeed 为 false，errmsg 为原因
        /// </summary>
        public static T Get<T>(string url) where T : CheckResult, new()
        {
            // The empty baseUrl makes JoinUrl fall back to Global.ServerUrl; GET writes no body,
            // but the JSON content type is still set.
            return Send<T>(JoinUrl("", url), HttpVerb.GET, null, "application/json");
        }

        /// <summary>
        /// POST 请求，body 为 JSON；baseUrl 为空时用 Global.ServerUrl
        /// </summary>
        public static CheckResult Post(string url, string data, string baseUrl = "")
        {
            return Send<CheckResult>(JoinUrl(baseUrl, url), HttpVerb.POST, data, "application/json");
        }

        /// <summary>
        /// POST 请求，values 中是服务器返回的字符串（如导出文件的路径）
        /// </summary>
        public static dynamic PostRetrunString(string url, string data, string baseUrl)
        {
            // Behaves exactly like Post; the dynamic return type changes only how callers bind to
            // the CheckResult it returns.
            return Post(url, data, baseUrl);
        }

        /// <summary>
        /// 拼接地址：绝对地址原样返回，相对地址（有无前导 '/' 皆可）接在 baseUrl 或 Global.ServerUrl 之后
        /// </summary>
        private static string JoinUrl(string baseUrl, string url)
        {
            // A null url is treated as empty, so the result is just the root followed by one
            // slash.
            url = url ?? "";
            if (url.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || url.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
            {
                return url;
            }
            string root = string.IsNullOrEmpty(baseUrl) ? Global.ServerUrl : baseUrl;
            return (root ?? "").TrimEnd('/') + "/" + url.TrimStart('/');
        }

        private static T Send<T>(string url, HttpVerb method, string data, string contentType) where T : CheckResult, new()
        {
            string text;
            try
            {
                // HttpWebRequest reports non-success HTTP statuses as WebException, so those end
                // up here as well as connection errors.
                text = Request(url, method, data, contentType);
            }
            catch (Exception ex)
            {
                return new T { succeed = false, errmsg = ex.Message };
            }
            try
            {
                T result = JsonConvert.DeserializeObject<T>(text);
                // A body that deserializes to null, such as JSON null, becomes a failure with a
                // fixed message rather than a null return.
                return result ?? new T { succeed = false, errmsg = "服务器没有返回数据" };
            }
            catch (Exception ex)
            {
                // Malformed JSON, or JSON whose shape does not fit T, is reported here.
                return new T { succeed = false, errmsg = ex.Message };
            }
        }

        /// <summary>
        /// 发出请求，返回应答正文
        /// </summary>
        private static string Request(string url, HttpVerb method, string data, string contentType)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            // The HttpVerb member name becomes the method string, as with GET and POST.
            request.Method = method.ToString();
            request.ContentType = contentType;
            // Only non-GET requests write a body; a null data is sent as an empty body with
            // Content-Length 0.
            if (method != HttpVerb.GET)
            {
                byte[] bytes = Encoding.UTF8.GetBytes(data ?? "");
                request.ContentLength = bytes.Length;
                using (Stream stream = request.GetRequestStream())
                {
                    stream.Write(bytes, 0, bytes.Length);
                }
            }
            // The response body is always decoded as UTF-8, whatever charset the server declares,
            // and both the response and the reader are disposed.
            using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
            using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }

        /// <summary>
        /// 按指定方式请求一个完整地址；成功时 values 为应答正文
        /// </summary>
        public class RestClient
        {
            /// <summary>
            /// EndPoint is used as given and does not pass through JoinUrl, so it must be a
            /// complete address.
            /// </summary>
            public string EndPoint { get; set; }
            public HttpVerb Method { get; set; }
            public string ContentType { get; set; }
            public string PostData { get; set; }

            public RestClient()
            {
                EndPoint = "";
                Method = HttpVerb.GET;
                // The default content type is text/xml, unlike the JSON that Get and Post send;
                // set ContentType before MakeRequest when posting JSON.
                ContentType = "text/xml";
                PostData = "";
            }

            public CheckResult MakeRequest()
            {
                try
                {
                    // Here succeed only means the HTTP exchange completed; the body is returned
                    // unparsed, so any success flag inside it is not checked.
                    return new CheckResult { succeed = true, values = Request(EndPoint, Method, PostData, ContentType) };
                }
                catch (Exception ex)
                {
                    // Network failures and error statuses both become succeed false, with the
                    // exception message in errmsg.
                    return new CheckResult { succeed = false, errmsg = ex.Message };
                }
            }
        }
    }
}
