// Stand-in for the MahApps.Metro package, which is not served here: only what the client uses.
namespace MahApps.Metro.Controls.Dialogs
{
    /// <summary>
    /// 客户端引用了本命名空间但不用其中任何成员；命名空间须含一个类型才能被引用
    /// </summary>
    internal static class DialogsNamespace
    {
    }
}
