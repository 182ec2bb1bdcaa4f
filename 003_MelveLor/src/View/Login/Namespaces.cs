// 以下命名空间被引用 (using: MainWindow.xaml.cs, ViewModel/Print/PrintTemplateOfFrontController.cs), 各放一个类型, 使其在程序集中存在.

namespace MelveLor.Card { internal static class NamespaceAnchor { } }
namespace MelveLor.View.Commen { internal static class NamespaceAnchor { } }
namespace MelveLor.ViewModel.Card { internal static class NamespaceAnchor { } }
namespace MelveLor.ViewModel.Orders { internal static class NamespaceAnchor { } }
namespace MelveLor.Member.modle { internal static class NamespaceAnchor { } }
namespace MelveLor.Member.ViewModel { internal static class NamespaceAnchor { } }
namespace MelveLor.TouristPanel { internal static class NamespaceAnchor { } }
namespace MelveLor.View.InteriorBuyProduct { internal static class NamespaceAnchor { } }
namespace MelveLor.View.ZhongCan { internal static class NamespaceAnchor { } }
namespace MelveLor.ExpressChoose { internal static class NamespaceAnchor { } }
namespace MelveLor.Properties { internal static class NamespaceAnchor { } }
