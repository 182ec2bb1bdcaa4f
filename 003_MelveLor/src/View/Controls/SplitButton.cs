using System.Windows.Controls;

namespace MelveLor.View.Controls
{
    /// <summary>
    /// 下拉选择按钮
    /// </summary>
    public class SplitButton : ComboBox
    {
    }
}
