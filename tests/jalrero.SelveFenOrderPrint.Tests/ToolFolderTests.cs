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

namespace jalrero.SelveFenOrderPrint.Tests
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
        /// Every service interface that its registers registered resolves, the ship among them, and so does its written ToolPresenter.
        /// </summary>
        [Fact]
        public void WeidianOrderFolderIsLoadedAndItsServicesResolve()
        {
            foreach (string file in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "*.dll").Where(f => Path.GetFileName(f).StartsWith("jalrero.", StringComparison.OrdinalIgnoreCase)))
            {
                Assembly.Load(AssemblyName.GetAssemblyName(file));
            }
            ObjectGetter.Container = new Container();
            ContainerBuilderFactory.GetContainerBuilderFromAssebly(typeof(LoaderRegister).Assembly).Build(ObjectGetter.Container);
            IList<Assembly> assemblies = ObjectGetter.GetService<IAssemblyLoaderService>().GetToolAsemblys("WEIDIANORDER");
            Assembly tool = assemblies.Single(a => a.GetName().Name == "jalrero.SelveFenOrderPrint");
            Assert.Contains(assemblies, a => a.GetName().Name == "Jalrero.OrderCommon.Common");
            Type[] parts = tool.GetTypes()
                .Where(t => t.IsInterface && t.Namespace == "jalrero.SelveFenOrderPrint.IService" && ObjectGetter.Container.IsRegistered(t))
                .ToArray();
            Assert.Contains(parts, t => t.Name == "IBuyerMessageService");
            Assert.Contains(parts, t => t.Name == "IBatchSendItemService");
            Assert.NotNull(ObjectGetter.Container.Resolve(tool.GetType("jalrero.SelveFenOrderPrint.IPresenter.IToolPresenter")));
            foreach (Type part in parts)
            {
                Assert.IsAssignableFrom(part, ObjectGetter.Container.Resolve(part));
            }
        }
    }
}
