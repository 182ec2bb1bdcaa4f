namespace Selvania.Model
{
   /// <summary>
   /// Member group. Its id is the key referenced by membergroup_id on member records.
   /// </summary>
   public class sv_membergroup
    {

        /// <summary>
        /// 会员分组id
        /// </summary>
        public int membergroup_id { set; get; }

        /// <summary>
        /// 会员分组名
        /// </summary>
        public string sv_mg_name { set; get; }

        /// <summary>
        /// storeid
        /// </summary>
        public string user_id { set; get; }
    }
}
