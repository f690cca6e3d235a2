using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Autofac;
using jalrero.CaiGouDan.Common;
using jalrero.CaiGouDan.DbEntity;
using jalrero.CaiGouDan.DbEntity.ViewEntity;
using jalrero.CaiGouDan.IService;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.Tests;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Xunit;

// The shell's settings and container are static and shared: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace jalrero.CaiGouDan.Tests
{
    /// <summary>
    /// The tool's purchase-order download as the shell runs it: the shell's container, database and ToolServer with the registers of the
    /// tool and of the modules it ships, the tool's database opened as CommonData.Initial opens it, the marketplace stand-in in-process.
    /// </summary>
    public class DownloadJobTests
    {
        /// <summary>
        /// A start view that hands the tool code and a database of the test's own to CommonData (the tool's ToolView keeps it in the tool folder).
        /// </summary>
        private class NoStartView : ToolViewBase
        {
            public override void InitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList) { needUpdateBaseDataTypeList = null; }
            public override void OpenTool() { }
            public override void CloseTool(bool beforeAppExit, out bool cancelClose, params string[] parms) { cancelClose = false; }
        }

        internal static string PurchaseOrder(string fenxiaoId, string supplier, string status, string receiver, string title, int createdDaysAgo = 0)
        {
            string time = DateTime.Now.AddHours(-2).ToString("yyyy-MM-dd HH:mm:ss");
            string created = DateTime.Now.AddHours(-2).AddDays(-createdDaysAgo).ToString("yyyy-MM-dd HH:mm:ss");
            return "{\"fenxiao_id\":" + fenxiaoId + ",\"id\":" + fenxiaoId + ",\"tc_order_id\":9" + fenxiaoId + ",\"supplier_username\":\"" + supplier
                + "\",\"distributor_username\":\"dist-1\",\"status\":\"" + status + "\",\"trade_type\":\"AGENT\",\"pay_type\":\"ALIPAY_SURETY\",\"shipping\":\"express\",\"created\":\"" + created + "\",\"modified\":\"" + time
                + "\",\"pay_time\":\"" + time + "\",\"buyer_nick\":\"buyer\",\"total_fee\":\"40.00\",\"post_fee\":\"10.00\",\"distributor_payment\":\"30.00\",\"buyer_payment\":\"50.00\""
                + ",\"receiver\":{\"name\":\"" + receiver + "\",\"mobile_phone\":\"13800000001\",\"state\":\"浙江省\",\"city\":\"杭州市\",\"district\":\"西湖区\",\"address\":\"文三路1号\",\"zip\":\"310000\"}"
                + ",\"sub_purchase_orders\":[{\"id\":1" + fenxiaoId + ",\"fenxiao_id\":" + fenxiaoId + ",\"item_id\":5001,\"sku_id\":0,\"title\":\"" + title
                + "\",\"num\":2,\"price\":\"15.00\",\"total_fee\":\"30.00\",\"buyer_payment\":\"40.00\",\"item_outer_id\":\"CG-1\",\"status\":\"" + status + "\"}]}";
        }

        /// <summary>
        /// 下载采购单 of a Tmall supplier's shop stores its purchase orders of the asked states (others' and other states stay out) with the
        /// tool's state, receiver and products.
        /// </summary>
        [Fact]
        public void PurchaseOrdersOfTheAskedStatesAreDownloaded()
        {
            using (MarketSite market = new MarketSite())
            {
                market.Put("taobao", "shops", "[{\"user_id\":7401,\"nick\":\"tm-supplier\",\"type\":\"B\",\"session\":\"TOKEN-7401\"},{\"user_id\":7402,\"nick\":\"other\",\"session\":\"TOKEN-7402\"}]");
                market.Put("taobao", "purchaseorders", "[" + PurchaseOrder("4101", "tm-supplier", "WAIT_SELLER_SEND_GOODS", "张三", "采购杯子") + ","
                    + PurchaseOrder("4102", "tm-supplier", "TRADE_CLOSED", "李四", "采购盘子") + "," + PurchaseOrder("4103", "other", "WAIT_SELLER_SEND_GOODS", "王五", "采购碗") + "]");
                string dir = StartShellWithTool();
                try
                {
                    int shopId = AddShop("tm-supplier", "TOKEN-7401");

                    OrderConditionEntity condition = new OrderConditionEntity
                    {
                        ShopId = shopId, SysId = 1, TradeType = 1, State = "WAIT_SELLER_SEND_GOODS;", CreateOrUpdate = "新建时间",
                        StartTime = DateTime.Now.AddDays(-1), EndTime = DateTime.Now
                    };
                    IDownloadOfOrderDetailService download = ObjectGetter.GetService<IDownloadOfOrderDetailService>();
                    DownloadMessage message = OffThread(() => download.DownloadOrderDetail(condition));
                    Assert.True(message.IsOk, message.ErrorMessage);

                    Session db = new Session(DbTypeEnum.Sqlite, CommonData.ConnString);
                    Pump(() => db.ExecuteScalarToInt("select count(*) from bill_orderProduct") == 1);
                    Bill_order order = db.GetEntityListByWhere<Bill_order>("shopid={0}", shopId).Single();
                    Assert.Equal("4101", order.Ordercode);
                    Assert.Equal(4101L, order.FenxiaoId);
                    Assert.Equal(1, order.State);
                    Assert.Equal("张三", order.Receivername);
                    Bill_orderProduct product = db.GetEntityListByWhere<Bill_orderProduct>("bill_order_id={0}", order.Id).Single();
                    Assert.Equal("采购杯子", product.Productname);
                    Assert.Equal(2, product.Nums);
                }
                finally
                {
                    Directory.Delete(dir, true);
                }
            }
        }

        /// <summary>
        /// A dealer requisition order with two lines downloaded again after one line's quantity changed keeps its two lines, each with its
        /// own product and the new quantity.
        /// </summary>
        [Fact]
        public void ADealerOrderDownloadedAgainKeepsEachOfItsLines()
        {
            using (MarketSite market = new MarketSite())
            {
                market.Put("taobao", "shops", "[{\"user_id\":7408,\"nick\":\"tm-dealer\",\"type\":\"B\",\"user_type\":\"2\",\"session\":\"TOKEN-7408\"}]");
                string time = DateTime.Now.AddHours(-2).ToString("yyyy-MM-dd HH:mm:ss");
                string dealerOrder = "[{\"dealer_order_id\":6101,\"supplier_nick\":\"tm-dealer\",\"applier_nick\":\"dealer-1\",\"order_status\":1,\"modified_time\":\"" + time
                    + "\",\"pay_time\":\"" + time + "\",\"total_price\":\"60.00\",\"logistics_fee\":\"5.00\",\"logistics_type\":\"FAST\",\"receiver\":{\"name\":\"陈二\",\"mobile_phone\":\"13800000002\","
                    + "\"state\":\"浙江省\",\"city\":\"杭州市\",\"district\":\"西湖区\",\"address\":\"文三路2号\",\"zip\":\"310000\"},\"dealer_order_details\":["
                    + "{\"dealer_detail_id\":61011,\"dealer_order_id\":6101,\"product_id\":5101,\"product_title\":\"经销杯子\",\"sku_id\":0,\"sku_number\":\"JX-1\",\"quantity\":2,\"final_price\":\"10.00\",\"price_count\":\"20.00\"},"
                    + "{\"dealer_detail_id\":61012,\"dealer_order_id\":6101,\"product_id\":5102,\"product_title\":\"经销盘子\",\"sku_id\":0,\"sku_number\":\"JX-2\",\"quantity\":4,\"final_price\":\"10.00\",\"price_count\":\"40.00\"}]}]";
                market.Put("taobao", "dealerorders", dealerOrder);
                string dir = StartShellWithTool();
                try
                {
                    int shopId = AddShop("tm-dealer", "TOKEN-7408", 11);
                    OrderConditionEntity condition = new OrderConditionEntity
                    {
                        ShopId = shopId, SysId = 11, TradeType = 0, CreateOrUpdate = "新建时间", StartTime = DateTime.Now.AddDays(-1), EndTime = DateTime.Now
                    };
                    IDownloadOfOrderDetailService download = ObjectGetter.GetService<IDownloadOfOrderDetailService>();
                    Assert.True(OffThread(() => download.DownloadOrderDetail(condition)).IsOk);
                    market.Put("taobao", "dealerorders", dealerOrder.Replace("\"quantity\":4", "\"quantity\":5"));
                    Assert.True(OffThread(() => download.DownloadOrderDetail(condition)).IsOk);

                    Session db = new Session(DbTypeEnum.Sqlite, CommonData.ConnString);
                    Bill_order order = db.GetEntityListByWhere<Bill_order>("shopid={0}", shopId).Single();
                    Assert.Equal("6101", order.Ordercode);
                    Assert.Equal(new[] { "经销杯子 2", "经销盘子 5" }, db.GetEntityListByWhere<Bill_orderProduct>("bill_order_id={0}", order.Id)
                        .Select(p => p.Productname + " " + p.Nums).OrderBy(p => p).ToArray());
                }
                finally
                {
                    Directory.Delete(dir, true);
                }
            }
        }

        /// <summary>
        /// 开始下载 in the download dialog (its conditions: 按成交时间下载, the last 3 days, 代销采购单) for a Tmall supplier shop stores the purchase
        /// orders made in those days and leaves out one made before them that was only changed in them (asked by trade time, as chosen).
        /// </summary>
        [Fact]
        public void TheDownloadDialogAsksByTradeTimeWhenChosen()
        {
            using (MarketSite market = new MarketSite())
            {
                market.Put("taobao", "shops", "[{\"user_id\":7403,\"nick\":\"tm-dialog\",\"type\":\"B\",\"user_type\":\"2\",\"session\":\"TOKEN-7403\"}]");
                market.Put("taobao", "purchaseorders", "[" + PurchaseOrder("4201", "tm-dialog", "WAIT_SELLER_SEND_GOODS", "赵六", "采购勺子") + ","
                    + PurchaseOrder("4202", "tm-dialog", "WAIT_SELLER_SEND_GOODS", "钱七", "采购筷子", 10) + "]");
                string dir = StartShellWithTool();
                try
                {
                    int shopId = AddShop("tm-dialog", "TOKEN-7403", 11);
                    Presenter.DownloadOfOrderDetailPrensenter presenter = (Presenter.DownloadOfOrderDetailPrensenter)ObjectGetter.GetPresenter<IPresenter.IDownloadOfOrderDetailPresenter>();
                    View.DownloadOfOrderDetailView view = presenter.View;
                    view.Show();
                    view.InitialView(ObjectGetter.GetService<IDownloadOfOrderDetailService>().GetShop(), presenter.OrderConditionPrensernter.DisplayView, shopId);
                    view.InitOrderCodes(string.Empty, false, true);
                    Control conditions = presenter.OrderConditionPrensernter.DisplayView;
                    ((ComboBox)conditions.Controls.Find("cobCreateOrUpdate", true).Single()).SelectedIndex = 0;
                    ((ComboBox)conditions.Controls.Find("cobTradeType", true).Single()).SelectedIndex = 1;

                    Control start = view.Controls.Find("btnStart", true).Single();
                    typeof(View.DownloadOfOrderDetailView).GetMethod("btnStart_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(view, new object[] { start, EventArgs.Empty });
                    Pump(() => start.Enabled);
                    view.Close();

                    Session db = new Session(DbTypeEnum.Sqlite, CommonData.ConnString);
                    Assert.Equal(new[] { "4201" }, db.GetEntityListByWhere<Bill_order>("shopid={0}", shopId).Select(o => o.Ordercode).ToArray());
                }
                finally
                {
                    Directory.Delete(dir, true);
                }
            }
        }

        /// <summary>
        /// The tool's list (StartOrderPrintPresenter -> OrderListPresenter -> OrderListView) shows the downloaded purchase orders of the chosen
        /// state with their state name, and the chosen order's products.
        /// </summary>
        [Fact]
        public void TheListShowsTheDownloadedPurchaseOrdersOfTheChosenState()
        {
            using (MarketSite market = new MarketSite())
            {
                market.Put("taobao", "shops", "[{\"user_id\":7404,\"nick\":\"tm-list\",\"type\":\"B\",\"user_type\":\"2\",\"session\":\"TOKEN-7404\"}]");
                market.Put("taobao", "purchaseorders", "[" + PurchaseOrder("4301", "tm-list", "WAIT_SELLER_SEND_GOODS", "孙八", "采购茶壶") + ","
                    + PurchaseOrder("4302", "tm-list", "TRADE_FINISHED", "周九", "采购茶杯") + "]");
                string dir = StartShellWithTool();
                try
                {
                    int shopId = AddShop("tm-list", "TOKEN-7404", 11);
                    OrderConditionEntity condition = new OrderConditionEntity
                    {
                        ShopId = shopId, SysId = 11, TradeType = 1, State = "WAIT_SELLER_SEND_GOODS;TRADE_FINISHED;", CreateOrUpdate = "新建时间", StartTime = DateTime.Now.AddDays(-1), EndTime = DateTime.Now
                    };
                    IDownloadOfOrderDetailService download = ObjectGetter.GetService<IDownloadOfOrderDetailService>();
                    Assert.True(OffThread(() => download.DownloadOrderDetail(condition)).IsOk);
                    Session db = new Session(DbTypeEnum.Sqlite, CommonData.ConnString);
                    Pump(() => db.ExecuteScalarToInt("select count(*) from bill_orderProduct") == 2);

                    // It opens on 等待发货; 所有采购单 lists both.
                    ObjectGetter.GetPresenter<IPresenter.IStartOrderPrintPresenter>().Start();
                    Control list = CommonData.ToolView.GetCurrentDisplayView();
                    DataGridView orders = (DataGridView)list.Controls.Find("gridOrders", true).Single();
                    Assert.Equal("4301", orders.Rows.Cast<DataGridViewRow>().Single().Cells["ordercode"].Value.ToString());
                    Assert.Equal("等待发货", orders.Rows[0].Cells["state"].Value);
                    orders.Rows[0].Selected = true;
                    DataGridView products = (DataGridView)list.Controls.Find("gridProducts", true).Single();
                    Assert.Equal("采购茶壶", products.Rows.Cast<DataGridViewRow>().Single().Cells["productname"].Value);

                    ((ComboBox)list.Controls.Find("cmbOrderState", true).Single()).SelectedValue = "-1";
                    ((Button)list.Controls.Find("btnSearch", true).Single()).PerformClick();
                    Assert.Equal(new[] { "4301", "4302" }, orders.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["ordercode"].Value.ToString()).OrderBy(c => c).ToArray());
                }
                finally
                {
                    Directory.Delete(dir, true);
                }
            }
        }

        /// <summary>
        /// 打印发货单 of a downloaded purchase order through the tool's print service (template from Tool/ORDERCOMMON/Report, records filled when
        /// the report asks for them) leaves a Print/ file with the purchase order's receiver, code, product and the distributor's message.
        /// </summary>
        [Fact]
        public void ADownloadedPurchaseOrdersDeliveryNoteIsPrinted()
        {
            using (MarketSite market = new MarketSite())
            {
                market.Put("taobao", "shops", "[{\"user_id\":7405,\"nick\":\"tm-print\",\"type\":\"B\",\"user_type\":\"2\",\"session\":\"TOKEN-7405\"}]");
                market.Put("taobao", "purchaseorders", "[" + PurchaseOrder("4401", "tm-print", "WAIT_SELLER_SEND_GOODS", "吴十", "采购花瓶") + "]");
                string dir = StartShellWithTool();
                try
                {
                    int shopId = AddShop("tm-print", "TOKEN-7405", 11);
                    OrderConditionEntity condition = new OrderConditionEntity
                    {
                        ShopId = shopId, SysId = 11, TradeType = 1, State = "WAIT_SELLER_SEND_GOODS;", CreateOrUpdate = "新建时间", StartTime = DateTime.Now.AddDays(-1), EndTime = DateTime.Now
                    };
                    IDownloadOfOrderDetailService download = ObjectGetter.GetService<IDownloadOfOrderDetailService>();
                    Assert.True(OffThread(() => download.DownloadOrderDetail(condition)).IsOk);
                    Session db = new Session(DbTypeEnum.Sqlite, CommonData.ConnString);
                    Pump(() => db.ExecuteScalarToInt("select count(*) from bill_orderProduct") == 1);
                    Bill_order order = db.GetEntityListByWhere<Bill_order>("shopid={0}", shopId).Single();

                    string reportDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Tool", "ORDERCOMMON", "Report");
                    Directory.CreateDirectory(reportDir);
                    File.WriteAllText(Path.Combine(reportDir, "采购发货单测试.grf"), "<Report><DetailGrid><Field Name=\"receiverName\" DBFieldName=\"receiverName\"/>"
                        + "<Field Name=\"ordernos\" DBFieldName=\"ordernos\"/><Field Name=\"itemName\" DBFieldName=\"itemName\"/><Field Name=\"nums\" DBFieldName=\"nums\"/></DetailGrid></Report>");
                    IPrintDeleverBaseService print = ObjectGetter.GetService<IPrintDeleverBaseService>();
                    grproLib.GridppReport report = new grproLib.GridppReport();
                    var orders = new Dictionary<string, IList<Bill_order>> { { "1", new List<Bill_order> { order } } };
                    report.FetchRecord += () => print.ReportFetchRecord(report, orders);
                    string printDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Print");
                    DateTime before = DateTime.Now.AddSeconds(-1);

                    print.Print(report, "打印机1", "采购发货单测试");

                    string text = File.ReadAllText(Directory.GetFiles(printDir).Where(f => File.GetLastWriteTime(f) >= before).OrderBy(File.GetLastWriteTime).Last());
                    Assert.Contains("Printer: 打印机1", text);
                    Assert.Contains("receiverName = 吴十", text);
                    Assert.Contains("ordernos = 4401", text);
                    Assert.Contains("itemName = 采购花瓶", text);
                    Assert.DoesNotContain("Record 2", text);
                }
                finally
                {
                    Directory.Delete(dir, true);
                }
            }
        }

        /// <summary>
        /// 发货 of a downloaded purchase order (the list's send dialog, its presenter and service) sends it with the courier and waybill number:
        /// the stand-in marks it sent and the tool's copy becomes 已发货 with the waybill; a second send is refused by the tool's own rule.
        /// </summary>
        [Fact]
        public void ADownloadedPurchaseOrderIsShippedBack()
        {
            using (MarketSite market = new MarketSite())
            {
                market.Put("taobao", "shops", "[{\"user_id\":7406,\"nick\":\"tm-ship\",\"type\":\"B\",\"user_type\":\"2\",\"session\":\"TOKEN-7406\"}]");
                market.Put("taobao", "companies", "[{\"id\":101,\"code\":\"YTO\",\"name\":\"圆通速递\"}]");
                market.Put("taobao", "purchaseorders", "[" + PurchaseOrder("4501", "tm-ship", "WAIT_SELLER_SEND_GOODS", "郑一", "采购台灯") + "]");
                string dir = StartShellWithTool();
                try
                {
                    int shopId = AddShop("tm-ship", "TOKEN-7406", 11);
                    OrderConditionEntity condition = new OrderConditionEntity
                    {
                        ShopId = shopId, SysId = 11, TradeType = 1, State = "WAIT_SELLER_SEND_GOODS;", CreateOrUpdate = "新建时间", StartTime = DateTime.Now.AddDays(-1), EndTime = DateTime.Now
                    };
                    IDownloadOfOrderDetailService download = ObjectGetter.GetService<IDownloadOfOrderDetailService>();
                    Assert.True(OffThread(() => download.DownloadOrderDetail(condition)).IsOk);
                    Session db = new Session(DbTypeEnum.Sqlite, CommonData.ConnString);
                    Pump(() => db.ExecuteScalarToInt("select count(*) from bill_orderProduct") == 1);
                    IList<Bill_order> orders = db.GetEntityListByWhere<Bill_order>("shopid={0}", shopId);

                    Presenter.BatchSendItemPresenter send = (Presenter.BatchSendItemPresenter)ObjectGetter.GetPresenter<IPresenter.IBatchSendItemPresenter>();
                    Assert.Equal(string.Empty, send.SendItem(orders, new[] { "YTO" }, new[] { "YT1234567" }));

                    Assert.Contains("\"status\": \"WAIT_BUYER_CONFIRM_GOODS\"", market.Read("taobao", "purchaseorders"));
                    Assert.Contains("YT1234567", market.Read("taobao", "purchaseorders"));
                    Bill_order sent = db.GetEntityByKey<Bill_order>(orders[0].Id);
                    Assert.Equal(2, sent.State);
                    Assert.Equal("YT1234567", sent.Logisticsno);
                    Assert.Contains("不是等待发货", send.SendItem(new List<Bill_order> { sent }, new[] { "YTO" }, new[] { "YT1234567" }));
                }
                finally
                {
                    Directory.Delete(dir, true);
                }
            }
        }

        /// <summary>
        /// The tool's start as the shell runs it (ToolView -> ToolPresenter.OnInitialTool): the tool's database beside its assembly gets its
        /// tables from the tool's upgrade script and the purchase-order fields that ToolDao adds, and the shell is asked for the staff data.
        /// </summary>
        [Fact]
        public void TheToolsStartMakesItsDatabaseThroughItsToolPresenter()
        {
            string dir = StartShellWithTool();
            try
            {
                string db = Path.Combine(Path.GetDirectoryName(typeof(View.ToolView).Assembly.Location), "DB", "nsdata.sdf");
                File.Delete(db);
                IList<ToolBaseDataTypeEnum> baseData;
                new View.ToolView { Code = "CAIGOUDAN" }.InitialTool(out baseData);

                Assert.Equal(new[] { ToolBaseDataTypeEnum.Employee }, baseData);
                Assert.Equal(db, Regex.Match(CommonData.ConnString, @"Data source=([^;]*)").Groups[1].Value.Replace('\\', '/'));
                Session session = new Session(DbTypeEnum.Sqlite, CommonData.ConnString);
                Assert.Equal(1, session.ExecuteScalarToInt("select count(*) from INFORMATION_SCHEMA.columns where table_name='bill_order' and column_name='encryptedData'"));
                Assert.Equal(0, session.ExecuteScalarToInt("select count(*) from bill_deliveryAddress"));
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        /// <summary>
        /// The tool's start adds the export field 付款时间 once: a user who then leaves it out of the export (设置导出字段) finds it
        /// still left out after the next start.
        /// </summary>
        [Fact]
        public void ThePayTimeExportFieldLeftOutStaysOutAfterTheNextStart()
        {
            string dir = StartShellWithTool();
            try
            {
                File.Delete(Path.Combine(Path.GetDirectoryName(typeof(View.ToolView).Assembly.Location), "DB", "nsdata.sdf"));
                ToolServer.ConfigData.SetUserConfig("CaiGouDan", "bill_column", "updateBaseDate10014", "false");
                IList<ToolBaseDataTypeEnum> baseData;
                new View.ToolView { Code = "CAIGOUDAN" }.InitialTool(out baseData);
                IExportOrderService export = ObjectGetter.GetService<IExportOrderService>();
                IList<Bill_exportField> fields = export.GetAllExportField();
                export.SaveExportField(fields.Where(f => f.Fieldcode == "payTime").ToList(), fields.Where(f => f.Fieldcode != "payTime").ToList());

                new View.ToolView { Code = "CAIGOUDAN" }.InitialTool(out baseData);

                Assert.False(export.GetAllExportField().Single(f => f.Fieldcode == "payTime").Canexport);
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        /// <summary>
        /// 管理发货人: a sender typed in is kept, 设为默认 leaves it the only default, 从网店下载 stores the shop's addresses from the stand-in
        /// (once, however often they are fetched) and 删除 removes one.
        /// </summary>
        [Fact]
        public void SendersAreKeptDownloadedFromTheShopAndDeleted()
        {
            using (MarketSite market = new MarketSite())
            {
                market.Put("taobao", "shops", "[{\"user_id\":7407,\"nick\":\"tm-sender\",\"type\":\"B\",\"user_type\":\"2\",\"session\":\"TOKEN-7407\"}]");
                market.Put("taobao", "addresses", "[{\"nick\":\"tm-sender\",\"contact_id\":88001,\"contact_name\":\"王发货\",\"province\":\"浙江省\",\"city\":\"杭州市\","
                    + "\"country\":\"西湖区\",\"addr\":\"天目山路9号\",\"zip_code\":\"310012\",\"mobile_phone\":\"13900000009\"},{\"nick\":\"other\",\"contact_id\":88002,\"contact_name\":\"别人\"}]");
                string dir = StartShellWithTool();
                try
                {
                    int shopId = AddShop("tm-sender", "TOKEN-7407", 11);
                    IPresenter.IManageDeleveryPresenter senders = ObjectGetter.GetPresenter<IPresenter.IManageDeleveryPresenter>();
                    senders.OnUpdateOrInsertDeliveryAddresses(new Bill_deliveryAddress { Contact = "本地李", Mobile = "13711112222", Isdefault = true, Modifytime = DateTime.Now });
                    Assert.Contains(senders.GetSysShop(), b => b.Value == shopId.ToString());
                    senders.DownloadDeleveryByShopPresenter.DownloadDelevery(shopId);
                    senders.DownloadDeleveryByShopPresenter.DownloadDelevery(shopId);

                    Session db = new Session(DbTypeEnum.Sqlite, CommonData.ConnString);
                    IList<Bill_deliveryAddress> all = db.GetAllEntity<Bill_deliveryAddress>();
                    Bill_deliveryAddress fetched = all.Single(a => a.Shopid == shopId);
                    Assert.Equal(new[] { "本地李", "王发货" }, all.Select(a => a.Contact).OrderBy(c => c).ToArray());
                    Assert.Equal("天目山路9号", fetched.Streetaddress);
                    Assert.Equal("88001", fetched.Addressonlinekey);

                    senders.SetDefult(fetched.Id);
                    Assert.Equal(new[] { "王发货" }, db.GetEntityListByWhere<Bill_deliveryAddress>("isDefault=1").Select(a => a.Contact).ToArray());
                    senders.Delete(fetched.Id);
                    Assert.Equal(new[] { "本地李" }, db.GetAllEntity<Bill_deliveryAddress>().Select(a => a.Contact).ToArray());
                }
                finally
                {
                    Directory.Delete(dir, true);
                }
            }
        }

        /// <summary>
        /// The shell started in this test's folder (its container, database and ToolServer), the tool's and its modules' registers run
        /// into that container and the tool's database opened in a folder of its own.
        /// </summary>
        internal static string StartShellWithTool()
        {
            Directory.CreateDirectory(Path.Combine(AppConfig.CurrentDomainDirectory, "DB"));
            Assembly shell = Assembly.Load("Renrafen.ToolBox");
            IContainer container = (IContainer)Call(shell.GetType("Renrafen.ToolBox.Program"), "BuildContainer");
            ObjectGetter.Container = container;
            Type programPresenter = shell.GetType("Renrafen.ToolBox.Presenter.ProgramPresenter");
            Call(programPresenter, "SetupDatabase");
            Call(programPresenter, "InitialToolServer");
            foreach (string file in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "*.dll")
                .Where(f => Path.GetFileName(f).StartsWith("Jalrero.OrderCommon.") || Path.GetFileName(f) == "jalrero.CaiGouDan.dll"))
            {
                ContainerBuilderFactory.GetContainerBuilderFromAssebly(Assembly.Load(AssemblyName.GetAssemblyName(file))).Build(container);
            }
            string dir = Path.Combine(Path.GetTempPath(), "caigoudan-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            CommonData.Initial(new NoStartView { Code = "CAIGOUDAN" }, "Data source=" + Path.Combine(dir, "nsdata.sdf"));
            return dir;
        }

        /// <summary>
        /// A Tmall shop saved in the shell as its set-up saves it (the auth code encrypted); a new id each test.
        /// </summary>
        internal static int AddShop(string account, string token, int sysId = 1)
        {
            Sys_shop shop = new Sys_shop();
            shop.Sysid = sysId;
            shop.Istmall = 1;
            shop.Name = "采购店 " + Guid.NewGuid().ToString("N").Substring(0, 6);
            shop.Username = account;
            shop.Remark = account;
            shop.Authcode = RijndaelCrypt.EncryptTo(token);
            shop.R2_expires_in = DateTime.Now.AddDays(30);
            shop.W2_expires_in = DateTime.Now.AddDays(30);
            return new Session(AppConfig.DbType, AppConfig.SqlServerCe_Conn).Insert(shop).Id;
        }

        /// <summary>
        /// Runs the job on a worker, as the tool's windows do, while this thread runs its messages (the calls through ToolServer.InvokeLabel).
        /// </summary>
        internal static T OffThread<T>(Func<T> job)
        {
            T result = default(T);
            Exception error = null;
            bool done = false;
            Thread worker = new Thread(() =>
            {
                try
                {
                    result = job();
                }
                catch (Exception e)
                {
                    error = e;
                }
                done = true;
            });
            worker.Start();
            Pump(() => done);
            if (error != null)
            {
                throw new InvalidOperationException(error.ToString());
            }
            return result;
        }

        internal static void Pump(Func<bool> done)
        {
            DateTime end = DateTime.Now.AddSeconds(60);
            while (!done())
            {
                Assert.True(DateTime.Now < end, "timed out");
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        private static object Call(Type type, string method)
        {
            return type.GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
        }
    }
}
