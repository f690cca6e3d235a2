using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Autofac;
using Autofac.Builder;
using jalrero.BRINERENOrderPrint.IPresenter;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IDao;
using Renrafen.ToolBox.IService;
using Renrafen.ToolBox.Service;
using Xunit;

namespace jalrero.BRINERENOrderPrint.Tests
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
        /// tool folder's copies then finds.
        /// </summary>
        [Fact]
        public void HSQOrderFolderIsLoaded_ItsStartIsTheToolView_AndItsPresentersResolve()
        {
            foreach (string file in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "*.dll").Where(f => Path.GetFileName(f).StartsWith("jalrero.", StringComparison.OrdinalIgnoreCase)))
            {
                Assembly.Load(AssemblyName.GetAssemblyName(file));
            }
            ObjectGetter.Container = new Container();
            ContainerBuilderFactory.GetContainerBuilderFromAssebly(typeof(LoaderRegister).Assembly).Build(ObjectGetter.Container);
            IList<Assembly> assemblies = ObjectGetter.GetService<IAssemblyLoaderService>().GetToolAsemblys("HSQORDER");
            Assert.Contains(assemblies, a => a.GetName().Name == "jalrero.BRINERENOrderPrint");
            Assert.Contains(assemblies, a => a.GetName().Name == "Jalrero.OrderCommon.Common");

            Assert.IsAssignableFrom<jalrero.BRINERENOrderPrint.IService.IDownloadOfOrderDetailService>(ObjectGetter.Container.Resolve(typeof(jalrero.BRINERENOrderPrint.IService.IDownloadOfOrderDetailService)));
            Assert.IsAssignableFrom<jalrero.BRINERENOrderPrint.IService.IEncryptAndDecryptDataService>(ObjectGetter.Container.Resolve(typeof(jalrero.BRINERENOrderPrint.IService.IEncryptAndDecryptDataService)));
            Assembly tool = assemblies.Single(a => a.GetName().Name == "jalrero.BRINERENOrderPrint");
            Assert.Equal("jalrero.BRINERENOrderPrint.View.ToolView", tool.GetTypes().First(t => t.BaseType == typeof(Renrafen.ToolBox.Tool.ToolViewBase)).FullName);
            // the start and every presenter its order list opens, with the services and order modules' services they take
            foreach (Type presenter in new[] { typeof(IToolPresenter), typeof(IOrderListPresenter), typeof(IOrdersPrintPresenter), typeof(IBatchSendItemPresenter),
                typeof(IBatchProductSendItemPresenter), typeof(IBatchTradeRatePresenter), typeof(IBillOfLoadingPresenter), typeof(IPrintSetPresenter),
                typeof(IManageDeleveryPresenter), typeof(IExportOrderPresenter), typeof(IInvoiceTemplateManagePresenter), typeof(IShipTmpAndLogisticNoPresenter) })
            {
                Assert.True(presenter.IsInstanceOfType(ObjectGetter.Container.Resolve(presenter)), presenter.Name);
            }
        }
    }
}
