namespace Selvania.Model
{
    /// <summary>
    /// 收银口味规格弹窗MODEL
    /// </summary>
    public class CateringTasteTypeDataListModel
    {
        /// <summary>
        /// id
        /// </summary>
        public int id { get; set; }

        /// <summary>
        /// 切换名称
        /// </summary>
        public string name { get; set; }
    }
}
