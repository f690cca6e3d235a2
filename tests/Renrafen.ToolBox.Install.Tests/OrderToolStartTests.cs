using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.Tool;
using Xunit;

namespace Renrafen.ToolBox.Tests
{
    /// <summary>
    /// Order tools opened on a new install, each start of the program a run of its own: an application domain over a copy of the
    /// program's folder as the build lays it out (install/ beside the test: the shell, the order modules' folder ORDERCOMMON and
    /// three order tools, JDORDER, KSORDER and DANGDANGORDER, without the databases a run makes).
    /// </summary>
    public sealed class OrderToolStartTests : IDisposable
    {
        private readonly string _install = NewInstall();

        /// <summary>
        /// One run of the program: the shell's start (database, container, ToolServer), then the tool opened as the main window
        /// opens it. Hands back the order modules' templates ("name id") and their one-time flag Update100021 as the module reads it.
        /// </summary>
        public class ProgramRun : MarshalByRefObject
        {
            public string[] OpenTool(string toolCode)
            {
                ObjectGetter.Container = Program.BuildContainer();
                Presenter.ProgramPresenter.SetupDatabase();
                Presenter.ProgramPresenter.InitialToolServer();
                ToolViewBase toolView = ObjectGetter.GetPresenter<IAssemblyLoaderPresenter>().GetToolView(toolCode);
                toolView.Code = toolCode;
                IList<ToolBaseDataTypeEnum> baseData;
                toolView.InitialTool(out baseData);
                DataTable templates = new Session(Renrafen.CommonUtil.DbTypeEnum.SqLite, ToolServer.GetDbConnString("ORDERCOMMON"))
                    .GetDataTable("select shipTemplateName, id from sys_shipTemplate union all select tmpName, id from sys_invoiceTmp");
                return templates.Rows.Cast<DataRow>().Select(r => r[0] + " " + r[1])
                    .Concat(new[] { "Update100021=" + ToolServer.ConfigData.GetUserConfig("AppConfig", "OrderCommon", "Update100021", "false") }).ToArray();
            }

            /// <summary>
            /// The tool opened, an order kept in its database, read back as the order modules' e-waybill jobs read a platform's orders
            /// (已拆单面单号查询 and its 回收: ILogisticsNoCountService.GetOrderByOrderCode by the platform's system id).
            /// </summary>
            public string ModulesReadAnOrder(string toolCode, int sysId)
            {
                OpenTool(toolCode);
                new Session(Renrafen.CommonUtil.DbTypeEnum.SqLite, ToolServer.GetDbConnString(toolCode)).ExecuteNonQuery("insert into bill_order (ordercode) values ({0})", "DD-1");
                Type service = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType("Jalrero.OrderCommon.DzmdInfo.IService.ILogisticsNoCountService")).First(t => t != null);
                object order = service.GetMethod("GetOrderByOrderCode").Invoke(ObjectGetter.Container.Resolve(service), new object[] { sysId, "DD-1" });
                return (string)order.GetType().GetProperty("Ordercode").GetValue(order, null);
            }
        }

        private static string NewInstall()
        {
            string source = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "install");
            string dir = Path.Combine(Path.GetTempPath(), "install-" + Guid.NewGuid().ToString("N"));
            foreach (string file in Directory.GetFiles(source, "*", SearchOption.AllDirectories))
            {
                string copy = dir + file.Substring(source.Length);
                Directory.CreateDirectory(Path.GetDirectoryName(copy));
                File.Copy(file, copy);
            }
            return dir;
        }

        public void Dispose()
        {
            Directory.Delete(_install, true);
        }

        private static string[] Start(string install, string toolCode)
        {
            return Run(install, toolCode, run => run.OpenTool(toolCode));
        }

        /// <summary>
        /// A start of the program: the job in an application domain of its own, unloaded after it (under Mono a domain left loaded
        /// over the install's copies of the shell's assemblies now and then leaves a later test's method of theirs "not found").
        /// </summary>
        private static T Run<T>(string install, string toolCode, Func<ProgramRun, T> job)
        {
            AppDomain run = AppDomain.CreateDomain(toolCode, null, new AppDomainSetup { ApplicationBase = install, ConfigurationFile = Path.Combine(install, "Renrafen.ToolBox.exe.config") });
            try
            {
                return job((ProgramRun)run.CreateInstanceFromAndUnwrap(typeof(ProgramRun).Assembly.Location, typeof(ProgramRun).FullName));
            }
            finally
            {
                AppDomain.Unload(run);
            }
        }

        private static string[] Names(string[] templates)
        {
            return templates.Take(templates.Length - 1).Select(t => t.Substring(0, t.LastIndexOf(' '))).ToArray();
        }

        /// <summary>
        /// The order tool opened second finds the templates that the modules' one-time steps (flagged in the user settings) made at the
        /// first tool's start, the e-waybill and delivery-note templates among them, none twice.
        /// </summary>
        [Fact]
        public void SecondOrderToolOpened_HasTheTemplatesTheModulesMadeAtTheFirst()
        {
            string[] first = Names(Start(_install, "JDORDER"));
            string[] second = Names(Start(_install, "KSORDER"));

            Assert.Contains("系统-电子面单-申通快递", second);
            Assert.Contains("系统-电子面单-中通速递", second);
            Assert.Contains("热敏发货单", second);
            Assert.Contains("新发货单", second);
            Assert.Contains("提货单", second);
            Assert.Equal(first.Where(t => t.StartsWith("系统-电子面单-")).OrderBy(t => t), second.Where(t => t.StartsWith("系统-电子面单-")).OrderBy(t => t));
            Assert.Equal(first.Length, first.Distinct().Count());
            Assert.Equal(second.Length, second.Distinct().Count());
        }

        /// <summary>
        /// The modules' step 100021 reads its flag as "Update100021" and sets it as "update100021": the setting is the same one, as
        /// in the first version's database, so the step runs once and 拼多多发货单 keeps its id at the next start.
        /// </summary>
        [Fact]
        public void SettingSetUnderOneCase_IsReadUnderTheOther_SoAOneTimeStepRunsOnce()
        {
            string[] first = Start(_install, "KSORDER");
            string[] second = Start(_install, "KSORDER");

            Assert.Contains("Update100021=true", first);
            Assert.Equal(first.Single(t => t.StartsWith("拼多多发货单 ")), second.Single(t => t.StartsWith("拼多多发货单 ")));
        }

        /// <summary>
        /// The order modules read a platform's orders in its tool's DB/nsdata.sdf (SessionHelper; platform 13, Dangdang), their own
        /// database being Tool/ORDERCOMMON's: the Dangdang tool keeps its orders there, so the e-waybill module finds them.
        /// </summary>
        [Fact]
        public void DangdangOrders_AreWhereTheOrderModulesReadPlatform13()
        {
            Assert.Equal("DD-1", Run(_install, "DANGDANGORDER", run => run.ModulesReadAnOrder("DANGDANGORDER", 13)));
        }
    }
}
