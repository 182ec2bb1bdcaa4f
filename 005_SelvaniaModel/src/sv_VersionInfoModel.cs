using System.Collections.Generic;

namespace Selvania.Model
{
    //方案套餐模型
    public class sv_VersionInfoModel
    {
        /// <summary>
        /// Version id referenced by sv_versionid on store and branch models.
        /// </summary>
        public int sv_versionid { get; set; }
        /// <summary>
        /// Display name of the version.
        /// </summary>
        public string sv_versionname { get; set; }
        /// <summary>
        /// 方案年费(原价)
        /// </summary>
        public double sv_versionorigprice { get; set; }//(原价)
        /// <summary>
        /// 方案年费(现价)
        /// </summary>
        public double sv_versionsaleprice { get; set; }//(现价)
        /// <summary>
        /// 方案支持有效时间
        /// </summary>
        public int sv_versionvaliddaye { get; set; }
        /// <summary>
        /// 方案支持权限
        /// </summary>
        public object sv_versionpowers { get; set; }
        /// <summary>
        /// 价格折合成一个月的钱
        /// </summary>
        public double monthprice { get; set; }//价格折合成一个月的钱
        /// <summary>
        /// Initial value is 1.
        /// </summary>
        private int _versionnumber = 1;
        /// <summary>
        /// Reads 1 until a value is set.
        /// </summary>
        public int versionnumber
        {
            get { return this._versionnumber; }
            set { this._versionnumber = value; }
        }
        /// <summary>
        /// Child list, for returning several versions in one object.
        /// </summary>
        public List<sv_VersionInfoModel> list { get; set; }
        /// <summary>
        /// 门店版本店铺数
        /// </summary>
        public int ShopNumber { get; set; }
        /// <summary>
        /// Store the quote or purchase is for.
        /// </summary>
        public string User_id { get; set; }
        /// <summary>
        /// 是否添加店铺
        /// </summary>
        public int IsAddShop { get; set; }
        /// <summary>
        /// 年数
        /// </summary>
        public int YearNumber { get; set; }//年数
        /// <summary>
        /// 总店已经拥有的分店数
        /// </summary>
        public int alreadyshopnumber { get; set; }//总店已经拥有的分店数
        /// <summary>
        /// 是否至尊版(是否为总店铺)
        /// </summary>
        public bool is_Supreme_Special { get; set; }//是否至尊版(是否为总店铺)
    }
}
