namespace Selvania.Model
{
    /// <summary>
    /// 商品多规格关联
    /// </summary>
    public class Product_AttributeDetail_RelationModel
    {
    }
}
