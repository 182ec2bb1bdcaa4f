using Selvania.Model;

namespace Selvania.IBLL
{
    /// <summary>
    /// 口味业务接口
    /// </summary>
    public interface ICateringTasteBLL
    {
        /// <summary>
        /// 根据商品标识获收银台口味信息
        /// </summary>
        /// <param name="productId">商品id</param>
        /// <param name="productcategoryId">分类标识</param>
        /// <returns></returns>
        CashierTasteInfoQueryModel GetCashierTasteInfoQueryByProductId(int productId, int productcategoryId);
    }
}
