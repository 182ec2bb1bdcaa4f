namespace Selvania.Model
{
    /// <summary>
    /// 美团订单拓展字段
    /// </summary>
    public class MeiTuanOrderExtras
    {
    }
}
