/*
 * Maps a local Product onto the server model sv_product one field at a time and returns null for a
 * null product; it does no validation or lookup.
 */
using Selvania.Model;

namespace Selvania.Common
{
    /// <summary>
    /// 本地商品 Product 的扩展
    /// </summary>
    public static class ProductEx
    {
        /// <summary>
        /// 转换为服务器的商品模型
        /// </summary>
        public static sv_product ToSvProduct(this Product product)
        {
            if (product == null) return null;
            // sv_p_unitprice and sv_p_originalprice both take UnitPriceOfOriginal. The enum cast
            // of PricingMethod does no range check, so a number with no matching member passes
            // through unchanged. PrinterPort is sent as its string form.
            return new sv_product
            {
                product_id = product.OnlineId,
                user_id = product.UserId,
                sv_p_name = product.Name,
                productcategory_id = product.CategoryIdOfFirst,
                productsubcategory_id = product.CategoryIdOfSecond,
                sv_product_type = product.ProductType,
                sv_pricing_method = (EnumPricingMethod)product.PricingMethod,
                sv_p_barcode = product.BarCode,
                sv_p_specs = product.Specs,
                sv_p_images = product.Images,
                sv_p_unitprice = product.UnitPriceOfOriginal,
                sv_p_originalprice = product.UnitPriceOfOriginal,
                sv_p_storage = product.QuantityOfStock,
                sv_is_select = product.IsMinqing,
                sv_select_count = product.TotalQuantityOfMinqing,
                sv_select_remaining = product.QuantityOfMinqing,
                sv_printer_id = product.PrinterId,
                sv_printer_ip = product.PrinterIp,
                sv_printer_port = product.PrinterPort.ToString(),
                sv_p_remark = product.Remarks,
                sv_is_active = product.IsEnabled
            };
        }
    }
}
