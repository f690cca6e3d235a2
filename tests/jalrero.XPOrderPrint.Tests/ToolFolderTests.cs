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
using Renrafen.ToolBox.Service;
using Xunit;

namespace jalrero.XPOrderPrint.Tests
{
    /// <summary>
    /// The shell's registration of the loading service, with a relation table holding no related tools in place of the database one.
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

    public class ToolFolderTests
    {
        /// <summary>
        /// Runs in this domain: the test folder's own copies of the tool and its modules are loaded first, which the loading of the
        /// tool folder's copies then finds (a second domain would leave this one's later calls to them unresolved under Mono).
        /// </summary>
        [Fact]
        public void XPOrderFolderIsLoadedWithItsModules_AndStartsThroughItsToolView()
        {
            foreach (string file in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "*.dll").Where(f => Path.GetFileName(f).StartsWith("jalrero.", StringComparison.OrdinalIgnoreCase)))
            {
                Assembly.Load(AssemblyName.GetAssemblyName(file));
            }
            ObjectGetter.Container = new Container();
            ContainerBuilderFactory.GetContainerBuilderFromAssebly(typeof(LoaderRegister).Assembly).Build(ObjectGetter.Container);
            IList<Assembly> assemblies = ObjectGetter.GetService<IAssemblyLoaderService>().GetToolAsemblys("XPORDER");
            Assembly tool = assemblies.Single(a => a.GetName().Name == "jalrero.XPOrderPrint");
            Assert.Contains(assemblies, a => a.GetName().Name == "Jalrero.OrderCommon.DzmdInfo");
            Assert.True(File.Exists(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Tool", "XPORDER", "DB", "xporder.sql")));
            // its registers join its download service (by the name they give it) with its dao and the SMS module shipped beside it
            Assert.IsType<jalrero.XPOrderPrint.Service.DownloadOfPDDOrderDetailService>(ObjectGetter.GetServiceByName<jalrero.XPOrderPrint.IService.IDownloadBaseService>("Pinduoduo"));

            // the shell starts the tool through its ToolView, which opens the order list through the registered ToolPresenter
            Assert.Equal("ToolView", tool.GetTypes().Single(t => t.BaseType == typeof(Renrafen.ToolBox.Tool.ToolViewBase)).Name);
            Assert.IsType<jalrero.XPOrderPrint.Presenter.ToolPresenter>(ObjectGetter.GetPresenter<jalrero.XPOrderPrint.IPresenter.IToolPresenter>());
        }
    }
}
