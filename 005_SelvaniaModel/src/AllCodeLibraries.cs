namespace Selvania.Model
{
    /// <summary>
    /// 条码库商品信息
    /// </summary>
    public class AllCodeLibraries
    {
    }
}
