// The module's services and daos are internal; its tests reach them as the container hands them out.
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("Renrafen.Tool.ComModule.Upload.Tests")]
