using Selvania.Common;
using Selvania.IDAL.Member;
using Selvania.Model;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace DAL.Member
{
    public class MemberDAL : IMemberDAL
    {
        /// <summary>
        /// 获取会员列表
        /// </summary>
        /// <param name="dengji">等级ID</param>
        /// <param name="fenzhu">地区ID</param>
        /// <param name="liusi">系列ID</param>
        /// <param name="sectkey">店铺ID</param>
        /// <param name="biaoqian">标签ID</param>
        /// <param name="key">关健词</param>
        /// <param name="birthday">生日指数 1-当月 2-近三天 3-近一周</param>
        /// <param name="hasmoney">1-有余额 0-无余额</param>
        /// <param name="range">消费指数</param>
        /// <param name="page">当前页</param>
        /// <param name="top">每页数</param>
        /// <param name="carno"></param>
        /// <param name="total">总页数 带返回</param>
        /// <returns></returns>
        public List<MemberRegisterModel> GetMemberList(int? dengji, int? fenzhu, int? liusi, string sectkey, string biaoqian, string key, int birthday, bool? hasmoney, int rangeflag, int range, int page, int top, out int total, string carno)
        {
            // total is assigned first so it holds 0 when the request fails or returns no values.
            total = 0;
            // key carries the token rather than the keyword, and range is sent twice with fixed
            // values. page, top, dengji, fenzhu, liusi, sectkey, biaoqian, birthday, hasmoney
            // and carno (sent as cardno) come from the caller.
            CheckResult result = HttpUtils.Get("/api/user/GetMemberList?page=" + page + "&top=" + top + "&dengji=" + dengji + "&fenzhu=" + fenzhu + "&liusi=" + liusi + "&sectkey=" + sectkey + "&biaoqian=" + biaoqian + "&key=" + Global.Setting.Token + "&birthday=" + birthday + "&hasmoney=" + hasmoney + "&range=false&range=0&cardno=" + carno);
            if (result.succeed && result.values != null)
            {
                Values obj = JsonConvert.DeserializeObject<Values>(result.values.ToString());
                total = obj.total;
                // A successful response with a null list still returns an empty list, but total
                // keeps the server's count.
                if (obj.list != null)
                {
                    return JsonConvert.DeserializeObject<List<MemberRegisterModel>>(obj.list.ToString());
                }
            }
            // Failure and empty results both return an empty list, so callers cannot tell them
            // apart.
            return new List<MemberRegisterModel>();
        }


        /// <summary>
        /// 获取会员 数量
        /// </summary>
        /// <param name="key">Token</param>
        /// <returns></returns>
        public Member_statistics GetUser_Coutnt(string key)
        {
            // The key argument is unused; the global token is always sent. On failure a default
            // Member_statistics is returned instead of null.
            CheckResult result = HttpUtils.Get("/api/user/GetUser_Coutnt?key=" + Global.Setting.Token);
            if (result.succeed && result.values != null)
            {
                Member_statistics statistics = JsonConvert.DeserializeObject<Member_statistics>(result.values.ToString());
                return statistics;
            }
            return new Member_statistics();
        }


    }
}
