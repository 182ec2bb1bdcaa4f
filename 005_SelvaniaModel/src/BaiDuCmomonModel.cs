namespace Selvania.Model
{
    /// <summary>
    /// 百度消息公共MODEL
    /// </summary>
    public class BaiDuCmomonModel
    {

    }
}
