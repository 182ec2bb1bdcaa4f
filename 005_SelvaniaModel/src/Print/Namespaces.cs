// 以下命名空间被引用 (using), 放一个类型, 使其在程序集中存在.

namespace Selvania.Model.Printer { internal static class NamespaceAnchor { } }
