using Selvania.Common;
using Selvania.Model;
using Newtonsoft.Json;
using Selvania.IDAL;

namespace Selvania.DAL
{
    public partial class CateringTasteDAL : ICateringTasteDAL
    {
        /// <summary>
        /// 根据菜品信息查询菜品的口味/分量 做法信息，
        /// </summary>
        public CashierTasteInfoQueryModel GetCashierTasteInfoQueryByProductId(int productId, int productcategoryId)
        {
            // The query parameter is spelled "prdouct_id" and must match what the server expects,
            // so renaming it here changes the request.
            var checkResult = global::DAL.HttpUtils.Get("/product/GetCashierTasteInfoQueryByProductId?key=" + Global.Setting.Token + "&prdouct_id=" + productId + "&productcategoryId=" + productcategoryId);

            if (checkResult.succeed && checkResult.values != null)
            {
                return JsonConvert.DeserializeObject<CashierTasteInfoQueryModel>(checkResult.values.ToString());
            }
            else
            {
                // On failure or null values, callers get an empty model rather than null.
                return new CashierTasteInfoQueryModel();
            }
        }
    }
}
