namespace Selvania.IBLL
{
    /// <summary>
    /// 产品自定义属性业务接口
    /// </summary>
    public interface IProductCustomPropertiesBLL
    {
    }
}
