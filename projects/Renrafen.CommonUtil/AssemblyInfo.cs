using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("Renrafen.CommonUtil.Tests")]
