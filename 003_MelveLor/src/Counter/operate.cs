namespace MelveLor.Counter
{
    /// <summary>
    /// 设置已点菜品数量（PItem.SetCount）
    /// </summary>
    /// <param name="oldCount">数量</param>
    /// <param name="type">"+" 加、"-" 减、"" 直接设置</param>
    public delegate void operate(double oldCount, string type);
}
