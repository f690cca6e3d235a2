using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using jalrero.BELTETRAOrderPrint.Common;
using jalrero.BELTETRAOrderPrint.DbEntity;
using jalrero.BELTETRAOrderPrint.DbEntity.ViewEntity;
using jalrero.BELTETRAOrderPrint.IPresenter;
using jalrero.BELTETRAOrderPrint.IService;
using jalrero.BELTETRAOrderPrint.View;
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

namespace jalrero.BELTETRAOrderPrint.Tests
{
    /// <summary>
    /// The tool's jobs: its start and the download through its written service (the shell's Chuchutong API, ToolServer.BELTETRA, against the
    /// marketplace stand-in for a shop of the shell, key K1) and the part's Dao, as its registers join them in the shell's container, over the
    /// tool database that DB/cctorder.sql makes.
    /// </summary>
    public sealed class CctJobTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "cct-" + Guid.NewGuid().ToString("N"));
        private readonly MarketSite _market = new MarketSite();
        private readonly Session _db;
        private readonly Sys_shop _shop;

        private class CctToolView : ToolViewBase
        {
            public override void InitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList) { needUpdateBaseDataTypeList = null; }
            public override void OpenTool() { }
            public override void CloseTool(bool beforeAppExit, out bool cancelClose, params string[] parms) { cancelClose = false; }
        }

        public CctJobTests()
        {
            ShellDatabase.Renew();
            ObjectGetter.Container = Renrafen.ToolBox.Program.BuildContainer();
            Renrafen.ToolBox.Presenter.ProgramPresenter.SetupDatabase();
            Renrafen.ToolBox.Presenter.ProgramPresenter.InitialToolServer();
            ContainerBuilderFactory.GetContainerBuilderFromAssebly(typeof(CommonData).Assembly).Build(ObjectGetter.Container);
            Directory.CreateDirectory(_dir);
            CommonData.Initial(new CctToolView { Code = "CCTORDER" }, "Data Source=" + Path.Combine(_dir, "nsdata.db"));
            _db = new Session(DbTypeEnum.Sqlite, CommonData.ConnString);
            Sys_shop shop = new Sys_shop();
            shop.Sysid = 35;
            shop.Name = "楚楚通一号";
            shop.Appkey = "K1";
            shop.Appsecret = RijndaelCrypt.EncryptTo("S1");
            shop.OrderDeadLine = DateTime.Now.AddDays(30);
            Session shellDb = new Session();
            shellDb.Insert(shop);
            _shop = shellDb.GetFristEntityByWhere<Sys_shop>("name={0}", "楚楚通一号");
            _market.Put("cct", "shops", "[{\"appKey\":\"K1\",\"appSecret\":\"S1\",\"name\":\"楚楚通一号\"},{\"appKey\":\"K2\",\"appSecret\":\"S2\",\"name\":\"别家\"}]");
            _market.Put("cct", "orders", "[" + Order("K1", "C8001", "1", "0", 30, "") + "," + Order("K1", "C8002", "0", "0", 20, "") + "," + Order("K1", "C8003", "1", "0", 60 * 24 * 3, "")
                + "," + Order("K1", "C8004", "1", "1", 10, "退款中") + "," + Order("K2", "C9001", "1", "0", 10, "") + "]");
        }

        private static string Order(string key, string id, string status, string refund, int minutesAgo, string goodsRefund)
        {
            string time = DateTime.Now.AddMinutes(-minutesAgo).ToString("yyyy-MM-dd HH:mm:ss");
            return "{\"appKey\":\"" + key + "\",\"order\":{\"order_id\":\"" + id + "\",\"status\":\"" + status + "\",\"status_refund\":\"" + refund + "\",\"ctime\":\"" + time +
                   "\",\"pay_time\":\"" + time + "\",\"order_pay_price\":29.9,\"total_price\":24.9,\"express_price\":5,\"buyer_nickname\":\"buyer1\",\"comment\":\"尽快发货\"," +
                   "\"seller_note\":\"\"},\"goods\":[{\"goods_id\":\"77\",\"goods_title\":\"保温杯\",\"goods_no\":\"BWB-1\",\"outer_id\":\"SKU-77\",\"price\":\"12.45\",\"amount\":\"2\"," +
                   "\"refund_status_text\":\"" + goodsRefund + "\",\"prop\":[{\"name\":\"颜色\",\"value\":\"白色\"}]}],\"address\":{\"nickname\":\"张三\",\"phone\":\"13800000000\"," +
                   "\"province\":\"浙江省\",\"city\":\"杭州市\",\"district\":\"西湖区\",\"street\":\"文三路100号\",\"address\":\"浙江省杭州市西湖区文三路100号\",\"postcode\":\"310000\"}}";
        }

        /// <summary>
        /// The download job through the tool's download service as its registers join it in the shell's container.
        /// </summary>
        private static DownloadMessage Download(OrderConditionEntity condition)
        {
            return ObjectGetter.GetService<IDownloadBaseService>().Download(condition);
        }

        private OrderConditionEntity LastDay(string state)
        {
            return new OrderConditionEntity { ShopId = _shop.Id, State = state, StartTime = DateTime.Now.AddDays(-1), EndTime = DateTime.Now, IsCoverProperty = true };
        }

        [Fact]
        public void Download_SavesTheShopsOrdersOfTheStatusInTheSpan_WithTheirGoodsAndReceiver()
        {
            DownloadMessage message = Download(LastDay("1"));

            Assert.True(message.IsOk, message.ErrorMessage);
            Assert.Equal(2, message.TotalResults);
            // orders to ship of this shop in the last day: C8001, C8004; C8002 is unpaid, C8003 older, C9001 another shop's
            IList<Bill_order> orders = _db.GetEntityListByWhere<Bill_order>("1=1").OrderBy(o => o.Ordercode).ToList();
            Assert.Equal(new[] { "C8001", "C8004" }, orders.Select(o => o.Ordercode).ToArray());
            Bill_order order = orders[0];
            Assert.Equal((int)OrderStateEnum.等待发货, order.State);
            Assert.Equal(29.9m, order.Payment);
            Assert.Equal(5m, order.Postfee);
            Assert.Equal("尽快发货", order.Buyermessage);
            Assert.Equal("张三", order.Receivername);
            Assert.Equal("文三路100号", order.Receiverstreetaddress);
            Bill_orderProduct line = _db.GetEntityListByWhere<Bill_orderProduct>("bill_order_id={0}", order.Id).Single();
            Assert.Equal("BWB-1", line.Outercode);
            Assert.Equal("颜色:白色", line.Productsellproperty);
            Assert.Equal(2, line.Nums);
            Assert.Equal(24.9m, line.Totalprice);
        }

        [Fact]
        public void Download_WithABadKey_IsRefusedAndSavesNothing()
        {
            _market.Put("cct", "shops", "[{\"appKey\":\"K1\",\"appSecret\":\"OTHER\",\"name\":\"楚楚通一号\"}]");

            DownloadMessage message = Download(new OrderConditionEntity { ShopId = _shop.Id, IsSearchByCode = true, OrderCodes = "C8001" });

            Assert.False(message.IsOk);
            Assert.Contains("权限验证失败", message.ErrorMessage);
            Assert.Empty(_db.GetEntityListByWhere<Bill_order>("1=1"));
        }

        [Fact]
        public void Conversion_ARefundOfTheOrderOrOfAGoodsLineMarksTheOrderInRefund()
        {
            Download(new OrderConditionEntity { ShopId = _shop.Id, IsSearchByCode = true, OrderCodes = "C8004;" });

            Bill_order order = _db.GetEntityListByWhere<Bill_order>("1=1").Single();
            Assert.Equal((int)OrderStateEnum.InRefund, order.State);
            Assert.Equal(2, _db.GetEntityListByWhere<Bill_orderProduct>("bill_order_id={0}", order.Id).Single().Refundstate);
        }

        /// <summary>
        /// The tool opens as the shell opens it (the type that derives directly from ToolViewBase, initialised and opened: its database in its
        /// folder's DB/) on its order list, whose presenter downloads every state of the shop's last week and lists the orders by state and
        /// keyword.
        /// </summary>
        [Fact]
        public void TheToolOpensOnItsOrderList_WhoseDownloadBringsTheShopsOrdersIntoItsList()
        {
            string toolDb = Path.Combine(AppConfig.CurrentDomainDirectory, "DB", "nsdata.db");
            System.Data.SQLite.SQLiteConnection.ClearAllPools();
            File.Delete(toolDb);
            Type start = typeof(CommonData).Assembly.GetTypes().First(t => t.BaseType == typeof(ToolViewBase));
            ToolViewBase toolView = (ToolViewBase)Activator.CreateInstance(start);
            toolView.Code = "CCTORDER";
            toolView.Caption = "楚楚通订单";
            IList<ToolBaseDataTypeEnum> baseData;
            toolView.InitialTool(out baseData);
            toolView.OpenTool();

            Assert.IsType<OrderListView>(toolView.GetCurrentDisplayView());
            Assert.Equal(toolDb, new System.Data.SQLite.SQLiteConnectionStringBuilder(CommonData.ConnString).DataSource);
            IToolPresenter presenter = ((ToolView)toolView).ToolPresenter;
            Assert.Contains(presenter.GetShop(), shop => shop.Value == _shop.Id.ToString());
            OrderConditionEntity week = LastDay("");
            week.StartTime = DateTime.Now.AddDays(-7);
            DownloadMessage message = presenter.DownLoadOfOrderDetail(week);

            Assert.True(message.IsOk, message.ErrorMessage);
            Assert.Equal(new[] { "C8001", "C8002", "C8003", "C8004" }, presenter.GetOrderList(_shop.Id, -1, "").Select(o => o.Ordercode).OrderBy(c => c));
            Assert.Equal(new[] { "C8001", "C8003" }, presenter.GetOrderList(0, (int)OrderStateEnum.等待发货, "").Select(o => o.Ordercode).OrderBy(c => c));
            Assert.Equal("C8002", presenter.GetOrderList(_shop.Id, -1, "8002").Single().Ordercode);
            Assert.Empty(presenter.GetOrderList(_shop.Id + 1, -1, ""));
        }

        public void Dispose()
        {
            _market.Dispose();
        }
    }
}
