/*
 * Holds the request fields shared by MeiTuan calls: token, timestamp, charset, sign, version,
 * ePoiId and the merchant's own signKey.
 */
namespace Selvania.Model
{
    public class MeiTuanBaseModel
    {
        public string appAuthToken { get; set; }//授权token
        public string timestamp { get; set; }//请求参数
        public string charset { get; set; }//加密编码
        public string sign { get; set; }//签名
        public string version { get; set; }//参数版本
        public string ePoiId { get; set; }//修改类目时候的关键词
        public string signKey { get; set; }//商家自己定义的key
    }
}
