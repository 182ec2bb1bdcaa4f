using System.Runtime.CompilerServices;

// 测试项目检查网口打印 (NetPrintHelper)
[assembly: InternalsVisibleTo("Selvania.Tests")]
