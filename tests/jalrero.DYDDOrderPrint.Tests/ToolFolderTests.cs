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

namespace jalrero.DYDDOrderPrint.Tests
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
        /// </summary>
        [Fact]
        public void DYDDOrderFolderIsLoadedAndItsPresentersResolve()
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
            IList<Assembly> assemblies = ObjectGetter.GetService<IAssemblyLoaderService>().GetToolAsemblys("DYDDORDER");
            Assembly tool = assemblies.Single(a => a.GetName().Name == "jalrero.DYDDOrderPrint");
            Assert.Contains(assemblies, a => a.GetName().Name == "Jalrero.OrderCommon.Common");

            // The shell opens the tool through the one type whose direct base is ToolViewBase.
            Type viewType = tool.GetTypes().Single(t => t.BaseType == typeof(Renrafen.ToolBox.Tool.ToolViewBase));
            Assert.Equal("jalrero.DYDDOrderPrint.View.ToolView", viewType.FullName);

            // Every presenter interface of the tool that its registers registered resolves, with what it takes.
            Type[] presenters = tool.GetTypes()
                .Where(t => t.IsInterface && t.Namespace == "jalrero.DYDDOrderPrint.IPresenter" && ObjectGetter.Container.IsRegistered(t))
                .ToArray();
            // among them the order list that the tool view starts and the district screening its start reads
            Assert.Contains(presenters, t => t.Name == "IOrderListPresenter");
            Assert.Contains(presenters, t => t.Name == "IDistrictScreeningPresenter");
            // and the list's 批量发货 dialog (its template, print-info and export pieces with it)
            Assert.Contains(presenters, t => t.Name == "IBatchSendItemPresenter");
            // and the print presenter behind 打印快递单, 打印发货单, 套打 and the e-waybill calls
            Assert.Contains(presenters, t => t.Name == "IOrdersPrintPresenter");
            foreach (Type presenter in presenters)
            {
                Assert.IsAssignableFrom(presenter, ObjectGetter.Container.Resolve(presenter));
            }
        }
    }
}
