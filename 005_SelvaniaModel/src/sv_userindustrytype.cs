/*
 * Describes one industry category with an id, a name, a sort order, a parent id, and a level that
 * its comment documents as 1 or 2, plus names used for caching and for new categories and a paid
 * flag. Nothing here validates or links these values.
 */
namespace Selvania.Model
{
    public class sv_userindustrytype
    {
        public int industrytype_id
        {
            get;
            set;
        }

        public string sv_uit_name
        {
            get;
            set;
        }


        /// <summary>
        /// An int that is 0 until set; nothing here sorts by it.
        /// </summary>
        public int sv_uit_sort
        {
            get;
            set;
        }


        /// <summary>
        /// Held as an int that is 0 until set; nothing here checks that it refers to an existing
        /// category.
        /// </summary>
        public int sv_uit_parentid
        {
            get;
            set;
        }
        /// <summary>
        /// 缓存名称
        /// </summary>
        public string sv_uit_name_upper
        {
            get;
            set;
        }

        /// <summary>
        /// 分类等级信息 1 一级分类 2二级
        /// </summary>
        public int sv_uit_level
        {
            // No check keeps this to 1 or 2, so an unset value reads 0.
            get;
            set;
        }

        /// <summary>
        /// 添加新的行业分类时所用的分类名称
        /// </summary>
        public string sv_uit_cache_name
        {
            get;
            set;
        }


        public string sv_uit_update_code
        {
            get;
            set;
        }

        /// <summary>
        /// 分类是否收费
        /// </summary>
        public bool sv_whether_to_pay
        {
            // False until set.
            get;
            set;
        }
    }
}
