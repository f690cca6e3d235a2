using System.Reflection;
using System.Runtime.CompilerServices;

[assembly: AssemblyTitle("Renrafen.ToolBox")]
[assembly: AssemblyProduct("网店助手")]
[assembly: AssemblyVersion("1.0.0.0")]
[assembly: InternalsVisibleTo("Renrafen.ToolBox.Tests")]
[assembly: InternalsVisibleTo("jalrero.DOUYINOrderPrint.Tests")]
[assembly: InternalsVisibleTo("jalrero.KSOrderPrint.Tests")]
[assembly: InternalsVisibleTo("jalrero.Zhe800OrderPrint.Tests")]
[assembly: InternalsVisibleTo("jalrero.MLSOrderPrint.Tests")]
[assembly: InternalsVisibleTo("jalrero.WMOrderPrint.Tests")]
[assembly: InternalsVisibleTo("jalrero.MDOrderPrint.Tests")]
[assembly: InternalsVisibleTo("jalrero.PelvoNo.Tests")]
[assembly: InternalsVisibleTo("jalrero.TalvoVia.Tests")]
