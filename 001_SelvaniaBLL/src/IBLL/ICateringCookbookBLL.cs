namespace Selvania.IBLL
{
    /// <summary>
    /// 菜谱业务接口
    /// </summary>
    public interface ICateringCookbookBLL
    {
    }
}
