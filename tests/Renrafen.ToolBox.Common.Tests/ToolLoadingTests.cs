using System;
using System.Collections.Generic;
using System.IO;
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
        public void ToolInToolFolderIsLoadedRegisteredAndItsPresenterResolvedByName()
        {
            AppDomainSetup setup = new AppDomainSetup();
            setup.ApplicationBase = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/', '\\') + Path.DirectorySeparatorChar;
            AppDomain domain = AppDomain.CreateDomain("shell", null, setup);
            try
            {
                domain.DoCallBack(LoadToolAndResolveItsPresenter);
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }

        private static void LoadToolAndResolveItsPresenter()
        {
            ObjectGetter.Container = new Container();
            ContainerBuilderFactory.GetContainerBuilderFromAssebly(typeof(LoaderRegister).Assembly).Build(ObjectGetter.Container);
            IAssemblyLoaderService service = ObjectGetter.GetService<IAssemblyLoaderService>();
            Assert.Null(ObjectGetter.GetPresenterByName<IPresenterBase>("TESTTOOL"));

            Assembly tool = Assert.Single(service.GetToolAsemblys("TESTTOOL"));

            Assert.Equal("jalrero.TestTool", tool.GetName().Name);
            Assert.True(service.IsLoaded("TESTTOOL"));
            IPresenterBase presenter = ObjectGetter.GetPresenterByName<IPresenterBase>("TESTTOOL");
            Assert.Equal("jalrero.TestTool.ToolPresenter", presenter.GetType().FullName);
            Assert.Same(tool, presenter.GetType().Assembly);
            object injected = presenter.GetType().GetProperty("Service").GetValue(presenter, null);
            Assert.Equal("jalrero.TestTool.ToolService", injected.GetType().FullName);
            // Opening the tool again loads nothing new but still hands back the whole tool.
            Assert.Same(tool, Assert.Single(service.GetToolAsemblys("TESTTOOL")));
        }
    }
}
