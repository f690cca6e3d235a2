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

namespace jalrero.TalvoVia.Tests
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
        public void FanliOrderFolderIsLoadedAndItsPresentersResolve()
        {
            foreach (string file in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "*.dll").Where(f => Path.GetFileName(f).StartsWith("jalrero.", StringComparison.OrdinalIgnoreCase)))
            {
                Assembly.Load(AssemblyName.GetAssemblyName(file));
            }
            LoadTool();
        }

        private static void LoadTool()
        {
            ObjectGetter.Container = new Container();
            ContainerBuilderFactory.GetContainerBuilderFromAssebly(typeof(LoaderRegister).Assembly).Build(ObjectGetter.Container);
            IList<Assembly> assemblies = ObjectGetter.GetService<IAssemblyLoaderService>().GetToolAsemblys("FLWORDER");
            Assembly tool = assemblies.Single(a => a.GetName().Name == "jalrero.TalvoVia");
            Assert.Contains(assemblies, a => a.GetName().Name == "Jalrero.OrderCommon.Common");

            // The shell opens the tool through the one type whose direct base is ToolViewBase.
            Type viewType = tool.GetTypes().Single(t => t.BaseType == typeof(Renrafen.ToolBox.Tool.ToolViewBase));
            Assert.Equal("jalrero.TalvoVia.View.ToolView", viewType.FullName);

            // Every presenter, service and dao interface of the tool that its registers registered resolves, with what it takes;
            // among them the start presenter the tool view opens, the order list it starts and the download.
            Type[] registered = tool.GetTypes()
                .Where(t => t.IsInterface && (t.Namespace == "jalrero.TalvoVia.IPresenter" || t.Namespace == "jalrero.TalvoVia.IService" || t.Namespace == "jalrero.TalvoVia.IDao") && ObjectGetter.Container.IsRegistered(t))
                .ToArray();
            Assert.Contains(registered, t => t.Name == "IStartOrderPrintPresenter");
            Assert.Contains(registered, t => t.Name == "IOrderListPresenter");
            Assert.Contains(registered, t => t.Name == "IDownloadOfOrderDetailService");
            Assert.Contains(registered, t => t.Name == "IBatchTradeRatePresenter");
            foreach (Type type in registered)
            {
                Assert.IsAssignableFrom(type, ObjectGetter.Container.Resolve(type));
            }
        }
    }
}
