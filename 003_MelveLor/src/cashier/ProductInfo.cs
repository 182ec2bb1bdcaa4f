/*
 * Holds one product line's prices, quantity and discount values together with the order_product
 * record they belong to.
 */
namespace MelveLor.cashier
{
    public sealed class ProductInfo
    {
        public decimal UnitPrice { get; set; }

        public decimal Count { get; set; }

        public decimal OriginalPrice { get; set; }

        public decimal Descount { get; set; }

        public decimal MinDescount { get; set; }

        public Selvania.Model.order_product Product { get; set; }
    }
}
