namespace Selvania.Model
{
    /// <summary>
    /// MeiTuan authorization callback payload. Here timestamp is a string, unlike the long in
    /// MeiTuanFoodDishMappingModel.
    /// </summary>
    public class MeiTuanTokenCallbackModel
    {
        /// <summary>
        /// appAuthToken的值
        /// </summary>
        public string appAuthToken { get; set; }
        /// <summary>
        /// A numeric business id from the callback. It is kept as it is received.
        /// </summary>
        public int businessId { get; set; }
        /// <summary>
        /// ePoiId的值
        /// </summary>
        public string ePoiId { get; set; }
        /// <summary>
        /// 时间戳
        /// </summary>
        public string timestamp { get; set; }
    }
}
