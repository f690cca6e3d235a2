// Stand-in for the vendor's sign-in server: lets the shell's tests start it in their own process.
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("Renrafen.ToolBox.Tests")]
