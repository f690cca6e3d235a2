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
}

namespace jalrero.CopyTool.Tests
{
    public class ToolFolderTests
    {
        /// <summary>
        /// Runs in this domain: the test folder's own copies of the tool and its modules are loaded first, which the loading of the
        /// tool folder's copies then finds (a second domain would leave this one's later calls to them unresolved under Mono).
        /// </summary>
        [Fact]
        public void CopyToolFolderIsLoadedWithItsModulesAndItsPresentersResolve()
        {
            foreach (string file in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "*.dll")
                .Where(f => Path.GetFileName(f).StartsWith("jalrero.", StringComparison.OrdinalIgnoreCase) || Path.GetFileName(f).StartsWith("Renrafen.Tool.ComModule.")))
            {
                Assembly.Load(AssemblyName.GetAssemblyName(file));
            }
            ObjectGetter.Container = new Container();
            ContainerBuilderFactory.GetContainerBuilderFromAssebly(typeof(LoaderRegister).Assembly).Build(ObjectGetter.Container);

            // The tool folder holds the tool and the item modules of its steps (refresh, download, category and detail transfer, upload).
            IList<Assembly> assemblies = ObjectGetter.GetService<IAssemblyLoaderService>().GetToolAsemblys("COPYTOOL");
            string[] names = assemblies.Select(a => a.GetName().Name).ToArray();
            foreach (string module in new[] { "RefreshItemList", "Download", "TransSort", "TransDetail", "UploadItemStep", "UploadTmallItemStep" })
            {
                Assert.Contains("Renrafen.Tool.ComModule." + module, names);
            }
            Assembly tool = assemblies.Single(a => a.GetName().Name == "jalrero.CopyTool");

            // The shell opens the tool through the one type whose direct base is ToolViewBase, and that through the ToolPresenter.
            Type viewType = tool.GetTypes().Single(t => t.BaseType == typeof(Renrafen.ToolBox.Tool.ToolViewBase));
            Assert.Equal("jalrero.CopyTool.View.ToolView", viewType.FullName);
            Assert.Equal("jalrero.CopyTool.Presenter.ToolPresenter",
                ObjectGetter.Container.Resolve(tool.GetType("jalrero.CopyTool.IPresenter.IToolPresenter", true)).GetType().FullName);

            // Every presenter of the tool resolves with the services and daos it takes, and so do the module steps it starts.
            Type[] presenters = tool.GetTypes().Where(t => t.IsInterface && t.Namespace == "jalrero.CopyTool.IPresenter").ToArray();
            Assert.Equal(11, presenters.Length);
            foreach (Type presenter in presenters)
            {
                Assert.IsAssignableFrom(presenter, ObjectGetter.Container.Resolve(presenter));
            }
            foreach (string step in new[] { "RefreshItemList.IPresenter.IRefreshItemListPresenter", "Download.IPresenter.IDownloadPresenter",
                "TransSort.IPresenter.ITransSortPresenter", "TransSort.IPresenter.ITransSortResultPresenter", "TransDetail.IPresenter.ITransDetailPresenter" })
            {
                Type type = assemblies.Select(a => a.GetType("Renrafen.Tool.ComModule." + step)).Single(t => t != null);
                Assert.IsAssignableFrom(type, ObjectGetter.Container.Resolve(type));
            }
        }
    }
}
