namespace Selvania.IBLL
{
    /// <summary>
    /// 外卖平台设置业务接口
    /// </summary>
    public interface ITakeOutFoodConfigBLL
    {
    }
}
