// Stand-in for the MahApps.Metro package, which is not served here: only what the client uses.
using System.Windows;

// 控件的默认样式在 Themes/Generic.xaml
[assembly: ThemeInfo(ResourceDictionaryLocation.None, ResourceDictionaryLocation.SourceAssembly)]
