// 以下命名空间被引用 (using), 各放一个类型, 使其在程序集中存在.

namespace MelveLor.label { internal static class NamespaceAnchor { } }
namespace MelveLor.Dialog { internal static class NamespaceAnchor { } }
namespace Selvania.Model.enums { internal static class NamespaceAnchor { } }
