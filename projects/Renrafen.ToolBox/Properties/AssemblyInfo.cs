using System.Reflection;
using System.Runtime.CompilerServices;

[assembly: AssemblyTitle("Renrafen.ToolBox")]
[assembly: AssemblyProduct("易掌柜")]
[assembly: AssemblyVersion("1.0.0.0")]
[assembly: InternalsVisibleTo("Renrafen.ToolBox.Tests")]
