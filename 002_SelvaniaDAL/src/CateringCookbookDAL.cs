using System;
using System.Collections.Generic;
using DAL;
using Newtonsoft.Json;
using Selvania.Common;
using Selvania.IDAL;
using Selvania.Model;

namespace Selvania.DAL
{
    /// <summary>
    /// 菜谱
    /// </summary>
    public class CateringCookbookDAL : ICateringCookbookDAL
    {
        public bool OperateCateringCookbook(CateringCookbookModel model)
        {
            return HttpUtils.Post("/api/CateringCookbook/OperateCateringCookbook?key=" + Global.Setting.Token, JsonConvert.SerializeObject(model)).succeed;
        }

        public bool DeleteCateringCookbook(int cookbookId, string userId, int modified_by)
        {
            return HttpUtils.Get("/api/CateringCookbook/DeleteCateringCookbook?key=" + Global.Setting.Token + "&cookbookId=" + cookbookId + "&userId=" + userId + "&modified_by=" + modified_by).succeed;
        }

        public CateringCookbookModel GetCateringCookbookModelById(int cookbookId, string userId)
        {
            CheckResult result = HttpUtils.Get("/api/CateringCookbook/GetCateringCookbookModelById?key=" + Global.Setting.Token + "&cookbookId=" + cookbookId + "&userId=" + userId);
            return result.succeed && result.values != null ? JsonConvert.DeserializeObject<CateringCookbookModel>(result.values.ToString()) : null;
        }

        public int GetCateringCookbookTotal(string userId, string seachStr)
        {
            CheckResult result = HttpUtils.Get("/api/CateringCookbook/GetCateringCookbookTotal?key=" + Global.Setting.Token + "&userId=" + userId + "&seachStr=" + seachStr);
            return result.succeed && result.values != null ? Convert.ToInt32(result.values) : 0;
        }

        public List<CateringCookbookModel> GetCateringCookbookPageListByUserId(string userId, int pageIndex, int pageSize, string seachStr)
        {
            CheckResult result = HttpUtils.Get("/api/CateringCookbook/GetCateringCookbookPageListByUserId?key=" + Global.Setting.Token + "&userId=" + userId + "&pageIndex=" + pageIndex + "&pageSize=" + pageSize + "&seachStr=" + seachStr);
            return result.succeed && result.values != null ? JsonConvert.DeserializeObject<List<CateringCookbookModel>>(result.values.ToString()) : new List<CateringCookbookModel>();
        }

        public bool ExistsCateringCookbookByName(int cookbookId, string userId, string name)
        {
            return HttpUtils.Get("/api/CateringCookbook/ExistsCateringCookbookByName?key=" + Global.Setting.Token + "&cookbookId=" + cookbookId + "&userId=" + userId + "&name=" + name).succeed;
        }
    }
}
