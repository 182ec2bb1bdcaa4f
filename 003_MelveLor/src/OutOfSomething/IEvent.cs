namespace MelveLor.OutOfSomething
{
    /// <summary>
    /// 带事件的列表项
    /// </summary>
    public interface IEvent
    {
    }
}
