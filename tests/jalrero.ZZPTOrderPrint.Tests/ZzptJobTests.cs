using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using jalrero.ZZPTOrderPrint.Common;
using jalrero.ZZPTOrderPrint.DbEntity;
using jalrero.ZZPTOrderPrint.DbEntity.Enum;
using jalrero.ZZPTOrderPrint.DbEntity.ViewEntity;
using jalrero.ZZPTOrderPrint.IService;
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

namespace jalrero.ZZPTOrderPrint.Tests
{
    /// <summary>
    /// The tool's download and ship through its services as its registers join them in the shell's container, over the tool database that
    /// DB/zzptorder.sql makes, for an own-platform shop of the shell (its address shop.zzpt.example), against the marketplace stand-in.
    /// </summary>
    public sealed class ZzptJobTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "zzpt-" + Guid.NewGuid().ToString("N"));
        private readonly MarketSite _market = new MarketSite();
        private readonly Session _db;
        private readonly int _shopId;

        private class ZzptToolView : ToolViewBase
        {
            public override void InitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList) { needUpdateBaseDataTypeList = null; }
            public override void OpenTool() { }
            public override void CloseTool(bool beforeAppExit, out bool cancelClose, params string[] parms) { cancelClose = false; }
        }

        public ZzptJobTests()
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
            CommonData.Initial(new ZzptToolView { Code = "ZZPTORDER" }, "Data Source=" + Path.Combine(_dir, "nsdata.db"));
            typeof(Jalrero.OrderCommon.Common.CommonData).GetField("_commonToolCode", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, "ZZPTORDER");
            _db = new Session(DbTypeEnum.Sqlite, CommonData.ConnString);
            Sys_shop shop = new Sys_shop();
            shop.Sysid = 46;
            shop.Name = "自营店一号";
            shop.Authcode = RijndaelCrypt.EncryptTo("ZZ-USER-1");
            shop.Appsecret = RijndaelCrypt.EncryptTo("ZZ-KEY-1");
            shop.Shopshowurl = "http://shop.zzpt.example/api";
            shop.OrderDeadLine = DateTime.Now.AddDays(30);
            Session shellDb = new Session();
            shellDb.Insert(shop);
            _shopId = shellDb.GetFristEntityByWhere<Sys_shop>("name={0}", "自营店一号").Id;
            _market.Put("zzpt", "shops", "[{\"appKey\":\"ZZ-KEY-1\",\"userId\":\"ZZ-USER-1\",\"name\":\"自营店一号\"}]");
            _market.Put("zzpt", "orders", "[" + Order("Z5001", 0, 30) + "," + Order("Z5002", 1, 20) + "," + Order("Z5003", 0, 60 * 24 * 3) + "]");
        }

        private static string Order(string sn, int deliver, int minutesAgo)
        {
            string time = DateTime.Now.AddMinutes(-minutesAgo).ToString("yyyy-MM-dd HH:mm:ss");
            return "{\"userId\":\"ZZ-USER-1\",\"Sn\":\"" + sn + "\",\"Deliver\":" + deliver + ",\"CreateTime\":\"" + time + "\",\"PayTime\":\"" + time +
                   "\",\"Amount\":29.9,\"ShipFee\":5,\"BuyerName\":\"买家" + sn + "\",\"ReceiverName\":\"张三\",\"ReceiverMobile\":\"13800000000\"," +
                   "\"Province\":\"浙江省\",\"City\":\"杭州市\",\"District\":\"西湖区\",\"Address\":\"文三路100号\",\"Memo\":\"尽快发货\"," +
                   "\"Items\":[{\"GoodsId\":\"88\",\"GoodsName\":\"保温杯\",\"SkuName\":\"白色\",\"Num\":1,\"Price\":24.9,\"OuterId\":\"BWB-1\"}]}";
        }

        private DownloadMessage Download(string state)
        {
            return ObjectGetter.GetService<IDownloadOfOrderDetailService>().Download(new OrderConditionEntity
            {
                ShopId = _shopId,
                State = state,
                StartTime = DateTime.Now.AddDays(-1),
                EndTime = DateTime.Now,
                CreateOrUpdate = DownloadTypeEnum.新订单.ToString()
            });
        }

        [Fact]
        public void Download_SavesTheShopsOrdersOfTheAskedDeliveryStateInTheSpan_WithTheirLines()
        {
            DownloadMessage message = Download("0;");

            Assert.True(message.IsOk, message.ErrorMessage);
            Bill_order order = _db.GetEntityListByWhere<Bill_order>("1=1").Single();
            Assert.Equal("Z5001", order.Ordercode);
            Assert.Equal((int)OrderStateEnum.待发货, order.State);
            Assert.Equal("浙江省 杭州市 西湖区", order.Receiverdistrict);
            Assert.Equal(29.9m, order.Payment);
            Bill_orderProduct product = _db.GetEntityListByWhere<Bill_orderProduct>("bill_order_id={0}", order.Id).Single();
            Assert.Equal("保温杯", product.Productname);
            Assert.Equal(24.9m, product.Price);
        }

        [Fact]
        public void Ship_SendsTheWaybill_WhichTheShopMarksShipped_AndTheOrderIsShippedHere_ButAShippedOrderIsRefused()
        {
            Assert.True(Download("0;").IsOk);
            Bill_order order = _db.GetEntityListByWhere<Bill_order>("1=1").Single();
            order.Logisticscompanyid = 2;
            order.Logisticsno = "STO0001";
            _db.UpdateByKey(order);
            IBatchSendItemService ship = ObjectGetter.GetService<IBatchSendItemService>();
            List<SendItemStateEntity> result = Ship(ship, order.Id);

            Assert.True(result.Single().Success, result.Single().Errors);
            Assert.Equal((int)OrderStateEnum.已发货, _db.GetEntityByKey<Bill_order>(order.Id).State);
            JToken shipped = JArray.Parse(_market.Read("zzpt", "orders")).Single(o => (string)o["Sn"] == "Z5001");
            Assert.Equal(1, (int)shipped["Deliver"]);
            Assert.Equal("STO0001", (string)shipped["DeliverSn"]);

            // the shop refuses a second ship of the same order, and its own message comes back
            List<SendItemStateEntity> again = Ship(ObjectGetter.GetService<IBatchSendItemService>(), order.Id);
            Assert.False(again.Single().Success);
            Assert.Contains("已发货", again.Single().Errors);
        }

        private static List<SendItemStateEntity> Ship(IBatchSendItemService ship, int orderId)
        {
            List<SendItemStateEntity> result = null;
            System.Threading.ManualResetEvent finished = new System.Threading.ManualResetEvent(false);
            ship.SendItemFinished += states => { result = states; finished.Set(); };
            ship.SendItem(ship.GetNeedSendItemOrderList(new[] { orderId }));
            DateTime deadline = DateTime.Now.AddSeconds(20);
            while (!finished.WaitOne(50) && DateTime.Now < deadline)
            {
                System.Windows.Forms.Application.DoEvents();
            }
            Assert.NotNull(result);
            return result;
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
