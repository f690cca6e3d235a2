using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using jalrero.CCJOrderPrint.Common;
using jalrero.CCJOrderPrint.DbEntity;
using jalrero.CCJOrderPrint.DbEntity.ViewEntity;
using jalrero.CCJOrderPrint.IService;
using jalrero.CCJOrderPrint.Service;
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

namespace jalrero.CCJOrderPrint.Tests
{
    /// <summary>
    /// The tool's download and ship jobs through its services as its registers join them in the shell's container (the ship
    /// service, which no register of its parts holds, as its callers make it), over the tool database that DB/ccjorder.sql makes, for a
    /// Chuchujie shop of the shell (key J1), against the marketplace stand-in.
    /// </summary>
    public sealed class CcjJobTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "ccj-" + Guid.NewGuid().ToString("N"));
        private readonly MarketSite _market = new MarketSite();
        private readonly Session _db;
        private readonly int _shopId;

        private class CcjToolView : ToolViewBase
        {
            public override void InitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList) { needUpdateBaseDataTypeList = null; }
            public override void OpenTool() { }
            public override void CloseTool(bool beforeAppExit, out bool cancelClose, params string[] parms) { cancelClose = false; }
        }

        public CcjJobTests()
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
            CommonData.Initial(new CcjToolView { Code = "CCJORDER" }, "Data Source=" + Path.Combine(_dir, "nsdata.db"));
            _db = new Session(DbTypeEnum.Sqlite, CommonData.ConnString);
            Sys_shop shop = new Sys_shop();
            shop.Sysid = 37;
            shop.Name = "楚楚街一号";
            shop.Appkey = "J1";
            shop.Appsecret = RijndaelCrypt.EncryptTo("JS1");
            shop.OrderDeadLine = DateTime.Now.AddDays(30);
            Session shellDb = new Session();
            shellDb.Insert(shop);
            _shopId = shellDb.GetFristEntityByWhere<Sys_shop>("name={0}", "楚楚街一号").Id;
            _market.Put("ccj", "shops", "[{\"appKey\":\"J1\",\"name\":\"楚楚街一号\"},{\"appKey\":\"J2\",\"name\":\"别家\"}]");
            _market.Put("ccj", "orders", "[" + Order("J1", "J8001", "1", "0", 30, "") + "," + Order("J1", "J8002", "0", "0", 20, "") + "," + Order("J1", "J8003", "1", "0", 60 * 24 * 3, "")
                + "," + Order("J1", "J8004", "1", "0", 10, "退款中") + "," + Order("J2", "J9001", "1", "0", 10, "") + "]");
        }

        private static string Order(string key, string id, string status, string refund, int minutesAgo, string goodsRefund)
        {
            string time = DateTime.Now.AddMinutes(-minutesAgo).ToString("yyyy-MM-dd HH:mm:ss");
            return "{\"appKey\":\"" + key + "\",\"order\":{\"order_id\":\"" + id + "\",\"status\":\"" + status + "\",\"status_refund\":\"" + refund + "\",\"ctime\":\"" + time +
                   "\",\"pay_time\":\"" + time + "\",\"order_pay_price\":29.9,\"total_price\":24.9,\"express_price\":5,\"buyer_nickname\":\"buyer1\",\"comment\":\"尽快发货\"," +
                   "\"seller_note\":\"\"},\"goods\":[{\"goods_id\":\"77\",\"goods_title\":\"保温杯\",\"goods_no\":\"BWB-1\",\"outer_id\":\"SKU-77\",\"price\":\"12.45\",\"amount\":\"2\"," +
                   "\"refund_status_text\":\"" + goodsRefund + "\",\"prop\":[{\"name\":\"颜色\",\"value\":\"白色\"}]}],\"address\":{\"nickname\":\"张三\",\"phone\":\"13800000000\"," +
                   "\"province\":\"浙江省\",\"city\":\"杭州市\",\"district\":\"西湖区\",\"street\":\"文三路100号\",\"address\":\"文三路100号\",\"postcode\":\"310000\"}}";
        }

        private DownloadMessage Download(OrderConditionEntity condition)
        {
            condition.ShopId = _shopId;
            return ObjectGetter.GetService<IDownloadOfOrderDetailService>().DownloadOrderDetail(condition);
        }

        [Fact]
        public void DownloadByCreateTime_SavesTheShopsOrdersOfTheStatusInTheSpan_WithTheirGoodsAndReceiver()
        {
            DownloadMessage message = Download(new OrderConditionEntity { State = "1", StartTime = DateTime.Now.AddDays(-1), EndTime = DateTime.Now, CreateOrUpdate = "Create" });

            Assert.True(message.IsOk, message.ErrorMessage);
            // orders to ship of this shop in the last day: J8001, J8004; J8002 is unpaid, J8003 older, J9001 another shop's
            IList<Bill_order> orders = _db.GetEntityListByWhere<Bill_order>("1=1").OrderBy(o => o.Ordercode).ToList();
            Assert.Equal(new[] { "J8001", "J8004" }, orders.Select(o => o.Ordercode).ToArray());
            Bill_order order = orders[0];
            Assert.Equal((int)OrderStateEnum.等待发货, order.State);
            Assert.Equal(29.9m, order.Payment);
            Assert.Equal("张三", order.Receivername);
            Bill_orderProduct line = _db.GetEntityListByWhere<Bill_orderProduct>("bill_order_id={0}", order.Id).Single();
            Assert.Equal("BWB-1", line.Outercode);
            Assert.Equal("颜色:白色", line.Productsellproperty);
            Assert.Equal(24.9m, line.Totalprice);
            // a goods line in refund puts its order in refund
            Assert.Equal((int)OrderStateEnum.InRefund, orders[1].State);
        }

        [Fact]
        public void Ship_SendsTheWaybillToChuchujie_WhichMarksTheOrderShipped_AndRefusesASecondShip()
        {
            Assert.True(Download(new OrderConditionEntity { IsSearchByCode = true, OrderCodes = "J8001", IsCoverProperty = true }).IsOk);
            Bill_order order = _db.GetEntityListByWhere<Bill_order>("1=1").Single();
            Sys_shipCompany company = ToolServer.BaseData.GetShipCompanyList().First();
            order.Logisticscompanyid = company.Id;
            order.Logisticsno = "YT0001";
            Sys_shop shop = ToolServer.ShopData.GetShopById(_shopId);
            CCJApiService api = new CCJApiService(null);

            Assert.Equal(string.Empty, api.DealItem(shop, order));

            JObject stored = (JObject)JArray.Parse(_market.Read("ccj", "orders")).OfType<JObject>().Single(o => (string)o["order"]["order_id"] == "J8001")["order"];
            Assert.Equal("2", (string)stored["status"]);
            Assert.Equal("YT0001", (string)stored["express_id"]);
            Assert.Contains("待发货", api.DealItem(shop, order));
        }

        public void Dispose()
        {
            _market.Dispose();
        }
    }
}
