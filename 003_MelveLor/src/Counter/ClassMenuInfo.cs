namespace MelveLor.Counter
{
    /// <summary>
    /// 分类菜单项信息
    /// </summary>
    public class ClassMenuInfo
    {
        /// <summary>
        /// 分类名称
        /// </summary>
        public string itemname;

        /// <summary>
        /// 分类Id
        /// </summary>
        public int categoryid;

        public ClassMenuInfo(string itemname, int categoryid)
        {
            this.itemname = itemname;
            this.categoryid = categoryid;
        }
    }
}
