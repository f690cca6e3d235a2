using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ELVIVEL.Response;
using jalrero.PelvaRix.Common;
using jalrero.PelvaRix.DbEntity;
using jalrero.PelvaRix.IDao;
using jalrero.PelvaRix.IService;
using jalrero.PelvaRix.DbEntity.Enum;
using jalrero.PelvaRix.DbEntity.ViewEntity;
using Renrafen.Tests;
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
            CommonData.Initial(new PelvaRixToolView { Code = "MTTHHORDER" }, conn);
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

        /// <summary>
        /// The download by creation time (its registered download service through the shell's GALLATOR client) against the marketplace stand-in:
        /// the store's orders of the states asked for, over two pages of the platform's list, are saved; others are not.
        /// </summary>
        [Fact]
        public void DownloadByCreateTime_SavesTheStoresOrdersOfTheAskedStates_OverEveryPage()
        {
            using (MarketSite market = new MarketSite())
            {
                Session shellDb = new Session();
                shellDb.Insert(new Sys_shop { Sysid = 61, Name = "团好货一店", Username = "POI-1", Authcode = RijndaelCrypt.EncryptTo("TH-TOKEN"), R2_expires_in = DateTime.Now.AddDays(1) });
                int shopId = shellDb.GetFristEntityByWhere<Sys_shop>("username={0}", "POI-1").Id;
                long now = (long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds;
                Func<string, string, int, long, string> order = (poi, id, status, ctime) =>
                    "{\"poi_id\":\"" + poi + "\",\"order_view_id\":\"" + id + "\",\"status\":" + status + ",\"ctime\":\"" + ctime + "\",\"total_price\":19.9," +
                    "\"recipient_name\":\"王五\",\"product_list\":[{\"spu_id\":\"SP1\",\"spu_name\":\"水杯\",\"sku_id\":\"SK1\",\"product_count\":1,\"unit_price\":19.9}]}";
                List<string> orders = Enumerable.Range(1, 22).Select(i => order("POI-1", (7000 + i).ToString(), i % 2 == 0 ? 2 : 3, now - 600)).ToList();
                orders.Add(order("POI-1", "7100", 7, now - 600));
                orders.Add(order("POI-1", "7101", 2, now - 40 * 86400));
                orders.Add(order("POI-2", "7200", 2, now - 600));
                market.Put("gallator", "shops", "[{\"poi_id\":\"POI-1\",\"poi_name\":\"一店\"},{\"poi_id\":\"POI-2\",\"poi_name\":\"二店\"}]");
                market.Put("gallator", "orders", "[" + string.Join(",", orders) + "]");
                IDownloadBaseService download = ObjectGetter.GetServiceByName<IDownloadBaseService>(DownloadOrderSysTypeEnum.DownloadOfGALLATOROrderDetailService.ToString());

                DownloadMessage message = download.Download(new OrderConditionEntity
                {
                    ShopId = shopId, CreateOrUpdate = DownloadTypeEnum.Create.ToString(), State = "2;3", StartTime = DateTime.Now.AddDays(-1), EndTime = DateTime.Now.AddMinutes(1)
                });

                Assert.True(message.IsOk, message.ErrorMessage);
                Assert.Equal(22, message.SuceesTotal);
                IList<Bill_order> saved = _db.GetEntityListByWhere<Bill_order>("shopId={0}", shopId);
                Assert.Equal(Enumerable.Range(7001, 22).Select(i => i.ToString()), saved.Select(o => o.Ordercode).OrderBy(c => c));
                Assert.Equal(2, saved.Single(o => o.Ordercode == "7001").State);
                Assert.Equal(1, saved.Single(o => o.Ordercode == "7002").State);
            }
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
