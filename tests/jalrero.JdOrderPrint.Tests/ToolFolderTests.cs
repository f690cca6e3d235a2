using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Autofac;
using Renrafen.ToolBox.Common;
using Xunit;

namespace jalrero.JdOrderPrint.Tests
{
    public class ToolFolderTests
    {
        /// <summary>
        /// Tool/JDORDER/ loaded as the shell loads it (in a fresh domain based on the test folder): the tool and the order modules it ships,
        /// its start type, and the presenters the shell's open goes through (ToolPresenter, the start presenter, the order list's).
        /// </summary>
        [Fact]
        public void JdFolderIsLoadedAndItsStartAndOrderListPresentersResolve()
        {
            AppDomainSetup setup = new AppDomainSetup();
            setup.ApplicationBase = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/', '\\') + Path.DirectorySeparatorChar;
            AppDomain domain = AppDomain.CreateDomain("shell", null, setup);
            try
            {
                domain.DoCallBack(LoadTool);
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }

        private static void LoadTool()
        {
            try
            {
                // Every assembly of the folder, its registers run into one container, as the shell's AssemblyLoaderService does.
                ObjectGetter.Container = new Container();
                IList<Assembly> assemblies = new List<Assembly>();
                foreach (string file in Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Tool", "JDORDER"), "*.dll"))
                {
                    Assembly assembly = Assembly.LoadFrom(file);
                    ContainerBuilderFactory.GetContainerBuilderFromAssebly(assembly).Build(ObjectGetter.Container);
                    assemblies.Add(assembly);
                }
                Assembly tool = assemblies.Single(a => a.GetName().Name == "jalrero.JdOrderPrint");
                Assert.Contains(assemblies, a => a.GetName().Name == "Jalrero.OrderCommon.LogisticsTmp");

                Type viewType = tool.GetTypes().Single(t => t.BaseType == typeof(Renrafen.ToolBox.Tool.ToolViewBase));
                Assert.Equal("jalrero.JdOrderPrint.View.ToolView", viewType.FullName);
                Assert.Equal("jalrero.JdOrderPrint.Presenter.ToolPresenter",
                    ObjectGetter.Container.Resolve(tool.GetType("jalrero.JdOrderPrint.IPresenter.IToolPresenter", true)).GetType().FullName);
                object start = ObjectGetter.Container.Resolve(tool.GetType("jalrero.JdOrderPrint.IPresenter.IStartOrderPrintPresenter", true));
                Assert.Equal("jalrero.JdOrderPrint.Presenter.OrderListPresenter", start.GetType().GetProperty("OrderListPresenter").GetValue(start, null).GetType().FullName);
            }
            catch (Exception e)
            {
                // xunit's assertion exceptions do not cross the domain boundary.
                throw new InvalidOperationException(e.ToString());
            }
        }
    }
}
