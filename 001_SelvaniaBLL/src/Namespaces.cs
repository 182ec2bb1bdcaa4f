// 以下命名空间被引用 (using), 各放一个类型, 使其在程序集中存在.

namespace Selvania.IBLL.Map { internal static class NamespaceAnchor { } }
namespace Selvania.IBLL.APPSET { internal static class NamespaceAnchor { } }
namespace Selvania.IBLL.RegionalTransit { internal static class NamespaceAnchor { } }
namespace Selvania.BLL.Map { internal static class NamespaceAnchor { } }
namespace Selvania.BLL.APPSET { internal static class NamespaceAnchor { } }
namespace BLL.Impl { internal static class NamespaceAnchor { } }
namespace BLL.Interface { internal static class NamespaceAnchor { } }
namespace Selvania.Model.NSortableTableResult { internal static class NamespaceAnchor { } }
