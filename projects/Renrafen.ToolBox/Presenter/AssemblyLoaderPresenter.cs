/*
 * Finds the tool view for a tool code. The service supplies the assemblies loaded for that code,
 * and each one is scanned for a type whose direct base is ToolViewBase; that type is then created
 * with its parameterless constructor. The first assembly that yields a view wins. The result is
 * null when none yields one, or when the service returns null or an empty list.
 */
using System;
using System.Reflection;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.IService;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;

namespace Renrafen.ToolBox.Presenter
{
    internal class AssemblyLoaderPresenter : IAssemblyLoaderPresenter, IPresenterBase
    {
        private IAssemblyLoaderService service = null;

        public AssemblyLoaderPresenter(IAssemblyLoaderService service)
        {
            this.service = service;
        }

        public bool IsLoaded(string toolCode)
        {
            return service.IsLoaded(toolCode);
        }
      
        public ToolViewBase GetToolView(string toolCode)
        {
            ToolViewBase toolView = null;
            IList< Assembly> assemblys = service.GetToolAsemblys(toolCode);
            if (assemblys == null || !(assemblys.Count > 0))
            {
                return toolView;
            }
            // Assemblies are tried in list order, and later ones are not scanned once a view has
            // been created.
            for (int i = 0; i < assemblys.Count; i++)
            {
                toolView = GetToolView(assemblys[i]);
                if (toolView != null)
                {
                    break;
                }
            }
            return toolView;
        }

        private ToolViewBase GetToolView(Assembly assembly)
        {
            ToolViewBase toolView = null;
            try
            {
                Type[] types = assembly.GetTypes();
                for (int i = 0; i < types.Length; i++)
                {
                    Type typeBase = types[i].BaseType;
                    // Only direct subclasses match: a type that derives from a subclass of
                    // ToolViewBase has a different BaseType and is skipped.
                    if (typeBase == typeof(ToolViewBase))
                    {
                        toolView = Activator.CreateInstance(types[i]) as ToolViewBase;
                        break;
                    }
                }
            }
            catch (ReflectionTypeLoadException ex)
            {
                // Type-load failures are logged once per loader exception and this overload
                // returns null, so the public GetToolView moves on to the next assembly.
                if (ex.LoaderExceptions != null)
                {
                    for (int i = 0; i < ex.LoaderExceptions.Length; i++)
                    {
                        Log.WriteLog(ex.LoaderExceptions[i]);
                    }
                }
                else {
                    Log.WriteLog(ex);
                }
                
            }
            return toolView;
        }
    }
}
