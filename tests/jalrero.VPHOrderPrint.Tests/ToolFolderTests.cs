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

namespace jalrero.VPHOrderPrint.Tests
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
        /// tool folder's copies then finds. The presenters that its registers register resolve: the download presenter, the tool's
        /// start (IToolPresenter) and the order list's presenter among them.
        /// </summary>
        [Fact]
        public void VipOrderFolderIsLoadedAndItsPresentersResolve()
        {
            foreach (string file in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "*.dll").Where(f => Path.GetFileName(f).StartsWith("jalrero.", StringComparison.OrdinalIgnoreCase)))
            {
                Assembly.Load(AssemblyName.GetAssemblyName(file));
            }
            ObjectGetter.Container = new Container();
            ContainerBuilderFactory.GetContainerBuilderFromAssebly(typeof(LoaderRegister).Assembly).Build(ObjectGetter.Container);
            IList<Assembly> assemblies = ObjectGetter.GetService<IAssemblyLoaderService>().GetToolAsemblys("VIPORDER");
            Assembly tool = assemblies.Single(a => a.GetName().Name == "jalrero.VPHOrderPrint");
            Assert.Contains(assemblies, a => a.GetName().Name == "Jalrero.OrderCommon.Common");

            Type[] presenters = tool.GetTypes()
                .Where(t => t.IsInterface && t.Namespace == "jalrero.VPHOrderPrint.IPresenter" && ObjectGetter.Container.IsRegistered(t))
                .ToArray();
            Assert.Contains(presenters, t => t.Name == "IDownloadOfOrderDetailPresenter");
            Assert.Contains(presenters, t => t.Name == "IToolPresenter");
            Assert.Contains(presenters, t => t.Name == "IOrderListPresenter");
            foreach (Type presenter in presenters)
            {
                Assert.IsAssignableFrom(presenter, ObjectGetter.Container.Resolve(presenter));
            }
        }
    }
}
