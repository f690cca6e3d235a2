using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ELVIVEL.Response;
using jalrero.PelvaRix.Common;
using jalrero.PelvaRix.DbEntity;
using jalrero.PelvaRix.IDao;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Xunit;

// The tool's CommonData, the shell's settings and container are shared: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace jalrero.PelvaRix.Tests
{
    /// <summary>
    /// The saving step of the tool's order download (the GALLATOR download dao as its registers join it in the shell's container), over the
    /// tool database that its script makes (CommonData.Initial with DB/pelvarix.sql).
    /// </summary>
    public sealed class PelvaRixSaveTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "pelvarix-" + Guid.NewGuid().ToString("N"));
        private readonly Session _db;

        private class PelvaRixToolView : ToolViewBase
        {
            public override void InitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList) { needUpdateBaseDataTypeList = null; }
            public override void OpenTool() { }
            public override void CloseTool(bool beforeAppExit, out bool cancelClose, params string[] parms) { cancelClose = false; }
        }

        public PelvaRixSaveTests()
        {
            foreach (string dbFile in new[] { AppConfig.SqlServerCeDataSource, Path.Combine(AppConfig.CurrentDomainDirectory, "DB", "toolboxdata.sdf") })
            {
                if (File.Exists(dbFile))
                {
                    File.Delete(dbFile);
                }
            }
            ObjectGetter.Container = Renrafen.ToolBox.Program.BuildContainer();
            Renrafen.ToolBox.Presenter.ProgramPresenter.SetupDatabase();
            Renrafen.ToolBox.Presenter.ProgramPresenter.InitialToolServer();
            ContainerBuilderFactory.GetContainerBuilderFromAssebly(typeof(CommonData).Assembly).Build(ObjectGetter.Container);
            Directory.CreateDirectory(_dir);
            string conn = "Data Source=" + Path.Combine(_dir, "nsdata.db");
            _db = new Session(DbTypeEnum.Sqlite, conn);
            CommonData.Initial(new PelvaRixToolView { Code = "PelvaRix" }, conn);
        }

        [Fact]
        public void SaveOrderDetail_SavesAPaidOrderAsUnshipped_WithItsGoods()
        {
            orderData paid = new orderData
            {
                OrderViewId = "TH5001", Status = 2, Ctime = "1700000000", TotalPrice = 39.8m, RecipientName = "李四", RecipientPhone = "13900000000",
                Province = "浙江省", City = "杭州市", Town = "西湖区", Detail_address = "文三路1号",
                product_list = new List<productData> { new productData { SpuId = "SP1", SpuName = "水杯", SkuId = "SK1", SkuCode = "SB-1", ProductCount = 2, UnitPrice = 19.9m } }
            };

            bool saved = ObjectGetter.GetDao<IDownloadOfGALLATORDetailDao>().SaveOrderDetail(new List<orderData> { paid }, new Sys_shop { Id = 7 });

            Assert.True(saved);
            Bill_order order = _db.GetEntityListByWhere<Bill_order>("orderCode={0}", "TH5001").Single();
            Assert.Equal(1, order.State);
            Assert.Equal(39.8m, order.Payment);
            Bill_orderProduct product = _db.GetEntityListByWhere<Bill_orderProduct>("ordercode={0}", "TH5001").Single();
            Assert.Equal(2, product.Nums);
            Assert.Equal(39.8m, product.Totalprice);
        }

        public void Dispose()
        {
            System.Data.SQLite.SQLiteConnection.ClearAllPools();
            try
            {
                Directory.Delete(_dir, true);
            }
            catch (IOException)
            {
            }
        }
    }
}
