using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Autofac;
using Autofac.Builder;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IDao;
using Renrafen.ToolBox.IService;
using Renrafen.ToolBox.Register;
using Renrafen.ToolBox.Service;
using Xunit;

namespace Renrafen.ToolBox.Register
{
    /// <summary>
    /// The shell's registration of the loading service, with a relation table holding no related
    /// tools in place of the database one.
    /// </summary>
    public class LoaderRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<NoRelToolDao>().As<IAssemblyLoaderDao>();
            builder.Register<AssemblyLoaderService>().As<IAssemblyLoaderService>().SingletonScoped();
        }
    }

    internal class NoRelToolDao : IAssemblyLoaderDao
    {
        public IList<Tool_rel> GetRelTools(string toolCode)
        {
            return new List<Tool_rel>();
        }
    }
}

namespace jalrero.CreateVideo.Tests
{
    public class ToolFolderTests
    {
        /// <summary>
        /// Runs in this domain: the test folder's own copies of the tool and its module are loaded first, which the loading of
        /// the tool folder's copies then finds (a second domain would leave this one's later calls to them unresolved under Mono).
        /// </summary>
        [Fact]
        public void VideoFolderIsLoadedWithItsModuleAndItsRegisteredClassesResolve()
        {
            foreach (string file in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "*.dll").Where(f => Path.GetFileName(f).StartsWith("jalrero.", StringComparison.OrdinalIgnoreCase)))
            {
                Assembly.Load(AssemblyName.GetAssemblyName(file));
            }
            ObjectGetter.Container = new Container();
            ContainerBuilderFactory.GetContainerBuilderFromAssebly(typeof(LoaderRegister).Assembly).Build(ObjectGetter.Container);
            IAssemblyLoaderService service = ObjectGetter.GetService<IAssemblyLoaderService>();

            // The tool folder holds the tool, the item modules it ships with and FFMpegCore, which the video service encodes with.
            IList<Assembly> assemblies = service.GetToolAsemblys("CREATEVIDEO_YZG");
            Assert.Contains(assemblies, a => a.GetName().Name == "FFMpegCore");
            assemblies = assemblies.Where(a => a.GetName().Name.StartsWith("jalrero.", StringComparison.OrdinalIgnoreCase) || a.GetName().Name.StartsWith("Renrafen.Tool.ComModule.")).ToList();
            Assert.Equal(new[] { "Renrafen.Tool.ComModule.Export", "Renrafen.Tool.ComModule.RefreshItemList", "jalrero.CreateVideo" },
                assemblies.Select(a => a.GetName().Name).OrderBy(n => n, StringComparer.Ordinal).ToArray());
            Assembly tool = assemblies.Single(a => a.GetName().Name == "jalrero.CreateVideo");

            // The shell opens the tool through the one type whose direct base is ToolViewBase.
            Type viewType = tool.GetTypes().Single(t => t.BaseType == typeof(Renrafen.ToolBox.Tool.ToolViewBase));
            Assert.Equal("jalrero.CreateVideo.View.ToolView", viewType.FullName);

            // Every dao, service, presenter and view interface of the tool that its registers registered resolves, with what it takes.
            Type[] registered = tool.GetTypes().Where(t => t.IsInterface && ObjectGetter.Container.IsRegistered(t)).ToArray();
            Assert.Contains(registered, t => t.Name == "IStartWirelessDescPresenter");
            Assert.Contains(registered, t => t.Name == "ICreateVideoDetailsService");
            List<string> unresolved = new List<string>();
            foreach (Type type in registered)
            {
                try
                {
                    Assert.IsAssignableFrom(type, ObjectGetter.Container.Resolve(type));
                }
                catch (DependencyResolutionException e)
                {
                    unresolved.Add(type.Name + ": " + e.Message);
                }
            }
            Assert.True(unresolved.Count == 0, string.Join(" | ", unresolved));
        }
    }
}
