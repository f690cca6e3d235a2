using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Autofac;
using Autofac.Builder;
using jalrero.MLSOrderPrint.Common;
using jalrero.MLSOrderPrint.DbEntity;
using jalrero.MLSOrderPrint.DbEntity.ViewEntity;
using jalrero.MLSOrderPrint.IPresenter;
using jalrero.MLSOrderPrint.IService;
using jalrero.MLSOrderPrint.Service;
using Newtonsoft.Json.Linq;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.Tests;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IDao;
using Renrafen.ToolBox.IService;
using Renrafen.ToolBox.Service;
using Renrafen.ToolBox.Tool;
using Xunit;

// The tool's CommonData, the shell's settings and container are shared: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace jalrero.MLSOrderPrint.Tests
{
    /// <summary>
    /// The tool's download job through its service as its registers join it in the shell's container, and its ship job through the service
    /// that ships (which no register of its parts holds, as its callers make it), over the tool database that DB/mlsorder.sql makes, for a
    /// Meilishuo shop of the shell (token L-TOKEN-1), against the marketplace stand-in.
    /// </summary>
    public sealed class MlsJobTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "mls-" + Guid.NewGuid().ToString("N"));
        private readonly MarketSite _market = new MarketSite();
        private readonly Session _db;
        private readonly int _shopId;

        private class MlsToolView : ToolViewBase
        {
            public override void InitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList) { needUpdateBaseDataTypeList = null; }
            public override void OpenTool() { }
            public override void CloseTool(bool beforeAppExit, out bool cancelClose, params string[] parms) { cancelClose = false; }
        }

        public MlsJobTests()
        {
            ShellDatabase.Renew();
            ObjectGetter.Container = Renrafen.ToolBox.Program.BuildContainer();
            Renrafen.ToolBox.Presenter.ProgramPresenter.SetupDatabase();
            Renrafen.ToolBox.Presenter.ProgramPresenter.InitialToolServer();
            ContainerBuilderFactory.GetContainerBuilderFromAssebly(typeof(CommonData).Assembly).Build(ObjectGetter.Container);
            Directory.CreateDirectory(_dir);
            CommonData.Initial(new MlsToolView { Code = "MLSORDER" }, "Data Source=" + Path.Combine(_dir, "nsdata.db"));
            _db = new Session(DbTypeEnum.Sqlite, CommonData.ConnString);
            Sys_shop shop = new Sys_shop();
            shop.Sysid = 15;
            shop.Name = "美丽说一号";
            shop.Authcode = RijndaelCrypt.EncryptTo("L-TOKEN-1");
            shop.R2_expires_in = DateTime.Now.AddDays(7);
            shop.OrderDeadLine = DateTime.Now.AddDays(30);
            Session shellDb = new Session();
            shellDb.Insert(shop);
            _shopId = shellDb.GetFristEntityByWhere<Sys_shop>("name={0}", "美丽说一号").Id;
            _market.Put("meilishuo", "shops", "[{\"access_token\":\"L-TOKEN-1\",\"seller_id\":\"S1\",\"name\":\"美丽说一号\"},{\"access_token\":\"L-TOKEN-2\",\"seller_id\":\"S2\",\"name\":\"别家\"}]");
            _market.Put("meilishuo", "orders", "[" + Order("S1", "7001", "2", 30, "") + "," + Order("S1", "7002", "1", 20, "") + "," + Order("S1", "7003", "2", 60 * 24 * 3, "") + ","
                + Order("S1", "7004", "2", 10, "退款中") + "," + Order("S2", "9001", "2", 10, "") + "]");
        }

        private static string Order(string seller, string id, string status, int minutesAgo, string refund)
        {
            string time = DateTime.Now.AddMinutes(-minutesAgo).ToString("yyyy-MM-dd HH:mm:ss");
            return "{\"seller_id\":\"" + seller + "\",\"orderId\":\"" + id + "\",\"status\":\"" + status + "\",\"ctime\":\"" + time + "\",\"payTime\":\"" + time +
                   "\",\"totalPrice\":\"29.90\",\"shipExpense\":\"5.00\",\"buyerNick\":\"买家" + id + "\",\"buyerComment\":\"尽快发货\",\"sellerComment\":\"\"," +
                   "\"receiverName\":\"张三\",\"receiverMobile\":\"13800000000\",\"receiverProvince\":\"浙江省\",\"receiverCity\":\"杭州市\",\"receiverArea\":\"西湖区\"," +
                   "\"receiverAddress\":\"文三路100号\",\"receiverZip\":\"310000\",\"itemOrderInfos\":[{\"itemOrderId\":\"i-" + id + "\",\"itemId\":\"77\",\"skuId\":\"771\"," +
                   "\"title\":\"保温杯\",\"skuAttributes\":\"颜色:白\",\"outerCode\":\"BWB-1\",\"price\":\"12.45\",\"number\":2,\"image\":\"\",\"refundStatus\":\"" + refund + "\"}]}";
        }

        private DownloadMessage Download(OrderConditionEntity condition)
        {
            condition.ShopId = _shopId;
            return ObjectGetter.GetService<IDownloadBaseService>().Download(condition);
        }

        [Fact]
        public void DownloadByCreateTime_SavesTheShopsOrdersOfTheAskedStatusInTheSpan_WithTheirLinesAndReceiver()
        {
            DownloadMessage message = Download(new OrderConditionEntity { State = "2", StartTime = DateTime.Now.AddDays(-1), EndTime = DateTime.Now, CreateOrUpdate = "CreateTime" });

            Assert.True(message.IsOk, message.ErrorMessage);
            // 待发货 (status 2) of this shop in the last day: 7001 and 7004; 7002 waits for payment, 7003 is older, 9001 is another shop's
            IList<Bill_order> orders = _db.GetEntityListByWhere<Bill_order>("1=1").OrderBy(o => o.Ordercode).ToList();
            Assert.Equal(new[] { "7001", "7004" }, orders.Select(o => o.Ordercode).ToArray());
            Bill_order order = orders[0];
            Assert.Equal((int)OrderStateEnum.等待发货, order.State);
            Assert.Equal(29.9m, order.Payment);
            Assert.Equal(5m, order.Postfee);
            Assert.Equal(24.9m, order.Totalfee);
            Assert.Equal("张三", order.Receivername);
            Assert.Equal("浙江省 杭州市 西湖区", order.Receiverdistrict);
            Bill_orderProduct line = _db.GetEntityListByWhere<Bill_orderProduct>("bill_order_id={0}", order.Id).Single();
            Assert.Equal("i-7001", line.ChildOrderCode);
            Assert.Equal("颜色:白", line.Productsellproperty);
            Assert.Equal(2, line.Nums);
            // a line in refund makes the order a refund order
            Assert.Equal((int)OrderStateEnum.InRefund, orders[1].State);
        }

        [Fact]
        public void Ship_SendsTheWaybillToMeilishuo_WhichMarksTheOrderShipped_AndRefusesItTwice()
        {
            Assert.True(Download(new OrderConditionEntity { IsSearchByCode = true, OrderCodes = "7001", IsCoverProperty = true }).IsOk);
            Bill_order order = _db.GetEntityListByWhere<Bill_order>("1=1").Single();
            Sys_shipCompany company = ToolServer.BaseData.GetShipCompanyList().First();
            order.Logisticscompanyid = company.Id;
            order.Logisticsno = "YT0001";
            Sys_shop shop = ToolServer.ShopData.GetShopById(_shopId);
            IxvonexApiService api = new IxvonexApiService(null);

            Assert.Equal(string.Empty, api.DealItem(shop, order));

            JObject stored = JArray.Parse(_market.Read("meilishuo", "orders")).OfType<JObject>().Single(o => (string)o["orderId"] == "7001");
            Assert.Equal("3", (string)stored["status"]);
            Assert.Equal("YT0001", (string)stored["expressId"]);
            Assert.Equal(company.Name, (string)stored["expressCompany"]);
            Assert.Equal("订单不是待发货状态，不能发货", api.DealItem(shop, order));
        }

        private IToolPresenter Presenter
        {
            get { return ObjectGetter.GetPresenter<IToolPresenter>(); }
        }

        [Fact]
        public void ShipFromTheList_TheOrderIsDownloadedAgain_AndListedShippedWithItsWaybill()
        {
            Assert.True(Download(new OrderConditionEntity { IsSearchByCode = true, OrderCodes = "7001;7004", IsCoverProperty = true }).IsOk);
            Assert.Equal(new[] { "7001", "7004" }, Presenter.GetOrderList(_shopId).Select(o => o.Ordercode).OrderBy(c => c).ToArray());
            Assert.Empty(Presenter.GetOrderList(_shopId + 1));
            Sys_shipCompany company = Presenter.GetShipCompanys().First();

            Assert.Equal(string.Empty, Presenter.SendOrder(Presenter.GetOrderList(_shopId).Single(o => o.Ordercode == "7001"), company.Id, "YT0002"));

            Bill_order shipped = Presenter.GetOrderList(0).Single(o => o.Ordercode == "7001");
            Assert.Equal((int)OrderStateEnum.等待确认收货, shipped.State);
            Assert.Equal("YT0002", shipped.Logisticsno);
        }

        [Fact]
        public void PrintSettings_AreKeptInOneRow()
        {
            IPrintSetService service = ObjectGetter.GetService<IPrintSetService>();
            Assert.Null(service.GetPrintSet());

            Presenter.SavePrintSet(new Bill_printSet { Logisticsprinters = "PrintToFile", Modifytime = DateTime.Now });
            Bill_printSet saved = service.GetPrintSet();
            saved.Invoicetmpprinter = "PrintToFile";
            Presenter.SavePrintSet(saved);

            Bill_printSet kept = _db.GetEntityListByWhere<Bill_printSet>("1=1").Single();
            Assert.Equal("PrintToFile", kept.Logisticsprinters);
            Assert.Equal("PrintToFile", kept.Invoicetmpprinter);
        }

        public void Dispose()
        {
            _market.Dispose();
        }
    }
}
