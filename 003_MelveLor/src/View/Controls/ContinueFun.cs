namespace MelveLor.View.Controls
{
    /// <summary>
    /// 确认后继续, 参数为输入的数量
    /// </summary>
    public delegate void ContinueFun(double count);
}
