using System.Collections.Generic;
using Selvania.Model;

namespace Selvania.IBLL
{
    /// <summary>
    /// 会员业务接口
    /// </summary>
    public interface IMemberBLL
    {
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
        List<MemberRegisterModel> GetMemberList(int? dengji, int? fenzhu, int? liusi, string sectkey, string biaoqian, string key, int birthday, bool? hasmoney, int rangeflag, int range, int page, int top, out int total, string carno);

        /// <summary>
        /// 获取会员统计列表
        /// </summary>
        /// <param name="key">key</param>
        /// <returns>Member_statistics</returns>
        Member_statistics GetUser_Coutnt(string key);
    }
}
