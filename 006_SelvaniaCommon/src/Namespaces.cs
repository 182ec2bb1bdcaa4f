// 以下命名空间被引用 (using), 各放一个类型, 使其在程序集中存在.

namespace Selvania.Common.Http { internal static class NamespaceAnchor { } }
namespace Selvania.Common.Print { internal static class NamespaceAnchor { } }
namespace Selvania.Common.Interface { internal static class NamespaceAnchor { } }
namespace Selvania.Common.IO { internal static class NamespaceAnchor { } }
namespace Selvania.Common.ExpressionExt { internal static class NamespaceAnchor { } }
namespace Selvania.Common.Config { internal static class NamespaceAnchor { } }
namespace Selvania.Common.BaseException { internal static class NamespaceAnchor { } }
namespace Selvania.Common.Objects { internal static class NamespaceAnchor { } }
namespace Selvania.Common.UserControl { internal static class NamespaceAnchor { } }
namespace Selvania.Common.URF { internal static class NamespaceAnchor { } }
namespace Selvania.Common.Enum { internal static class NamespaceAnchor { } }
namespace Selvania.Common.Entity { internal static class NamespaceAnchor { } }
namespace Selvania.Common.Date { internal static class NamespaceAnchor { } }
namespace Selvania.Common.Helper { internal static class NamespaceAnchor { } }
namespace Selvania.Common.Net { internal static class NamespaceAnchor { } }
namespace Selvania.Common.Exceptions { internal static class NamespaceAnchor { } }
namespace Selvania.Utility { internal static class NamespaceAnchor { } }
namespace Selvania.DAL.DBUtility { internal static class NamespaceAnchor { } }
namespace SQLiteHelp { internal static class NamespaceAnchor { } }
namespace Dal { internal static class NamespaceAnchor { } }
namespace Selvania.Model.Extension { internal static class NamespaceAnchor { } }
namespace Model.Map { internal static class NamespaceAnchor { } }
namespace Selvania.Model.Map.DataModel { internal static class NamespaceAnchor { } }
