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
    /// 测试用注册：界面工程注册加载服务的那一行，关联工具表换成没有关联工具的Dao
    /// The shell's registration of the loading service, with a relation table holding no
    /// related tools in place of the database one.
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

namespace Renrafen.ToolBox.Common.Tests
{
    public class ToolLoadingTests
    {
        /// <summary>
        /// Runs in a fresh domain based on the test folder, the way the program runs from its own
        /// folder (a base directory ending with a separator, which xunit's domain under Mono
        /// lacks), so the loaded tool and container are not left behind either.
        /// </summary>
        [Fact]
        public void BatchDeleteToolInToolFolderIsLoadedAndRegisteredAndItsPresentersResolved()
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
            ObjectGetter.Container = new Container();
            ContainerBuilderFactory.GetContainerBuilderFromAssebly(typeof(LoaderRegister).Assembly).Build(ObjectGetter.Container);
            IAssemblyLoaderService service = ObjectGetter.GetService<IAssemblyLoaderService>();

            // The tool folder holds the tool and the shared module it ships with; both get registered.
            IList<Assembly> assemblies = service.GetToolAsemblys("BATCHDEL");
            Assert.Equal(new[] { "Renrafen.Tool.ComModule.RefreshItemList", "jalrero.BatchDelete" },
                assemblies.Select(a => a.GetName().Name).OrderBy(n => n, StringComparer.Ordinal).ToArray());
            Assert.True(service.IsLoaded("BATCHDEL"));
            Assembly tool = assemblies.Single(a => a.GetName().Name == "jalrero.BatchDelete");
            Assembly module = assemblies.Single(a => a.GetName().Name == "Renrafen.Tool.ComModule.RefreshItemList");

            // The shell opens the tool through the type whose direct base is ToolViewBase; that view
            // takes its entry presenter from the container.
            Type viewType = tool.GetTypes().Single(t => t.BaseType == typeof(Renrafen.ToolBox.Tool.ToolViewBase));
            object toolView = Activator.CreateInstance(viewType);
            object toolPresenter = viewType.GetProperty("ToolPresenter").GetValue(toolView, null);
            Assert.Equal("jalrero.BatchDelete.Presenter.ToolPresenter", toolPresenter.GetType().FullName);
            Assert.Same(tool, toolPresenter.GetType().Assembly);

            // Resolving the delete presenter builds its service and dao through the tool's registers.
            Assert.Equal("jalrero.BatchDelete.Presenter.DeleteItemPresenter", GetPresenter(tool.GetType("jalrero.BatchDelete.IPresenter.IDeleteItemPresenter")).GetType().FullName);
            Assert.Equal("jalrero.BatchDelete.Presenter.SelectDeleteItemPresenter", GetPresenter(tool.GetType("jalrero.BatchDelete.IPresenter.ISelectDeleteItemPresenter")).GetType().FullName);
            Assert.True(ObjectGetter.Container.IsRegistered(module.GetType("Renrafen.Tool.ComModule.RefreshItemList.IPresenter.IRefreshItemListPresenter")));

            // Opening the tool again loads nothing new but still hands back the whole tool.
            Assert.Equal(2, service.GetToolAsemblys("BATCHDEL").Count);
        }

        /// <summary>
        /// ObjectGetter.GetPresenter&lt;T&gt;() for a presenter interface of the loaded tool
        /// </summary>
        private static object GetPresenter(Type presenterInterface)
        {
            return typeof(ObjectGetter).GetMethod("GetPresenter").MakeGenericMethod(presenterInterface).Invoke(null, null);
        }
    }
}
