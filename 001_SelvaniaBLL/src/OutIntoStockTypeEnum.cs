/*
 * Members map one-to-one onto stored type codes 0 through 3.
 */
namespace Selvania.BLL
{
    /// <summary>
    /// 出入库单据类型（sv_procurement.sv_type），名称即 sv_typeName
    /// </summary>
    public enum OutIntoStockTypeEnum
    {
        采购单 = 0,
        退货单 = 1,
        库存单 = 2,
        配送单 = 3
    }
}
