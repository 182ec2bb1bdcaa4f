// 以下命名空间被引用 (using), 各放一个类型, 使其在程序集中存在.

namespace MelveLor.common { internal static class NamespaceAnchor { } }
namespace MelveLor.MainPage { internal static class NamespaceAnchor { } }
namespace MelveLor.KeyBoard { internal static class NamespaceAnchor { } }
namespace Model.Insterface { internal static class NamespaceAnchor { } }
namespace Selvania.Model.Constant { internal static class NamespaceAnchor { } }
