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

namespace jalrero.OrderPrint.Tests
{
    public class ToolFolderTests
    {
        /// <summary>
        /// Runs in this domain: the test folder's own copies of the tool and its modules are loaded first, which the loading of the
        /// tool folder's copies then finds (a second domain would leave this one's later calls to them unresolved under Mono).
        /// </summary>
        [Fact]
        public void OrderPrintFolderIsLoadedWithItsModulesAndTheirPresentersResolve()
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
            IAssemblyLoaderService service = ObjectGetter.GetService<IAssemblyLoaderService>();

            // The tool folder holds the tool, the order modules it ships with and the NPOI libraries they write Excel files with; all get loaded.
            IList<Assembly> assemblies = service.GetToolAsemblys("ORDERPRINT");
            Assert.Contains(assemblies, a => a.GetName().Name == "NPOI.Core");
            assemblies = assemblies.Where(a => a.GetName().Name.StartsWith("jalrero.", StringComparison.OrdinalIgnoreCase)).ToList();
            Assert.Equal(new[] { "Jalrero.OrderCommon.Common", "Jalrero.OrderCommon.DeliveryTmp", "Jalrero.OrderCommon.DzmdInfo",
                                 "Jalrero.OrderCommon.LogisticsTmp", "Jalrero.OrderCommon.PrintInfo", "Jalrero.OrderCommon.SmsTmp",
                                 "Jalrero.OrderCommon.SubPlatformModule", "jalrero.OrderPrint" },
                assemblies.Select(a => a.GetName().Name).OrderBy(n => n, StringComparer.Ordinal).ToArray());
            Assembly tool = assemblies.Single(a => a.GetName().Name == "jalrero.OrderPrint");

            // The shell opens the tool through the one type whose direct base is ToolViewBase.
            Type viewType = tool.GetTypes().Single(t => t.BaseType == typeof(Renrafen.ToolBox.Tool.ToolViewBase));
            Assert.Equal("jalrero.OrderPrint.View.ToolView", viewType.FullName);
            Assert.NotNull(viewType.GetProperty("ToolPresenter"));

            // The shell opens the tool through its ToolPresenter (with the tool's and the modules' services it takes), whose
            // OnOpenTool starts the order list through IStartOrderPrintPresenter; both come from the folder's registers.
            Type toolPresenter = tool.GetType("jalrero.OrderPrint.IPresenter.IToolPresenter", true);
            Assert.Equal("jalrero.OrderPrint.Presenter.ToolPresenter", ObjectGetter.Container.Resolve(toolPresenter).GetType().FullName);
            Assert.NotNull(ObjectGetter.Container.Resolve(tool.GetType("jalrero.OrderPrint.IPresenter.IStartOrderPrintPresenter", true)));

            // Every presenter interface that the modules' registers registered resolves, with what it takes.
            Type[] presenters = assemblies.Where(a => a != tool).SelectMany(a => a.GetTypes())
                .Where(t => t.IsInterface && t.Namespace != null && t.Namespace.EndsWith(".IPresenter") && ObjectGetter.Container.IsRegistered(t))
                .ToArray();
            Assert.NotEmpty(presenters);
            foreach (Type presenter in presenters)
            {
                Assert.IsAssignableFrom(presenter, ObjectGetter.Container.Resolve(presenter));
            }

            // The order list that OnOpenTool starts: its presenter resolves with the services it takes and builds its view, the
            // list the tool's tab shows.
            Type listPresenterType = tool.GetType("jalrero.OrderPrint.IPresenter.IOrderListPresenter", true);
            Shell.Start(new Sys_shop { Id = 1, Name = "小店", Sysid = 1 });
            object listPresenter = ObjectGetter.Container.Resolve(listPresenterType);
            object view = listPresenter.GetType().GetProperty("View", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(listPresenter, null);
            Assert.Equal("jalrero.OrderPrint.View.OrderListAndDetailView", view.GetType().FullName);
            object listView = view.GetType().GetMethod("GetOrderListView").Invoke(view, null);
            Assert.Equal("jalrero.OrderPrint.View.OrderListView", listView.GetType().FullName);
            Assert.Same(listPresenter, listView.GetType().GetProperty("OrderListPresenter").GetValue(listView, null));

            // Its Start fills the courier choices through the waybill presenter, which asks the batch-ship presenter for them.
            object waybillPresenter = listPresenter.GetType().GetProperty("ShipTmpAndLogisticNoPresenter").GetValue(listPresenter, null);
            object batchSendPresenter = waybillPresenter.GetType().GetProperty("BatchSendItemPresenter").GetValue(waybillPresenter, null);
            Assert.Equal("jalrero.OrderPrint.Presenter.BatchSendItemPresenter", batchSendPresenter.GetType().FullName);
        }
    }
}
