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

namespace jalrero.DOUYINOrderPrint.Tests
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
        /// Runs in a fresh domain based on the test folder, the way the program runs from its own folder (Tool/DYXDORDER/ beside it).
        /// </summary>
        [Fact]
        public void DyxdOrderFolderIsLoaded_ItsStartIsToolView_AndItsPresentersResolve_TheOrderListAmongThem()
        {
            AppDomainSetup setup = new AppDomainSetup();
            setup.ApplicationBase = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/', '\\') + Path.DirectorySeparatorChar;
            AppDomain domain = AppDomain.CreateDomain("shell", null, setup);
            try
            {
                domain.DoCallBack(LoadToolAndResolveItsPresenters);
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }

        private static void LoadToolAndResolveItsPresenters()
        {
            try
            {
                ObjectGetter.Container = new Container();
                ContainerBuilderFactory.GetContainerBuilderFromAssebly(typeof(LoaderRegister).Assembly).Build(ObjectGetter.Container);
                IList<Assembly> assemblies = ObjectGetter.GetService<IAssemblyLoaderService>().GetToolAsemblys("DYXDORDER");
                Assembly tool = assemblies.Single(a => a.GetName().Name == "jalrero.DOUYINOrderPrint");
                Assert.Contains(assemblies, a => a.GetName().Name == "Jalrero.OrderCommon.Common");

                // The shell opens the tool through the one type whose direct base is ToolViewBase.
                Type viewType = tool.GetTypes().Single(t => t.BaseType == typeof(Renrafen.ToolBox.Tool.ToolViewBase));
                Assert.Equal("jalrero.DOUYINOrderPrint.View.ToolView", viewType.FullName);

                // Every presenter and service interface of the tool that its registers registered resolves, with what it takes.
                Type[] registered = tool.GetTypes()
                    .Where(t => t.IsInterface && (t.Namespace == "jalrero.DOUYINOrderPrint.IPresenter" || t.Namespace == "jalrero.DOUYINOrderPrint.IService")
                        && ObjectGetter.Container.IsRegistered(t))
                    .ToArray();
                Assert.Contains(registered, t => t.Name == "IOrderListPresenter");
                Assert.Contains(registered, t => t.Name == "IDownloadOfOrderDetailPresenter");
                foreach (Type type in registered)
                {
                    Assert.IsAssignableFrom(type, ObjectGetter.Container.Resolve(type));
                }
            }
            catch (Exception e)
            {
                // xunit's assertion exceptions do not cross the domain boundary.
                throw new InvalidOperationException(e.ToString());
            }
        }
    }
}
