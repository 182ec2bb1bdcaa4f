using System.Runtime.CompilerServices;

// 更新程序使用内部控件 Confirm
[assembly: InternalsVisibleTo("UpDate")]
