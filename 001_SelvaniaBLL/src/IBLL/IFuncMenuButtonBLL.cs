namespace Selvania.IBLL
{
    /// <summary>
    /// 功能菜单按钮业务接口
    /// </summary>
    public interface IFuncMenuButtonBLL
    {
    }
}
