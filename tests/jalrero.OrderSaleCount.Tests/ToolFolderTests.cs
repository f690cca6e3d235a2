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

namespace jalrero.OrderSaleCount.Tests
{
    public class ToolFolderTests
    {
        /// <summary>
        /// Runs in this domain: the test folder's own copies of the tool and its modules are loaded first, which the loading of the
        /// tool folder's copies then finds (a second domain would leave this one's later calls to them unresolved under Mono).
        /// </summary>
        [Fact]
        public void SaleCountFolderIsLoadedWithItsModulesAndItsRegisteredClassesResolve()
        {
            foreach (string file in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "*.dll").Where(f => Path.GetFileName(f).StartsWith("jalrero.", StringComparison.OrdinalIgnoreCase)))
            {
                Assembly.Load(AssemblyName.GetAssemblyName(file));
            }
            ObjectGetter.Container = new Container();
            ContainerBuilderFactory.GetContainerBuilderFromAssebly(typeof(LoaderRegister).Assembly).Build(ObjectGetter.Container);
            IAssemblyLoaderService service = ObjectGetter.GetService<IAssemblyLoaderService>();

            // The tool folder holds the tool and the order modules it ships with; all get loaded.
            IList<Assembly> assemblies = service.GetToolAsemblys("SALESTATICS");
            assemblies = assemblies.Where(a => a.GetName().Name.StartsWith("jalrero.", StringComparison.OrdinalIgnoreCase)).ToList();
            Assert.Equal(new[] { "Jalrero.OrderCommon.Common", "Jalrero.OrderCommon.DeliveryTmp", "Jalrero.OrderCommon.DzmdInfo", "Jalrero.OrderCommon.LogisticsTmp",
                                 "Jalrero.OrderCommon.PrintInfo", "Jalrero.OrderCommon.SmsTmp", "Jalrero.OrderCommon.SubPlatformModule", "jalrero.OrderSaleCount" },
                assemblies.Select(a => a.GetName().Name).OrderBy(n => n, StringComparer.Ordinal).ToArray());
            Assembly tool = assemblies.Single(a => a.GetName().Name == "jalrero.OrderSaleCount");

            // The shell opens the tool through the one type whose direct base is ToolViewBase.
            Type viewType = tool.GetTypes().Single(t => t.BaseType == typeof(Renrafen.ToolBox.Tool.ToolViewBase));
            Assert.Equal("jalrero.OrderSaleCount.View.ToolView", viewType.FullName);

            // Every Dao, service and presenter interface of the tool that its registers registered resolves, with what it takes.
            Type[] registered = tool.GetTypes()
                .Where(t => t.IsInterface && ObjectGetter.Container.IsRegistered(t))
                .ToArray();
            Assert.Contains(registered, t => t.Name == "IOrderListPresenter");
            List<string> unresolved = new List<string>();
            foreach (Type type in registered)
            {
                try
                {
                    Assert.IsAssignableFrom(type, ObjectGetter.Container.Resolve(type));
                }
                catch (DependencyResolutionException e)
                {
                    unresolved.Add(type.Name + ": " + e.Message);
                }
            }
            Assert.True(unresolved.Count == 0, string.Join(" | ", unresolved));

            // ToolPresenter.OnOpenTool starts the statistics through IStartOrderPrintPresenter: its list presenter builds the view that the
            // tool's tab shows, with the statistics view in it, joined to the presenter.
            object listPresenter = ObjectGetter.Container.Resolve(tool.GetType("jalrero.OrderSaleCount.IPresenter.IOrderListPresenter", true));
            object view = listPresenter.GetType().GetProperty("View", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(listPresenter, null);
            Assert.Equal("jalrero.OrderSaleCount.View.OrderListAndDetailView", view.GetType().FullName);
            object listView = view.GetType().GetMethod("GetOrderListView").Invoke(view, null);
            Assert.Same(listPresenter, listView.GetType().GetProperty("OrderListPresenter").GetValue(listView, null));
        }

        /// <summary>
        /// The tool's start (ToolView.InitialTool, its ToolPresenter.OnInitialTool) in the shell, with an update record
        /// (Update/updateConfig.xml) that does not read: its versions count as none, as with no record, and the start ends.
        /// </summary>
        [Fact]
        public void TheToolStartsWithAnUpdateRecordThatDoesNotRead()
        {
            Renrafen.Tests.ShellDatabase.Renew();
            ObjectGetter.Container = Renrafen.ToolBox.Program.BuildContainer();
            Renrafen.ToolBox.Presenter.ProgramPresenter.SetupDatabase();
            Renrafen.ToolBox.Presenter.ProgramPresenter.InitialToolServer();
            foreach (string file in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "*.dll").Where(f => Path.GetFileName(f).StartsWith("Jalrero.OrderCommon.") || Path.GetFileName(f) == "jalrero.OrderSaleCount.dll"))
            {
                ContainerBuilderFactory.GetContainerBuilderFromAssebly(Assembly.Load(AssemblyName.GetAssemblyName(file))).Build(ObjectGetter.Container);
            }
            // the tool's table script, which ToolView reads beside the tool's assembly, here the test folder's copy
            string script = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DB", "salestatics.sql");
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Tool", "SALESTATICS", "DB", "salestatics.sql"), script, true);
            string record = Path.Combine(Renrafen.CommonUtil.AppConfig.CurrentDomainDirectory, "Update", "updateConfig.xml");
            string kept = File.ReadAllText(record);
            File.WriteAllText(record, "<updateConfig><lastVer>4.3.1");
            try
            {
                IList<Renrafen.ToolBox.Tool.ToolBaseDataTypeEnum> baseData;
                new jalrero.OrderSaleCount.View.ToolView { Code = "SALESTATICS" }.InitialTool(out baseData);

                Assert.Equal(new[] { Renrafen.ToolBox.Tool.ToolBaseDataTypeEnum.Shipper }, baseData);
            }
            finally
            {
                File.WriteAllText(record, kept);
                File.Delete(script);
            }
        }
    }
}
