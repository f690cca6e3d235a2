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

// The tests share the tool's database and the program's container: one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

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

namespace jalrero.ImportTool.Tests
{
    public class ToolFolderTests
    {
        /// <summary>
        /// Runs in this domain: the test folder's own copies of the tool and its modules are loaded first, which the loading of the
        /// tool folder's copies then finds (a second domain would leave this one's later calls to them unresolved under Mono).
        /// </summary>
        [Fact]
        public void ImportToolFolderIsLoadedWithItsModulesAndItsPresentersResolve()
        {
            foreach (string file in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "*.dll").Where(f => Path.GetFileName(f).StartsWith("jalrero.", StringComparison.OrdinalIgnoreCase)))
            {
                Assembly.Load(AssemblyName.GetAssemblyName(file));
            }
            ObjectGetter.Container = new Container();
            ContainerBuilderFactory.GetContainerBuilderFromAssebly(typeof(LoaderRegister).Assembly).Build(ObjectGetter.Container);
            IAssemblyLoaderService service = ObjectGetter.GetService<IAssemblyLoaderService>();

            // The folder holds the tool and the item modules it runs: import, category and detail transfer, the upload steps.
            IList<Assembly> assemblies = service.GetToolAsemblys("IMPORTTOOL");
            string[] names = assemblies.Select(a => a.GetName().Name).ToArray();
            Assert.Contains("jalrero.ImportTool", names);
            foreach (string module in new[] { "Import", "TransSort", "TransDetail", "Upload", "UploadItemStep", "UploadTmallItemStep", "ShowItemList", "RefreshItemList" })
            {
                Assert.Contains("Renrafen.Tool.ComModule." + module, names);
            }
            Assembly tool = assemblies.Single(a => a.GetName().Name == "jalrero.ImportTool");

            // The shell opens the tool through the one type whose direct base is ToolViewBase.
            Type viewType = tool.GetTypes().Single(t => t.BaseType == typeof(Renrafen.ToolBox.Tool.ToolViewBase));
            Assert.Equal("jalrero.ImportTool.View.ToolView", viewType.FullName);

            // The tool's presenters (the first page, the package choice, the import's end) and the modules' presenters of the
            // import steps resolve from the folder's registers, with what they take.
            foreach (string presenter in new[] { "IToolPresenter", "ITaskListPresenter", "INoDataPresenter", "ISelectImportPackagePresenter", "IImportFinishedPresenter" })
            {
                Type type = tool.GetType("jalrero.ImportTool.IPresenter." + presenter, true);
                Assert.IsAssignableFrom(type, ObjectGetter.Container.Resolve(type));
            }
            foreach (string presenter in new[] { "Import.IPresenter.IImportPackagePresenter", "TransSort.IPresenter.ITransSortPresenter", "TransDetail.IPresenter.ITransDetailPresenter" })
            {
                Type type = assemblies.SelectMany(a => a.GetTypes()).Single(t => t.FullName == "Renrafen.Tool.ComModule." + presenter);
                Assert.IsAssignableFrom(type, ObjectGetter.Container.Resolve(type));
            }
        }
    }
}
