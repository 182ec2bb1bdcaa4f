// 以下命名空间被引用 (using), 各放一个类型, 使其在程序集中存在.

namespace MelveLor.CommonControl { internal static class RootNamespaceAnchor { } }
namespace MelveLor.CommonView { internal static class RootNamespaceAnchor { } }
namespace MelveLor.PublicView { internal static class RootNamespaceAnchor { } }
namespace MelveLor.Controls { internal static class RootNamespaceAnchor { } }
namespace Selvania.Enums { internal static class RootNamespaceAnchor { } }
namespace Selvania.Model.Enums { internal static class RootNamespaceAnchor { } }
namespace Selvania.Model.Enums.Product { internal static class RootNamespaceAnchor { } }
namespace Selvania.Model.Enums.Print { internal static class RootNamespaceAnchor { } }
namespace Selvania.Model.SalesMan { internal static class RootNamespaceAnchor { } }
namespace Selvania.Model.ClientModel.Cashiering { internal static class RootNamespaceAnchor { } }
