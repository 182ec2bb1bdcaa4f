// 以下命名空间被引用 (using), 各放一个类型, 使其在程序集中存在.

namespace MelveLor.ViewModel.Report { internal static class NamespaceAnchor { } }
namespace Selvania.ViewModel { internal static class NamespaceAnchor { } }
