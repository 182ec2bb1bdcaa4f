namespace Selvania.Model
{
    /// <summary>
    /// 饿了么Message
    /// <para>饿了么Message公共类</para>
    /// </summary>
    public class EleMeCommonModel
    {
    }
}
