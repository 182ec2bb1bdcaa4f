using System.Collections.Generic;
using Selvania.IBLL;
using Selvania.Model;
using Selvania.IDAL.Member;
using DAL.Member;

namespace BLL.Member
{
    /// <summary>
    /// 会员BLL  门店 后台两则通用
    /// </summary>
    public class MemberBLL:IMemberBLL
    {
        /// <summary>
        /// DAL接口
        /// </summary>
        private IMemberDAL iMemberDAL = new MemberDAL();
        /// <summary>
        /// 查找会员列表
        /// </summary>
        /// <param name="dengji"></param>
        /// <param name="fenzhu"></param>
        /// <param name="liusi"></param>
        /// <param name="sectkey"></param>
        /// <param name="biaoqian"></param>
        /// <param name="key"></param>
        /// <param name="birthday"></param>
        /// <param name="hasmoney"></param>
        /// <param name="rangeflag"></param>
        /// <param name="range"></param>
        /// <param name="page"></param>
        /// <param name="top"></param>
        /// <returns></returns>
        public List<MemberRegisterModel> GetMemberList(int? dengji, int? fenzhu, int? liusi, string sectkey, string biaoqian, string key, int birthday, bool? hasmoney, int rangeflag, int range, int page, int top, out int total,string carno)
        {
            // total is filled by the data layer as an out parameter, alongside the page it
            // returns.
            return iMemberDAL.GetMemberList(dengji, fenzhu, liusi, sectkey, biaoqian, key, birthday, hasmoney, rangeflag, range, page, top, out total, carno); 
        }

        /// <summary>
        /// 获取会员统计列表
        /// </summary>
        /// <param name="key">key</param>
        /// <returns>Member_statistics</returns>
        public Member_statistics GetUser_Coutnt(string key)
        {
            // Only key is forwarded; its meaning is decided in the data layer.
            return iMemberDAL.GetUser_Coutnt(key);
        }

       
    }
}
