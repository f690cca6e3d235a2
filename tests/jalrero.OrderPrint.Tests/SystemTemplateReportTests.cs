using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Tool;
using Xunit;

namespace jalrero.OrderPrint.Tests
{
    public class SystemTemplateReportTests
    {
        /// <summary>
        /// A fresh install (a new shell database, the order modules' database made by CommonData.Initial("ORDERCOMMON") as a tool's start makes it)
        /// lists its system express slips and delivery notes; after the build each has its layout where the print services load it by name
        /// (bin/Tool/ORDERCOMMON/Report/&lt;name&gt;.grf), the default delivery note 新简洁发货单 and the e-waybills among them.
        /// </summary>
        [Fact]
        public void EachSystemTemplateOfAFreshInstallHasItsLayoutAfterTheBuild()
        {
            string shellDb = Path.Combine(Path.GetTempPath(), "shell-" + Guid.NewGuid().ToString("N") + ".sdf");
            string kept = AppConfig.SqlServerCe_Conn;
            try
            {
                AppConfig.SqlServerCe_Conn = "Data Source=" + shellDb;
                File.Delete(Path.Combine(AppConfig.CurrentDomainDirectory, "DB", "nsdata.sdf"));
                MarketJobTests.StartShellWithTool().Dispose();
                Jalrero.OrderCommon.Common.CommonData.Initial("ORDERCOMMON");
                Session modules = new Session(DbTypeEnum.Sqlite, ToolServer.GetDbConnString("ORDERCOMMON"));
                List<string> names = modules.GetDataTable("select shipTemplateName from sys_shipTemplate where isSystemTemplate = 1 union all "
                    + "select tmpName from sys_invoiceTmp where isSystemTmp = 1", new object[0], 1, 1000).Rows.Cast<System.Data.DataRow>().Select(r => (string)r[0]).ToList();
                string report = Path.Combine(AppConfig.CurrentDomainDirectory, "..", "..", "..", "..", "bin", "Tool", "ORDERCOMMON", "Report");

                Assert.Contains("新简洁发货单", names);
                Assert.Contains("系统-电子面单-中通速递", names);
                Assert.Empty(names.Where(n => !File.Exists(Path.Combine(report, n + ".grf"))));
            }
            finally
            {
                AppConfig.SqlServerCe_Conn = kept;
                System.Data.SQLite.SQLiteConnection.ClearAllPools();
                File.Delete(shellDb);
            }
        }
    }
}
