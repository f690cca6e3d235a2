using System.IO;
using System.Linq;
using Jalrero.OrderCommon.PrintInfo.Common;
using Jalrero.OrderCommon.PrintInfo.Common.Entity;
using Jalrero.OrderCommon.PrintInfo.IPresenter;
using Renrafen.ToolBox.Common;
using Xunit;

namespace Jalrero.OrderCommon.PrintInfo.Tests
{
    /// <summary>
    /// The rules the print-record jobs rest on: the query conditions, paging, the print task numbers.
    /// </summary>
    [Collection("PrintInfo")]
    public class PrintInfoRuleTests
    {
        private readonly PrintInfoSite _site;

        public PrintInfoRuleTests(PrintInfoSite site)
        {
            _site = site;
        }

        [Fact]
        public void QueryConditionsMatchShopOrderPartReceiverBatchAndATimeRangeOnlyWithBothEnds()
        {
            Records.Save(_site.ShopId, "RULE-5001", "RL5001", "O'Brien", "2026-11-01 10:00:00");
            Records.Save(_site.ShopId + 100, "RULE-5002", "RL5002", "钱八", "2026-11-01 10:00:00");
            Records.Save(_site.ShopId, "RULE-5003", "RL5003", "钱八", "2026-11-02 12:00:00");
            IPrintInfoPresenter presenter = ObjectGetter.GetPresenter<IPrintInfoPresenter>();
            IExportLogPresenter exportPresenter = ObjectGetter.GetPresenter<IExportLogPresenter>();

            PrintInfoEntity query = Records.All();
            query.BatchNumber = "20261101100000";
            Assert.Equal(2, presenter.GetPrintInfoListCount(PrintInfoSite.SysId, query));
            query.ShopId = _site.ShopId;
            Assert.Equal(1, presenter.GetPrintInfoListCount(PrintInfoSite.SysId, query));
            exportPresenter.sysId = PrintInfoSite.SysId;
            exportPresenter.printInfoEntity = query;
            Assert.Equal(1, exportPresenter.GetExportLogTotal());

            query = Records.All();
            query.OrderCode = "RULE-500";
            Assert.Equal(3, presenter.GetPrintInfoListCount(PrintInfoSite.SysId, query));
            query.StartPrintTime = "2026-11-02 00:00:00";
            Assert.Equal(3, presenter.GetPrintInfoListCount(PrintInfoSite.SysId, query));
            query.EndPrintTime = "2026-11-03 00:00:00";
            Assert.Equal(1, presenter.GetPrintInfoListCount(PrintInfoSite.SysId, query));

            query = Records.All();
            query.ReceiverName = "O'Brien";
            Assert.Equal("RL5001", presenter.GetPrintInfoList(PrintInfoSite.SysId, query, 1, 10).Single().LogisticsNo);
        }

        [Fact]
        public void RecordsArePagedNewestPrintFirst()
        {
            Records.Save(_site.ShopId, "PAGE-6001", "PG6001", "周九", "2026-10-01 08:00:00");
            Records.Save(_site.ShopId, "PAGE-6002", "PG6002", "周九", "2026-10-03 08:00:00");
            Records.Save(_site.ShopId, "PAGE-6003", "PG6003", "周九", "2026-10-02 08:00:00");
            IPrintInfoPresenter presenter = ObjectGetter.GetPresenter<IPrintInfoPresenter>();
            PrintInfoEntity query = Records.All();
            query.OrderCode = "PAGE-600";

            Assert.Equal(new[] { "PG6002", "PG6003" }, presenter.GetPrintInfoList(PrintInfoSite.SysId, query, 1, 2).Select(p => p.LogisticsNo));
            Assert.Equal(new[] { "PG6001" }, presenter.GetPrintInfoList(PrintInfoSite.SysId, query, 2, 2).Select(p => p.LogisticsNo));
        }

        [Fact]
        public void ThePrintRecordDatabaseIsMadeOnlyInTheFolderOfAToolThatIsThere()
        {
            IPrintInfoPresenter presenter = ObjectGetter.GetPresenter<IPrintInfoPresenter>();

            Assert.Equal(0, presenter.GetPrintInfoListCount(9, Records.All()));

            Assert.False(Directory.Exists(Path.Combine(Path.GetDirectoryName(PrintInfoSite.ToolDir), "JDORDER")));
            Assert.True(File.Exists(Path.Combine(PrintInfoSite.ToolDir, "DB", "nsdataLog.db")));
        }

        [Fact]
        public void PrintTasksAreNumberedOneAfterAnotherAndTheirDataLoseControlCharacters()
        {
            int first = PrintCommonMethods.GetTaskID();

            Assert.Equal(first + 1, PrintCommonMethods.GetTaskID());
            Assert.Equal("{\"a\":\"b c\"}", PrintCommonMethods.DeleteControlChar("{\"a\":\r\n\"b\t c\u007f\"}"));
        }
    }
}
