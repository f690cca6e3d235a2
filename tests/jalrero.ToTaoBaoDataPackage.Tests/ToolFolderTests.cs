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

namespace jalrero.ToTaoBaoDataPackage.Tests
{
    public class ToolFolderTests
    {
        /// <summary>
        /// Runs in this domain: the test folder's own copies of the tool and its modules are loaded first, which the loading of the
        /// tool folder's copies then finds (a second domain would leave this one's later calls to them unresolved under Mono).
        /// </summary>
        [Fact]
        public void DataPackageFolderIsLoadedWithItsItemModulesAndItsBuiltClassesResolve()
        {
            foreach (string file in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "*.dll").Where(f => Path.GetFileName(f).StartsWith("jalrero.", StringComparison.OrdinalIgnoreCase)
                                                                                                          || Path.GetFileName(f).StartsWith("Renrafen.Tool.ComModule.", StringComparison.Ordinal)))
            {
                Assembly.Load(AssemblyName.GetAssemblyName(file));
            }
            LoadTool();
        }

        private static void LoadTool()
        {
            ObjectGetter.Container = new Container();
            ContainerBuilderFactory.GetContainerBuilderFromAssebly(typeof(LoaderRegister).Assembly).Build(ObjectGetter.Container);
            IAssemblyLoaderService service = ObjectGetter.GetService<IAssemblyLoaderService>();

            // The tool folder holds the tool and the item modules it ships with; all get loaded.
            IList<Assembly> assemblies = service.GetToolAsemblys("MAKEPACKAGE");
            assemblies = assemblies.Where(a => a.GetName().Name.StartsWith("jalrero.", StringComparison.OrdinalIgnoreCase)
                                               || a.GetName().Name.StartsWith("Renrafen.Tool.ComModule.", StringComparison.Ordinal)).ToList();
            Assert.Equal(new[] { "Renrafen.Tool.ComModule.Batch", "Renrafen.Tool.ComModule.Export", "Renrafen.Tool.ComModule.Item", "Renrafen.Tool.ComModule.ItemCheck",
                                 "Renrafen.Tool.ComModule.PicMove", "Renrafen.Tool.ComModule.RefreshItemList", "Renrafen.Tool.ComModule.ShowItemList", "jalrero.ToTaoBaoDataPackage" },
                assemblies.Select(a => a.GetName().Name).OrderBy(n => n, StringComparer.Ordinal).ToArray());
            Assembly tool = assemblies.Single(a => a.GetName().Name == "jalrero.ToTaoBaoDataPackage");

            // The shell opens the tool through the one type whose direct base is ToolViewBase.
            Type viewType = tool.GetTypes().Single(t => t.BaseType == typeof(Renrafen.ToolBox.Tool.ToolViewBase));
            Assert.Equal("jalrero.ToTaoBaoDataPackage.View.ToolView", viewType.FullName);

            // The tool's steps resolve with what they take: the entry presenter, the shop, item-choosing, download, result and export steps.
            foreach (string name in new[] { "IPresenter.IToolPresenter", "IPresenter.IStartWirelessDescPresenter", "IPresenter.IOperateTipsPresenter", "IPresenter.ISelectShopAndItemPresenter",
                                            "IPresenter.ISelectCreateDescItemPresenter", "IPresenter.IDownLoadItemDetailPresemter", "IPresenter.IDownLoadResultPresenter", "IPresenter.IPicMoveCheckPrensenter" })
            {
                Type type = tool.GetType("jalrero.ToTaoBaoDataPackage." + name, true);
                Assert.IsAssignableFrom(type, ObjectGetter.Container.Resolve(type));
            }
        }
    }
}
