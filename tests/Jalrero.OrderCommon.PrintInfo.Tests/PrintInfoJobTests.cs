using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.PrintInfo.Common.Entity;
using Jalrero.OrderCommon.PrintInfo.IDao;
using Jalrero.OrderCommon.PrintInfo.IPresenter;
using Jalrero.OrderCommon.PrintInfo.Presenter;
using Jalrero.OrderCommon.PrintInfo.View;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using Renrafen.ToolBox.Common;
using Xunit;

namespace Jalrero.OrderCommon.PrintInfo.Tests
{
    [CollectionDefinition("PrintInfo")]
    public class PrintInfoCollection : ICollectionFixture<PrintInfoSite>
    {
    }

    /// <summary>
    /// Print records saved and queried (not public: xunit looks only at public classes, and these signatures name
    /// the module's types, which are found once the shell has loaded the tool folder).
    /// </summary>
    internal static class Records
    {
        /// <summary>
        /// Saves one printed e-waybill of an order (taken with the site's shop) the way the e-waybill printing does (IPrintInfoDao.Insert).
        /// </summary>
        internal static void Save(int shopId, string orderCode, string logisticsNo, string receiver, string batchTime, params string[] skus)
        {
            Bill_orders order = new Bill_orders();
            order.Shopid = shopId;
            order.PrintedShopId = PrintInfoSite.PrintedShopId;
            order.Ordercode = orderCode;
            order.Logisticsno = logisticsNo;
            order.Receivername = receiver;
            order.Receiverphone = "021-5555";
            order.Receivermobile = "13800001111";
            order.Receiverdistrict = "上海市 浦东新区";
            order.Receiverstreetaddress = "世纪大道1号";
            order.Productname = "T恤";
            order.Logisticscompanyid = 101;
            order.Logisticscompany = "圆通速递";
            order.PrintBatchTime = batchTime;
            order.PrintPageIndex = 1;
            List<Bill_product> products = new List<Bill_product>();
            foreach (string sku in skus)
            {
                Bill_product product = new Bill_product();
                product.Productsellproperty = sku.Split('*')[0];
                product.Nums = int.Parse(sku.Split('*')[1]);
                products.Add(product);
            }
            PrintInfoSaveEntity save = new PrintInfoSaveEntity() { BillOrder = order, BillProductList = products, PrintTool = "cainiaotool", Source = "ByShop", Width = 100, Height = 180, PrintData = "{\"documentID\":\"" + logisticsNo + "\"}" };
            ObjectGetter.GetDao<IPrintInfoDao>().Insert(PrintInfoSite.SysId, new List<PrintInfoSaveEntity> { save });
        }

        internal static PrintInfoEntity All()
        {
            return new PrintInfoEntity() { ShopId = -1, PrintTool = "-1", Source = "-1", LogisticsCompanyId = "-1", StartPrintTime = "", EndPrintTime = "" };
        }
    }

    /// <summary>
    /// The module's jobs through the presenters and the Dao as the shell's container hands them out.
    /// </summary>
    [Collection("PrintInfo")]
    public class PrintInfoJobTests
    {
        private readonly PrintInfoSite _site;

        public PrintInfoJobTests(PrintInfoSite site)
        {
            _site = site;
        }

        [Fact]
        public void TheShellLoadsTheModuleFromTheToolFolderAndResolvesEveryPresenterItRegisters()
        {
            Assert.Equal(Path.GetFullPath(PrintInfoSite.ToolDir), Path.GetDirectoryName(typeof(PrintInfoPresenter).Assembly.Location));
            Assert.IsType<PrintInfoPresenter>(ObjectGetter.GetPresenter<IPrintInfoPresenter>());
            Assert.IsType<ExportLogPresenter>(ObjectGetter.GetPresenter<IExportLogPresenter>());
        }

        [Fact]
        public void APrintedWaybillIsKeptAsTheOrdersPrintRecordAndReadBack()
        {
            Records.Save(_site.ShopId, "JOB-1001", "YT0001", "张三", "2026-12-01 10:20:30", "红色 XL*2", "蓝色*1");
            Records.Save(_site.ShopId, "JOB-1001", "YT0002", "张三", "2026-12-02 08:00:00");
            IPrintInfoPresenter presenter = ObjectGetter.GetPresenter<IPrintInfoPresenter>();

            Bill_printInfo latest = presenter.GetPrintInfoByOrderCode(PrintInfoSite.SysId, "JOB-1001");
            Assert.Equal("YT0002", latest.LogisticsNo);
            IList<Bill_printInfo> records = presenter.GetListEntityByOrderCode(PrintInfoSite.SysId, "JOB-1001");
            Bill_printInfo first = records.Single(r => r.LogisticsNo == "YT0001");
            Assert.Equal("20261201102030", first.BatchNumber);
            Assert.Equal("13800001111", first.ReceiverPhone);
            Assert.Equal(PrintInfoSite.SysId, first.PrintSysId);
            Assert.Equal("880001", first.UserId);
            Assert.Equal(880001, first.MallId);
            Assert.Equal("cainiaotool", first.PrintTool);
            Assert.Equal(new DateTime(2026, 12, 1, 10, 20, 30), first.PrintTime);
            Assert.Contains("\"productSellProperty\":\"红色 XL\",\"nums\":2", first.ProductInfo);
        }

        [Fact]
        public void ThePrintRecordWindowListsTheRecords()
        {
            Records.Save(_site.ShopId, "JOB-2001", "YT2001", "李四", "2026-12-03 09:00:00");
            PrintInfoPresenter presenter = (PrintInfoPresenter)ObjectGetter.GetPresenter<IPrintInfoPresenter>();

            presenter.Start(PrintInfoSite.SysId);
            try
            {
                DataGridView grid = presenter.PrintInfoView.Controls.OfType<DataGridView>().Single();
                Assert.Equal(presenter.GetPrintInfoListCount(PrintInfoSite.SysId, Records.All()), grid.Rows.Count);
                DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells["运单号"].Value == "YT2001");
                Assert.Equal("测试店铺", row.Cells["店铺名称"].Value);
                Assert.Equal("有淘宝店", row.Cells["面单来源"].Value);
            }
            finally
            {
                presenter.PrintInfoView.Close();
            }
        }

        [Fact]
        public void ChosenRecordsAndQueriedRecordsAreExportedToAnExcelFile()
        {
            Records.Save(_site.ShopId, "JOB-3001", "YT3001", "王五", "2026-12-04 09:00:00", "红色 XL*2", "蓝色*1");
            Records.Save(_site.ShopId, "JOB-3002", "YT3002", "赵六", "2026-12-04 09:00:00");
            IPrintInfoPresenter printInfoPresenter = ObjectGetter.GetPresenter<IPrintInfoPresenter>();
            IExportLogPresenter presenter = ObjectGetter.GetPresenter<IExportLogPresenter>();
            presenter.sysId = PrintInfoSite.SysId;
            presenter.ColNameList = new List<string> { "id", "店铺名称", "订单号", "运单号", "商品信息", "打印数据" };
            presenter.printInfoEntity = Records.All();
            presenter.printInfoEntity.BatchNumber = "20261204090000";
            presenter.ExportLogIdList = new List<int> { printInfoPresenter.GetPrintInfoByOrderCode(PrintInfoSite.SysId, "JOB-3001").Id };
            string file = Path.Combine(Path.GetTempPath(), "printinfo-" + Guid.NewGuid().ToString("N") + ".xls");

            ExportLogView chosen = new ExportLogView() { ExportLogPresenter = presenter };
            chosen.InitalView("右键导出");
            Assert.Equal(1, chosen.Export(file));
            ISheet sheet = Read(file);
            Assert.Equal(new[] { "店铺名称", "订单号", "运单号", "商品信息" }, sheet.GetRow(0).Cells.Select(c => c.StringCellValue));
            Assert.Equal(new[] { "测试店铺", "JOB-3001", "YT3001", "红色 XL*2件;蓝色*1件" }, sheet.GetRow(1).Cells.Select(c => c.StringCellValue));

            ExportLogView queried = new ExportLogView() { ExportLogPresenter = presenter };
            queried.InitalView("导出");
            Assert.Equal(2, queried.Export(file));
            Assert.Equal(new[] { "JOB-3001", "JOB-3002" }, new[] { 1, 2 }.Select(r => Read(file).GetRow(r).GetCell(1).StringCellValue).OrderBy(c => c));
            File.Delete(file);
        }

        [Fact]
        public void PrintingAgainWithoutARunningPrintComponentReportsWhyNothingWasPrinted()
        {
            Records.Save(_site.ShopId, "JOB-4001", "YT4001", "孙七", "2026-12-05 09:00:00");
            IPrintInfoPresenter presenter = ObjectGetter.GetPresenter<IPrintInfoPresenter>();
            Dictionary<string, IList<Bill_printInfo>> groups = new Dictionary<string, IList<Bill_printInfo>>();
            groups.Add("cainiaotool_100*180", presenter.GetListEntityByOrderCode(PrintInfoSite.SysId, "JOB-4001"));

            string result = presenter.PrintAgain(PrintInfoSite.SysId, true, "打印机", groups);

            Assert.StartsWith("打印出错，打印任务取消。打印失败原因：", result);
        }

        private static ISheet Read(string file)
        {
            using (FileStream stream = File.OpenRead(file))
            {
                return new HSSFWorkbook(stream).GetSheetAt(0);
            }
        }
    }
}
