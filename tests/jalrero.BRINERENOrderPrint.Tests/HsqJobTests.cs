using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using jalrero.BRINERENOrderPrint.Common;
using jalrero.BRINERENOrderPrint.DbEntity;
using jalrero.BRINERENOrderPrint.DbEntity.Enum;
using jalrero.BRINERENOrderPrint.DbEntity.ViewEntity;
using jalrero.BRINERENOrderPrint.IService;
using jalrero.BRINERENOrderPrint.Service;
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

namespace jalrero.BRINERENOrderPrint.Tests
{
    /// <summary>
    /// The tool's download through its services as its registers join them in the shell's container, and its ship call, over the tool
    /// database that DB/hsqorder.sql makes, for a Haoshiqi shop (appId HSQ-APP-1) of the shell, against the marketplace stand-in.
    /// </summary>
    public sealed class HsqJobTests : IDisposable
    {
        private const string Secret = "HSQ-PRIVATE-1";
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "hsq-" + Guid.NewGuid().ToString("N"));
        private readonly MarketSite _market = new MarketSite();
        private readonly Session _db;
        private readonly Sys_shop _shop;
        private readonly long _now = (long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds;

        private class HsqToolView : ToolViewBase
        {
            public override void InitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList) { needUpdateBaseDataTypeList = null; }
            public override void OpenTool() { }
            public override void CloseTool(bool beforeAppExit, out bool cancelClose, params string[] parms) { cancelClose = false; }
        }

        public HsqJobTests()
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
            CommonData.Initial(new HsqToolView { Code = "HSQORDER" }, "Data Source=" + Path.Combine(_dir, "nsdata.db"));
            typeof(Jalrero.OrderCommon.Common.CommonData).GetField("_commonToolCode", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, "HSQORDER");
            _db = new Session(DbTypeEnum.Sqlite, CommonData.ConnString);
            Sys_shop shop = new Sys_shop();
            shop.Sysid = 39;
            shop.Name = "好食期一号";
            shop.Appkey = "HSQ-APP-1";
            shop.Appsecret = RijndaelCrypt.EncryptTo(Secret);
            shop.OrderDeadLine = DateTime.Now.AddDays(30);
            Session shellDb = new Session();
            shellDb.Insert(shop);
            _shop = shellDb.GetFristEntityByWhere<Sys_shop>("appkey={0}", "HSQ-APP-1");
            _market.Put("haoshiqi", "shops", "[{\"appId\":\"HSQ-APP-1\",\"privateKey\":\"" + Secret + "\",\"name\":\"好食期一号\"}]");
            _market.Put("haoshiqi", "orders", "[" + Order("H5001", "1", 30) + "," + Order("H5002", "3", 20) + "]");
        }

        private string Order(string id, string status, int minutesAgo)
        {
            long created = _now - minutesAgo * 60;
            return "{\"appId\":\"HSQ-APP-1\",\"id\":\"" + id + "\",\"status\":\"" + status + "\",\"delivery_status\":\"" + (status == "3" ? "2" : "0") + "\",\"created_at\":\"" + created +
                   "\",\"user_name\":\"买家" + id + "\",\"pay_price\":2990,\"delivery_price\":500,\"note\":\"尽快发货\",\"consignee\":\"张三\",\"consignee_phone\":\"13800000000\"," +
                   "\"delivery_province\":\"浙江省\",\"delivery_city\":\"杭州市\",\"delivery_district\":\"西湖区\",\"delivery_detail_address\":\"文三路100号\"," +
                   "\"sku_list\":[{\"id\":\"" + id + "-1\",\"sku_id\":\"881\",\"sku_name\":\"保温杯 白色\",\"product_id\":\"88\",\"merchant_item_code\":\"BWB-1\",\"unit_price\":\"2490\",\"amount\":\"1\"}]}";
        }

        private DownloadMessage Download(bool byCode, string codes)
        {
            return ObjectGetter.GetService<IDownloadOfOrderDetailService>().DownloadOrderDetail(new OrderConditionEntity
            {
                ShopId = _shop.Id,
                StartTime = DateTime.Now.AddDays(-1),
                EndTime = DateTime.Now,
                IsSearchByCode = byCode,
                OrderCodes = codes,
                CreateOrUpdate = DownloadTypeEnum.Create.ToString()
            });
        }

        [Fact]
        public void Download_SavesTheShopsOrdersWaitingForDelivery_WithTheirLinesInYuan()
        {
            DownloadMessage message = Download(false, null);

            Assert.True(message.IsOk, message.ErrorMessage);
            Bill_order order = _db.GetEntityListByWhere<Bill_order>("1=1").Single();
            Assert.Equal("H5001", order.Ordercode);
            Assert.Equal(0, order.State);
            Assert.Equal(29.9m, order.Payment);
            Assert.Equal(5m, order.Postfee);
            Assert.Equal("张三", order.Receivername);
            Bill_orderProduct product = _db.GetEntityListByWhere<Bill_orderProduct>("bill_order_id={0}", order.Id).Single();
            Assert.Equal("H5001-1", product.ChildOrderCode);
            Assert.Equal(24.9m, product.Price);
        }

        [Fact]
        public void DownloadByCode_FetchesAShippedOrder_WhoseDeliveryStatusMakesItShipped()
        {
            DownloadMessage message = Download(true, "H5002");

            Assert.True(message.IsOk, message.ErrorMessage);
            Assert.Equal(2, _db.GetEntityListByWhere<Bill_order>("1=1").Single().State);
        }

        [Fact]
        public void Ship_PushesTheWaybill_AndTheMarketplaceMarksTheOrderShipped_ButRefusesAnOrderAlreadyShipped()
        {
            Assert.True(Download(false, null).IsOk);
            Bill_order order = _db.GetEntityListByWhere<Bill_order>("1=1").Single();
            order.Logisticsno = "STO0001";
            BRINERENApiService ship = new BRINERENApiService(null);

            Assert.Equal(string.Empty, ship.DealItem(_shop, order));

            JToken shipped = JArray.Parse(_market.Read("haoshiqi", "orders")).Single(o => (string)o["id"] == "H5001");
            Assert.Equal("3", (string)shipped["status"]);
            Assert.Equal("STO0001", (string)shipped["delivery_no"]);
            Assert.Contains("H5001", ship.DealItem(_shop, order));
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
