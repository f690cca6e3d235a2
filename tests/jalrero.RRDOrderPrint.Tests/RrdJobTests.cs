using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using jalrero.RRDOrderPrint.Common;
using jalrero.RRDOrderPrint.DbEntity;
using jalrero.RRDOrderPrint.DbEntity.ViewEntity;
using jalrero.RRDOrderPrint.IPresenter;
using jalrero.RRDOrderPrint.IService;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.Tests;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Xunit;

// The tool's CommonData, the shell's settings and container are shared: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace jalrero.RRDOrderPrint.Tests
{
    /// <summary>
    /// The tool's download job through its service, and its main view's list jobs through its ToolPresenter (list, note, void/restore,
    /// clearing), as its registers join them in the shell's container, over the tool database that
    /// DB/rrdorder.sql makes, for a Renrendian shop of the shell (session R-SESSION-1), against the marketplace stand-in.
    /// </summary>
    public sealed class RrdJobTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "rrd-" + Guid.NewGuid().ToString("N"));
        private readonly MarketSite _market = new MarketSite();
        private readonly Session _db;
        private readonly int _shopId;

        private class RrdToolView : ToolViewBase
        {
            public override void InitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList) { needUpdateBaseDataTypeList = null; }
            public override void OpenTool() { }
            public override void CloseTool(bool beforeAppExit, out bool cancelClose, params string[] parms) { cancelClose = false; }
        }

        public RrdJobTests()
        {
            ShellDatabase.Renew();
            ObjectGetter.Container = Renrafen.ToolBox.Program.BuildContainer();
            Renrafen.ToolBox.Presenter.ProgramPresenter.SetupDatabase();
            Renrafen.ToolBox.Presenter.ProgramPresenter.InitialToolServer();
            ContainerBuilderFactory.GetContainerBuilderFromAssebly(typeof(CommonData).Assembly).Build(ObjectGetter.Container);
            Directory.CreateDirectory(_dir);
            CommonData.Initial(new RrdToolView { Code = "RRDORDER" }, "Data Source=" + Path.Combine(_dir, "nsdata.db"));
            _db = new Session(DbTypeEnum.Sqlite, CommonData.ConnString);
            Sys_shop shop = new Sys_shop();
            shop.Sysid = 42;
            shop.Name = "人人店一号";
            shop.Authcode = RijndaelCrypt.EncryptTo("R-SESSION-1");
            shop.R2_expires_in = DateTime.Now.AddDays(7);
            shop.OrderDeadLine = DateTime.Now.AddDays(30);
            Session shellDb = new Session();
            shellDb.Insert(shop);
            _shopId = shellDb.GetFristEntityByWhere<Sys_shop>("name={0}", "人人店一号").Id;
            _market.Put("rrd", "shops", "[{\"session\":\"R-SESSION-1\",\"name\":\"人人店一号\"},{\"session\":\"R-SESSION-2\",\"name\":\"别家\"}]");
            _market.Put("rrd", "orders", "[" + Order("R-SESSION-1", "R8001", "30", 30, Goods("0")) + "," + Order("R-SESSION-1", "R8002", "20", 20, Goods("0")) + ","
                + Order("R-SESSION-1", "R8003", "30", 60 * 24 * 3, Goods("0")) + "," + Order("R-SESSION-1", "R8004", "30", 10, Goods("31")) + ","
                + Order("R-SESSION-1", "R8005", "40", 10, "\"order_goods\":[],\"order_package\":[{\"logis_name\":\"圆通速递\",\"logis_no\":\"YT5005\",\"collect_fields\":[" + Line("0") + "]}]") + "," + Order("R-SESSION-2", "R9001", "30", 10, Goods("0")) + "]");
        }

        private static string Goods(string refundStatus)
        {
            return "\"order_goods\":[" + Line(refundStatus) + "]";
        }

        private static string Line(string refundStatus)
        {
            return "{\"goods_id\":\"77\",\"goods_name\":\"保温杯\",\"goods_img\":\"\",\"product_sn\":\"BWB-1\",\"props\":\"白色 500ml\"," +
                   "\"price\":\"12.45\",\"quantity\":\"2\",\"refund_status\":\"" + refundStatus + "\"}";
        }

        private static string Order(string session, string sn, string status, int minutesAgo, string goods)
        {
            string time = DateTime.Now.AddMinutes(-minutesAgo).ToString("yyyy-MM-dd HH:mm:ss");
            return "{\"session\":\"" + session + "\",\"order_sn\":\"" + sn + "\",\"status\":\"" + status + "\",\"created_at\":\"" + time + "\",\"updated_at\":\"" + time +
                   "\",\"pay_at\":\"" + time + "\",\"amount\":\"29.90\",\"shipment_fee\":\"5.00\",\"nickname\":\"buyer1\",\"remarks\":\"\",\"memo\":\"尽快发货\"," +
                   "\"order_consigner_addr\":{\"consignee\":\"张三\",\"mobile\":\"13800000000\",\"zipcode\":\"310000\",\"province_name\":\"浙江省\"," +
                   "\"city_name\":\"杭州市\",\"district_name\":\"西湖区\",\"address\":\"文三路100号\"}," + goods + "}";
        }

        private DownloadMessage Download(OrderConditionEntity condition)
        {
            condition.ShopId = _shopId;
            return ObjectGetter.GetService<IDownloadBaseService>().Download(condition);
        }

        [Fact]
        public void DownloadByCreateTime_SavesTheShopsOrdersOfTheStatusInTheSpan_WithTheirGoodsAndReceiver()
        {
            DownloadMessage message = Download(new OrderConditionEntity { State = "30", StartTime = DateTime.Now.AddDays(-1), EndTime = DateTime.Now, CreateOrUpdate = "创建" });

            Assert.True(message.IsOk, message.ErrorMessage);
            // orders to ship of this shop in the last day: R8001, R8004; R8002 waits for review, R8003 is older, R8005 shipped, R9001 another shop's
            IList<Bill_order> orders = _db.GetEntityListByWhere<Bill_order>("1=1").OrderBy(o => o.Ordercode).ToList();
            Assert.Equal(new[] { "R8001", "R8004" }, orders.Select(o => o.Ordercode).ToArray());
            Bill_order order = orders[0];
            Assert.Equal((int)Jalrero.OrderCommon.Common.OrderStateType.等待发货, order.State);
            Assert.Equal(29.9m, order.Payment);
            Assert.Equal(5m, order.Postfee);
            Assert.Equal("张三", order.Receivername);
            Assert.Equal("13800000000", order.Receivermobile);
            Assert.Equal("尽快发货", order.Buyermessage);
            Bill_orderProduct line = _db.GetEntityListByWhere<Bill_orderProduct>("bill_order_id={0}", order.Id).Single();
            Assert.Equal("BWB-1", line.Outercode);
            Assert.Equal("保温杯", line.Productname);
            Assert.Equal(2, line.Nums);
            Assert.Equal(24.9m, line.Totalprice);
        }

        [Fact]
        public void Conversion_RefundOfAGoodsLineMarksTheOrderInRefund_AndPackagedGoodsBringTheirWaybill()
        {
            Assert.True(Download(new OrderConditionEntity { IsSearchByCode = true, OrderCodes = "R8004;R8005", IsCoverProperty = true }).IsOk);

            Dictionary<string, Bill_order> orders = _db.GetEntityListByWhere<Bill_order>("1=1").ToDictionary(o => o.Ordercode);
            // refund_status 31 (goods back, waiting for the seller): the order is in refund
            Assert.Equal(5, orders["R8004"].State);
            // status 40 is shipped; with no order_goods its goods come from its package, whose waybill the order keeps
            Bill_order shipped = orders["R8005"];
            Assert.Equal((int)Jalrero.OrderCommon.Common.OrderStateType.等待确认收货, shipped.State);
            Assert.Equal("YT5005", shipped.Logisticsno);
            Assert.Equal("BWB-1", _db.GetEntityListByWhere<Bill_orderProduct>("bill_order_id={0}", shipped.Id).Single().Outercode);
        }

        [Fact]
        public void Download_SelfPickupOrderWithNoAddress_IsSavedWithTheStoresStreet()
        {
            _market.Put("rrd", "orders", "[" + Order("R-SESSION-1", "R8006", "30", 10, Goods("0")).Replace("\"address\":\"文三路100号\"", "\"selffetch_store\":{\"address\":\"浙江省杭州市西湖区自提点1号\"}") + "]");

            Assert.True(Download(new OrderConditionEntity { IsSearchByCode = true, OrderCodes = "R8006", IsCoverProperty = true }).IsOk);

            Bill_order order = _db.GetFristEntityByWhere<Bill_order>("orderCode={0}", "R8006");
            Assert.NotNull(order);
            Assert.Equal("自提点1号", order.Receiverstreetaddress);
        }

        private IToolPresenter Presenter
        {
            get { return ObjectGetter.GetPresenter<IToolPresenter>(); }
        }

        private string[] Listed(int orderState, string keyWord)
        {
            return Presenter.GetOrderList(_shopId, orderState, keyWord).Select(o => o.Ordercode).OrderBy(c => c).ToArray();
        }

        [Fact]
        public void List_ByTheViewsStateAndKeyword_WithVoidedOrdersOnlyUnderAll_AndRestored()
        {
            Assert.True(Download(new OrderConditionEntity { IsSearchByCode = true, OrderCodes = "R8001;R8002;R8004", IsCoverProperty = true }).IsOk);

            // the list dao's state values: 0 lists 等待发货 (state 1), 1 lists 等待审核 (state 0), 5 the orders in refund, -1 all
            Assert.Equal(new[] { "R8001" }, Listed(0, ""));
            Assert.Equal(new[] { "R8002" }, Listed(1, ""));
            Assert.Equal(new[] { "R8004" }, Listed(5, ""));
            Assert.Equal(new[] { "R8001", "R8004" }, Listed(-1, "R8001,R8004"));

            int id = _db.GetFristEntityByWhere<Bill_order>("orderCode={0}", "R8001").Id;
            Presenter.AbandonOrder(new List<int> { id });
            Assert.Empty(Listed(0, ""));
            Assert.Equal(new[] { "R8001", "R8002", "R8004" }, Listed(-1, ""));
            Presenter.RecoveryOrder(new List<int> { id });
            Assert.Equal(new[] { "R8001" }, Listed(0, ""));
        }

        [Fact]
        public void SellerNote_IsKeptOnTheOrder_WhoseOtherFieldsStay()
        {
            Assert.True(Download(new OrderConditionEntity { IsSearchByCode = true, OrderCodes = "R8001", IsCoverProperty = true }).IsOk);
            Bill_order order = Presenter.GetOrderList(_shopId, -1, "").Single();
            order.Productname = "changed in the row only";

            Presenter.SaveSellerNote(order, "周一发");

            Bill_order stored = _db.GetFristEntityByWhere<Bill_order>("orderCode={0}", "R8001");
            Assert.Equal("周一发", stored.Orderremark);
            Assert.Equal("保温杯,", stored.Productname);
        }

        [Fact]
        public void ClearOrderData_DeletesTheOrdersOfShopsNoLongerBound_WithTheirGoods()
        {
            Assert.True(Download(new OrderConditionEntity { IsSearchByCode = true, OrderCodes = "R8001;R8004", IsCoverProperty = true }).IsOk);
            Bill_order unbound = _db.GetFristEntityByWhere<Bill_order>("orderCode={0}", "R8004");
            unbound.Shopid = 9999;
            _db.UpdateByKey(unbound);

            Presenter.DelOrder();

            Assert.Equal(new[] { "R8001" }, _db.GetEntityListByWhere<Bill_order>("1=1").Select(o => o.Ordercode).ToArray());
            Assert.Empty(_db.GetEntityListByWhere<Bill_orderProduct>("bill_order_id={0}", unbound.Id));
        }

        public void Dispose()
        {
            _market.Dispose();
        }
    }
}
