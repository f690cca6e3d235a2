/*
 * Declares a service that tells whether a tool code is loaded and returns the assemblies for it.
 */
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using System.Reflection;
namespace Renrafen.ToolBox.IService
{
    internal interface IAssemblyLoaderService : IServiceBase
    {
        bool IsLoaded(string toolCode);

        IList<Assembly> GetToolAsemblys(string toolCode);
    }
}
