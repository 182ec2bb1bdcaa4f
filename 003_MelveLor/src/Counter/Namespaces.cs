// 以下命名空间被收银台页面引用 (using), 各放一个类型, 使其在程序集中存在.

namespace MelveLor.Compatible { internal static class NamespaceAnchor { } }
namespace MelveLor.Xml { internal static class NamespaceAnchor { } }
namespace MelveLor.Classes { internal static class NamespaceAnchor { } }
namespace MelveLor.Encode { internal static class NamespaceAnchor { } }
namespace MelveLor.Wechat { internal static class NamespaceAnchor { } }
namespace MelveLor.Counter.Selvania_Pop { internal static class NamespaceAnchor { } }
namespace MelveLor.Counter.LoginPage { internal static class NamespaceAnchor { } }
namespace MelveLor.Counter.Main_Master { internal static class NamespaceAnchor { } }
namespace MelveLor.Counter.THClient { internal static class NamespaceAnchor { } }
namespace MelveLor.Counter.CallDishes { internal static class NamespaceAnchor { } }
namespace Selvania.Model.Constants { internal static class NamespaceAnchor { } }
namespace Selvania.Model.Input { internal static class NamespaceAnchor { } }
namespace Selvania.Model.Business { internal static class NamespaceAnchor { } }
namespace Model.Member { internal static class NamespaceAnchor { } }
namespace Model.CateringType { internal static class NamespaceAnchor { } }
