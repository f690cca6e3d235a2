using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using jalrero.ELMDDOrderPrint.Common;
using jalrero.ELMDDOrderPrint.DbEntity;
using jalrero.ELMDDOrderPrint.DbEntity.ViewEntity;
using jalrero.ELMDDOrderPrint.IService;
using jalrero.ELMDDOrderPrint.Service;
using Newtonsoft.Json.Linq;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.Tests;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Xunit;

// The tool's CommonData, the shell's settings and container are shared: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace jalrero.ELMDDOrderPrint.Tests
{
    /// <summary>
    /// The tool's download (its registered download service, over the tables of DB/elmorder.sql) and its ship call (ELMDDApiService)
    /// through the shell's Eleme client, against the marketplace stand-in.
    /// </summary>
    public sealed class ElmJobTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "elmorder-" + Guid.NewGuid().ToString("N"));
        private readonly MarketSite _market = new MarketSite();
        private readonly Session _db;
        private readonly Sys_shop _shop;

        private class ElmToolView : ToolViewBase
        {
            public override void InitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList) { needUpdateBaseDataTypeList = null; }
            public override void OpenTool() { }
            public override void CloseTool(bool beforeAppExit, out bool cancelClose, params string[] parms) { cancelClose = false; }
        }

        public ElmJobTests()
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
            CommonData.Initial(new ElmToolView { Code = "ELMORDER" }, conn);
            _db = new Session(DbTypeEnum.Sqlite, conn);

            Session shellDb = new Session();
            shellDb.Insert(new Sys_shop { Sysid = 63, Name = "饿了么一店", Username = "ELM-STORE-1", Authcode = RijndaelCrypt.EncryptTo("ELM-TOKEN"), OrderDeadLine = DateTime.Now.AddDays(30) });
            _shop = shellDb.GetFristEntityByWhere<Sys_shop>("username={0}", "ELM-STORE-1");
            _market.Put("eleme", "apps", "[{\"source\":\"<ELM_APP_KEY>\"}]");
            _market.Put("eleme", "orders", "[" + Order("E1001") + "," + Order("E1002") + "]");
            _market.Put("eleme", "express", "[{\"ShopId\":\"ELM-STORE-1\",\"OrderId\":\"E1002\",\"ExpressId\":\"5\",\"ExpressName\":\"圆通速递\",\"ExpressNo\":\"YT900\",\"CreateTime\":\"2026-01-02 10:00:00\"}]");
        }

        private static string Order(string id)
        {
            return "{\"baidu_shop_id\":\"ELM-STORE-1\",\"order\":{\"order_id\":\"" + id + "\",\"status\":5,\"create_time\":\"1767000000\",\"total_fee\":3980,\"user_fee\":3980,\"send_fee\":500," +
                   "\"remark\":\"0\",\"pay_type\":2,\"ext\":{\"online_cancel_status\":0,\"part_refund_status\":0}},\"user\":{\"name\":\"张三\",\"phone\":\"13800000000\"," +
                   "\"address\":\"文三路1号\",\"province\":\"浙江省\",\"city\":\"杭州市\",\"district\":\"西湖区\"},\"shop\":{\"baidu_shop_id\":\"ELM-STORE-1\",\"id\":\"S1\",\"name\":\"一店\"}," +
                   "\"products\":[[{\"baidu_product_id\":\"P1\",\"upc\":\"U1\",\"custom_sku_id\":\"K1\",\"product_name\":\"感冒药\",\"product_amount\":2,\"product_price\":1990," +
                   "\"total_weight\":200,\"sub_biz_order_id\":\"" + id + "-1\",\"product_subsidy\":{\"discount\":0}}]]}";
        }

        [Fact]
        public void DownloadByCode_SavesTheOrders_AndTakesTheShippedOnesFromTheVendorsRecord()
        {
            IDownloadBaseService download = ObjectGetter.GetServiceByName<IDownloadBaseService>("DownloadELMDD");

            DownloadMessage message = download.Download(new OrderConditionEntity { ShopId = _shop.Id, IsSearchByCode = true, OrderCodes = "E1001;E1002" });

            Assert.True(message.IsOk, message.ErrorMessage);
            Assert.Equal(2, message.SuceesTotal);
            Bill_order waiting = _db.GetEntityListByWhere<Bill_order>("orderCode={0}", "E1001").Single();
            Bill_order shipped = _db.GetEntityListByWhere<Bill_order>("orderCode={0}", "E1002").Single();
            Assert.Equal(1, waiting.State);
            Assert.Equal(39.8m, waiting.Payment);
            Assert.Equal(2, shipped.State);
            Assert.Equal("YT900", shipped.Logisticsno);
            Assert.Equal(2, _db.GetEntityListByWhere<Bill_orderProduct>("ordercode={0}", "E1001").Single().Nums);
        }

        [Fact]
        public void Ship_ReportsTheWaybillWithoutItsSuffix_AndTheStandInMarksTheOrderShipped()
        {
            Bill_order order = new Bill_order { Ordercode = "E1001", Logisticsno = "YT123-2", Logisticscompany = "系统-圆通速递" };

            string error = new ELMDDApiService(null).DealItem(_shop, order);

            Assert.Equal("", error);
            JObject sent = JArray.Parse(_market.Read("eleme", "orders")).OfType<JObject>().Single(o => (string)o["order"]["order_id"] == "E1001");
            Assert.Equal(9, (int)sent["order"]["status"]);
            Assert.Equal("YT123", (string)sent["delivery"]["DELIVERY_BILL_ID"]);
            Assert.Equal("YTO", (string)sent["delivery"]["DELIVERY_CORP_ID"]);
            Assert.Equal("圆通速递", (string)sent["delivery"]["DELIVERY_CORP_NAME"]);
        }

        [Fact]
        public void Ship_OfAnOrderThePlatformDoesNotHold_GivesItsError()
        {
            string error = new ELMDDApiService(null).DealItem(_shop, new Bill_order { Ordercode = "E9999", Logisticsno = "YT1", Logisticscompany = "中通快递" });

            Assert.Contains("E9999", error);
        }

        public void Dispose()
        {
            _market.Dispose();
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
