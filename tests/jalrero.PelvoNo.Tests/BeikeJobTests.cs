using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using jalrero.PelvoNo.Common;
using jalrero.PelvoNo.DbEntity;
using jalrero.PelvoNo.DbEntity.ViewEntity;
using jalrero.PelvoNo.IPresenter;
using jalrero.PelvoNo.IService;
using jalrero.PelvoNo.View;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.Tests;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Xunit;

// The tool's CommonData, the shell's settings and container are shared: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace jalrero.PelvoNo.Tests
{
    /// <summary>
    /// The tool's jobs through its start, presenters and services as its registers join them in the shell's container, over the tool database
    /// that DB/bkyporder.sql makes, for a Beike youpin shop of the shell (auth code B-SESSION-1), against the marketplace stand-in.
    /// </summary>
    public sealed class BeikeJobTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "beike-" + Guid.NewGuid().ToString("N"));
        private readonly MarketSite _market = new MarketSite();
        private readonly Session _db;
        private readonly int _shopId;

        private class BeikeToolView : ToolViewBase
        {
            public override void InitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList) { needUpdateBaseDataTypeList = null; }
            public override void OpenTool() { }
            public override void CloseTool(bool beforeAppExit, out bool cancelClose, params string[] parms) { cancelClose = false; }
        }

        public BeikeJobTests()
        {
            ShellDatabase.Renew();
            ObjectGetter.Container = Renrafen.ToolBox.Program.BuildContainer();
            Renrafen.ToolBox.Presenter.ProgramPresenter.SetupDatabase();
            Renrafen.ToolBox.Presenter.ProgramPresenter.InitialToolServer();
            ContainerBuilderFactory.GetContainerBuilderFromAssebly(typeof(CommonData).Assembly).Build(ObjectGetter.Container);
            Directory.CreateDirectory(_dir);
            CommonData.Initial(new BeikeToolView { Code = "BKYPORDER" }, "Data Source=" + Path.Combine(_dir, "nsdata.db"));
            _db = new Session(DbTypeEnum.Sqlite, CommonData.ConnString);
            Sys_shop shop = new Sys_shop();
            shop.Sysid = 47;
            shop.Name = "贝壳一号";
            shop.Authcode = RijndaelCrypt.EncryptTo("B-SESSION-1");
            shop.OrderDeadLine = DateTime.Now.AddDays(30);
            Session shellDb = new Session();
            shellDb.Insert(shop);
            _shopId = shellDb.GetFristEntityByWhere<Sys_shop>("name={0}", "贝壳一号").Id;
            _market.Put("beike", "shops", "[{\"session\":\"B-SESSION-1\",\"seller_id\":\"S1\",\"name\":\"贝壳一号\"},{\"session\":\"B-SESSION-2\",\"seller_id\":\"S2\",\"name\":\"别家\"}]");
            _market.Put("beike", "orders", "[" + Order("S1", "B001", 2, 30) + "," + Order("S1", "B002", 1, 20) + "," + Order("S1", "B003", 2, 60 * 24 * 3) + ","
                + Order("S1", "B004", 5, 10) + "," + Order("S2", "B901", 2, 10) + "]");
        }

        private static string Order(string seller, string id, int status, int minutesAgo)
        {
            string time = DateTime.Now.AddMinutes(-minutesAgo).ToString("yyyy-MM-dd HH:mm:ss");
            return "{\"seller_id\":\"" + seller + "\",\"OrderId\":\"" + id + "\",\"Status\":" + status + ",\"CreatedTime\":\"" + time + "\",\"ModifiedTime\":\"" + time +
                   "\",\"PayTime\":\"" + time + "\",\"Payment\":\"29.90\",\"ShippingFee\":\"5.00\",\"DiscountFee\":\"0.50\",\"UserId\":\"买家" + id + "\",\"Remark\":\"尽快发货\"," +
                   "\"ReceiverName\":\"张三\",\"ReceiverPhone\":\"13800000000\",\"Province\":\"浙江省\",\"City\":\"杭州市\",\"Region\":\"西湖区\",\"Address\":\"浙江省杭州市西湖区文三路100号\"," +
                   "\"OrderItems\":[{\"Title\":\"保温杯\",\"ImageUrl\":\"\",\"SkuCnt\":\"2\",\"ItemCode\":\"BWB-1\",\"SkuCode\":\"771\",\"PropValue\":\"白;500ml\",\"SupplyPrice\":\"12.45\"}]}";
        }

        private DownloadMessage Download(OrderConditionEntity condition)
        {
            condition.ShopId = _shopId;
            IDownloadBaseService service = ObjectGetter.GetService<IDownloadBaseService>();
            Assert.True(service.GetOrderTotalResults(condition).IsOk);
            return service.Download(condition);
        }

        [Fact]
        public void DownloadByCreateTime_SavesTheShopsOrdersOfTheAskedStatusesInTheSpan_WithTheirLinesAndReceiver()
        {
            DownloadMessage message = Download(new OrderConditionEntity { State = "2;5", StartTime = DateTime.Now.AddDays(-1), EndTime = DateTime.Now, CreateOrUpdate = "Create" });

            Assert.True(message.IsOk, message.ErrorMessage);
            // 未发货 (2) and 付款后取消 (5) of this shop in the last day: B001 and B004; B002 waits for payment, B003 is older, B901 is another shop's
            Assert.Equal(2, message.TotalResults);
            IList<Bill_order> orders = _db.GetEntityListByWhere<Bill_order>("1=1").OrderBy(o => o.Ordercode).ToList();
            Assert.Equal(new[] { "B001", "B004" }, orders.Select(o => o.Ordercode).ToArray());
            Bill_order order = orders[0];
            Assert.Equal((int)EOrderState.WaitSend, order.State);
            Assert.Equal((int)EOrderState.AgoCancel, orders[1].State);
            Assert.Equal(29.9m, order.Payment);
            Assert.Equal(5m, order.Postfee);
            Assert.Equal(24.9m, order.Totalfee);
            Assert.Equal(2, order.Nums);
            Assert.Equal("张三", order.Receivername);
            Assert.Equal("文三路100号", order.Receiverstreetaddress);
            Bill_orderProduct line = _db.GetEntityListByWhere<Bill_orderProduct>("bill_order_id={0}", order.Id).Single();
            Assert.Equal("BWB-1", line.Outercode);
            Assert.Equal("771", line.Productonlinekey);
        }

        [Fact]
        public void DownloadByOrderCode_SavesThatOrder_AndADownloadAgainUpdatesIt_AnUnknownCodeIsListedAsFailed()
        {
            OrderConditionEntity byCode = new OrderConditionEntity { IsSearchByCode = true, OrderCodes = "B002", IsCoverProperty = true };
            Assert.True(Download(byCode).IsOk);
            Assert.Equal((int)EOrderState.PendingPayment, _db.GetEntityListByWhere<Bill_order>("1=1").Single().State);

            _market.Put("beike", "orders", _market.Read("beike", "orders").Replace("\"OrderId\":\"B002\",\"Status\":1", "\"OrderId\":\"B002\",\"Status\":3"));
            DownloadMessage message = Download(new OrderConditionEntity { IsSearchByCode = true, OrderCodes = "B002;B901;", IsCoverProperty = true });
            Assert.Equal(1, message.TotalResults);
            Bill_order order = _db.GetEntityListByWhere<Bill_order>("1=1").Single();
            Assert.Equal((int)EOrderState.Delivered, order.State);
            Assert.Single(_db.GetEntityListByWhere<Bill_orderProduct>("bill_order_id={0}", order.Id));
            // B901 is another shop's: refused by the stand-in, so it is kept as a failed code
            Assert.Equal("B901;", ToolServer.ConfigData.GetUserConfig("AppConfig", "BBFailCode", "BBCode", ""));
        }

        /// <summary>
        /// A Dongguan order whose address names the city again after the street (东莞市 twice, not at the start once the province is cut)
        /// is saved with its line.
        /// </summary>
        [Fact]
        public void ADongguanOrderWhoseAddressRepeatsTheCityIsSaved()
        {
            _market.Put("beike", "orders", "[" + Order("S1", "B005", 2, 30).Replace("\"Province\":\"浙江省\",\"City\":\"杭州市\",\"Region\":\"西湖区\",\"Address\":\"浙江省杭州市西湖区文三路100号\"",
                "\"Province\":\"广东省\",\"City\":\"东莞市\",\"Region\":\"南城区\",\"Address\":\"广东省 东莞市 南城区 东莞市人民医院对面\"") + "]");

            Assert.Equal(1, Download(new OrderConditionEntity { IsSearchByCode = true, OrderCodes = "B005", IsCoverProperty = true }).TotalResults);

            Bill_order order = _db.GetEntityListByWhere<Bill_order>("1=1").Single();
            Assert.Equal("B005", order.Ordercode);
            Assert.Single(_db.GetEntityListByWhere<Bill_orderProduct>("bill_order_id={0}", order.Id));
        }

        /// <summary>
        /// The tool opens as the shell opens it (the type that derives directly from ToolViewBase, initialised and opened: its database in its
        /// folder's DB/) on its order list, and the list's presenter downloads the chosen shop's orders and lists them, the shop among the
        /// Beike shops, the delivery-note templates for 发货单设置.
        /// </summary>
        [Fact]
        public void TheToolOpensOnItsOrderList_WhoseDownloadBringsTheShopsOrdersIntoIt()
        {
            string toolDb = Path.Combine(AppConfig.CurrentDomainDirectory, "DB", "nsdata.db");
            System.Data.SQLite.SQLiteConnection.ClearAllPools();
            File.Delete(toolDb);
            Type start = typeof(CommonData).Assembly.GetTypes().First(t => t.BaseType == typeof(ToolViewBase));
            ToolViewBase toolView = (ToolViewBase)Activator.CreateInstance(start);
            toolView.Code = "BKYPORDER";
            toolView.Caption = "贝壳优品";
            IList<ToolBaseDataTypeEnum> baseData;
            toolView.InitialTool(out baseData);
            toolView.OpenTool();

            Assert.IsType<OrderListView>(toolView.GetCurrentDisplayView());
            Assert.Equal(toolDb, new System.Data.SQLite.SQLiteConnectionStringBuilder(CommonData.ConnString).DataSource);
            IToolPresenter presenter = ((ToolView)toolView).ToolPresenter;
            Assert.Contains(presenter.GetShop(), shop => shop.Value == _shopId.ToString());
            Assert.Contains(presenter.GetAllSysInvoiceTmp(), tmp => tmp.Tmpname == "发货单");
            DownloadMessage message = presenter.DownLoadOfOrderDetail(new OrderConditionEntity
            {
                ShopId = _shopId, State = "2", CreateOrUpdate = "Create", StartTime = DateTime.Now.AddDays(-1), EndTime = DateTime.Now
            });
            Assert.True(message.IsOk, message.ErrorMessage);
            Assert.Equal(1, message.TotalResults);
            Assert.Equal("B001", presenter.GetOrderList(_shopId).Single().Ordercode);
            Assert.Empty(presenter.GetOrderList(_shopId + 1));
        }

        /// <summary>
        /// 发货单设置: the delivery-note settings are read with their defaults and kept for the user as saved; a stored value that is no
        /// boolean comes back as the presenter's error, with no settings.
        /// </summary>
        [Fact]
        public void TheDeliveryNoteSettingsAreKeptForTheUser_AndAnUnreadableOneIsReportedNotThrown()
        {
            IDeleverBillSetCntPresenter presenter = ObjectGetter.GetPresenter<IDeleverBillSetCntPresenter>();
            LogisiticsBillPrintSettingDTO dto;
            Exception ex;
            presenter.OnGetSettings(out dto, out ex);
            Assert.Null(ex);
            Assert.Equal("发货单", dto.titlecCntent);
            Assert.True(dto.showTitle);
            dto.titlecCntent = "贝壳发货单";
            dto.showTitle = false;
            presenter.WritePrintCnt(dto);

            presenter.OnGetSettings(out dto, out ex);
            Assert.Equal("贝壳发货单", dto.titlecCntent);
            Assert.False(dto.showTitle);

            ToolServer.ConfigData.SetUserConfig("AppConfig", "Logistics", "ShowTitle", "是");
            presenter.OnGetSettings(out dto, out ex);
            Assert.IsType<FormatException>(ex);
            Assert.Null(dto);
        }

        public void Dispose()
        {
            _market.Dispose();
        }
    }
}
