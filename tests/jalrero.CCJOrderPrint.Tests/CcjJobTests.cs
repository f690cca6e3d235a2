using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using jalrero.CCJOrderPrint.Common;
using jalrero.CCJOrderPrint.DbEntity;
using jalrero.CCJOrderPrint.DbEntity.ViewEntity;
using jalrero.CCJOrderPrint.IPresenter;
using jalrero.CCJOrderPrint.IService;
using Jalrero.OrderCommon.Common.DbEntity;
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
    /// The tool's jobs through its start (ToolView, ToolPresenter, the order list) and its services as its registers (and its order modules')
    /// join them in the shell's container, over the tool database that DB/ccjorder.sql makes, for a Chuchujie shop of the shell (key J1),
    /// against the marketplace stand-in.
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
            ShellDatabase.Renew();
            ObjectGetter.Container = Renrafen.ToolBox.Program.BuildContainer();
            Renrafen.ToolBox.Presenter.ProgramPresenter.SetupDatabase();
            Renrafen.ToolBox.Presenter.ProgramPresenter.InitialToolServer();
            // the tool's registers and those of the order modules shipped in its folder, as the shell loads the folder
            foreach (System.Reflection.Assembly assembly in new[] { typeof(CommonData).Assembly, typeof(Jalrero.OrderCommon.DzmdInfo.Dao.LogisticsNoCountDao).Assembly,
                typeof(Jalrero.OrderCommon.LogisticsTmp.Dao.ShipTemplateDao).Assembly, typeof(Jalrero.OrderCommon.DeliveryTmp.Dao.InvoiceTmpDao).Assembly })
            {
                ContainerBuilderFactory.GetContainerBuilderFromAssebly(assembly).Build(ObjectGetter.Container);
            }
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

        /// <summary>
        /// The database of the opened tool (its folder's DB/nsdata.db).
        /// </summary>
        private static Session ToolDb
        {
            get { return new Session(DbTypeEnum.Sqlite, CommonData.ConnString); }
        }

        /// <summary>
        /// The tool as the shell opens it (the type that derives directly from ToolViewBase, initialised and opened: its database in its folder's
        /// DB/), on its order list; its ToolPresenter, which the list calls.
        /// </summary>
        private IToolPresenter Open()
        {
            string toolDb = Path.Combine(Path.GetDirectoryName(typeof(CommonData).Assembly.Location), "DB", "nsdata.db");
            System.Data.SQLite.SQLiteConnection.ClearAllPools();
            File.Delete(toolDb);
            Type start = typeof(CommonData).Assembly.GetTypes().First(t => t.BaseType == typeof(ToolViewBase));
            ToolViewBase toolView = (ToolViewBase)Activator.CreateInstance(start);
            toolView.Code = "CCJORDER";
            toolView.Caption = "楚楚街订单";
            IList<ToolBaseDataTypeEnum> baseData;
            toolView.InitialTool(out baseData);
            toolView.OpenTool();

            Assert.IsType<View.OrderListView>(toolView.GetCurrentDisplayView());
            Assert.Equal(toolDb, new System.Data.SQLite.SQLiteConnectionStringBuilder(CommonData.ConnString).DataSource);
            return ((View.ToolView)toolView).ToolPresenter;
        }

        /// <summary>
        /// The opened tool with the shop's orders J8001 and J8003 downloaded (by their codes) and listed (全部订单).
        /// </summary>
        private IList<Bill_order> OpenWithTwoOrders(out IToolPresenter presenter)
        {
            presenter = Open();
            Assert.True(presenter.DownLoadOfOrderDetail(new OrderConditionEntity { ShopId = _shopId, IsSearchByCode = true, OrderCodes = "J8001;J8003", IsCoverProperty = true }).IsOk);
            return presenter.GetOrderList(_shopId, (int)OrderStats.全部订单, "").OrderBy(o => o.Ordercode).ToList();
        }

        private static void Pump(System.Threading.WaitHandle finished)
        {
            DateTime deadline = DateTime.Now.AddSeconds(20);
            while (!finished.WaitOne(50) && DateTime.Now < deadline)
            {
                System.Windows.Forms.Application.DoEvents();
            }
        }

        /// <summary>
        /// A Grid++Report template of the order modules' folder (Tool/ORDERCOMMON/Report, where the print services load it by name) with the given fields.
        /// </summary>
        private static void WriteTemplate(string name, params string[] fields)
        {
            string dir = Path.Combine(AppConfig.CurrentDomainDirectory, "Tool", "ORDERCOMMON", "Report");
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, name + ".grf"), "<Report><DetailGrid>" + string.Concat(fields.Select(f => "<Field Name=\"" + f + "\" DBFieldName=\"" + f + "\"/>")) + "</DetailGrid></Report>");
        }

        /// <summary>
        /// The print file that the action writes under Print/.
        /// </summary>
        private static string Printed(Action print)
        {
            string printDir = Path.Combine(AppConfig.CurrentDomainDirectory, "Print");
            Directory.CreateDirectory(printDir);
            string[] before = Directory.GetFiles(printDir);
            print();
            return File.ReadAllText(Directory.GetFiles(printDir).Except(before).Single());
        }

        [Fact]
        public void TheToolOpensOnItsOrderList_WhoseDownloadBringsTheShopsOrdersIntoIt_ListedByStateAndKeyWordInTheSavedSort()
        {
            IToolPresenter presenter = Open();

            Assert.Contains(presenter.GetShop(), shop => shop.Value == _shopId.ToString());
            DownloadMessage message = presenter.DownLoadOfOrderDetail(new OrderConditionEntity
            {
                ShopId = _shopId, State = "", CreateOrUpdate = "Create", StartTime = DateTime.Now.AddDays(-1), EndTime = DateTime.Now
            });
            Assert.True(message.IsOk, message.ErrorMessage);
            Assert.Equal(3, message.TotalResults);
            Assert.Equal(new[] { "J8001", "J8002", "J8004" }, presenter.GetOrderList(_shopId, (int)OrderStats.全部订单, "").Select(o => o.Ordercode).OrderBy(c => c).ToArray());
            Assert.Equal(new[] { "J8001" }, presenter.GetOrderList(_shopId, (int)OrderStats.待打印, "").Select(o => o.Ordercode).ToArray());
            Assert.Equal(new[] { "J8002" }, presenter.GetOrderList(_shopId, (int)OrderStats.待付款, "").Select(o => o.Ordercode).ToArray());
            Assert.Equal(new[] { "J8004" }, presenter.GetOrderList(_shopId, (int)OrderStats.全部订单, "J8004").Select(o => o.Ordercode).ToArray());
            Assert.Empty(presenter.GetOrderList(_shopId + 1, (int)OrderStats.全部订单, ""));

            // 排序设置: the list in the saved column's order
            Assert.Contains(presenter.GetSortColumns(), c => c.Columncode == "orderCode");
            presenter.SaveSort("orderCode", true);
            Assert.Equal(new[] { "J8004", "J8002", "J8001" }, presenter.GetOrderList(_shopId, (int)OrderStats.全部订单, "").Select(o => o.Ordercode).ToArray());
            presenter.SaveSort("orderCode", false);
            Assert.Equal(new[] { "J8001", "J8002", "J8004" }, presenter.GetOrderList(_shopId, (int)OrderStats.全部订单, "").Select(o => o.Ordercode).ToArray());
        }

        [Fact]
        public void ShipFromTheList_KeepsTheWaybillOnTheOrder_WhichChuchujieMarksShipped_AndASecondShipIsRefused()
        {
            IToolPresenter presenter;
            IList<Bill_order> orders = OpenWithTwoOrders(out presenter);
            int companyId = DataConvert.ToInt(presenter.GetAllExpressCompany().First().Value);
            List<SendItemStateEntity> states = null;
            System.Threading.ManualResetEvent finished = new System.Threading.ManualResetEvent(false);

            presenter.SendItem(new[] { orders[0] }, companyId, "YT0001", s => { states = s; finished.Set(); });

            Pump(finished);
            Assert.True(states.Single().Success, states.Single().Errors);
            Bill_order order = ToolDb.GetFristEntityByWhere<Bill_order>("ordercode={0}", "J8001");
            Assert.Equal(2, order.State);
            Assert.Equal("YT0001", order.Logisticsno);
            Assert.Equal(companyId, order.Logisticscompanyid);
            JObject stored = (JObject)JArray.Parse(_market.Read("ccj", "orders")).OfType<JObject>().Single(o => (string)o["order"]["order_id"] == "J8001")["order"];
            Assert.Equal("YT0001", (string)stored["express_id"]);

            // a second send of J8001, which Chuchujie has shipped: the send fails with its answer, and its result tells of this send only
            finished.Reset();
            presenter.SendItem(new[] { orders[0] }, companyId, "YT0001", s => { states = s; finished.Set(); });
            Pump(finished);
            Assert.False(states.Single().Success);
            Assert.Contains("待发货", states.Single().Errors);
        }

        [Fact]
        public void SellerNote_KeepsTheNoteAndFlagOnEveryChosenOrder()
        {
            IToolPresenter presenter;
            IList<Bill_order> orders = OpenWithTwoOrders(out presenter);
            System.Threading.ManualResetEvent finished = new System.Threading.ManualResetEvent(false);

            presenter.EditSellerNote(orders, "先打电话", 2, () => finished.Set());

            Pump(finished);
            Assert.All(ToolDb.GetEntityListByWhere<Bill_order>("1=1"), o => { Assert.Equal("先打电话", o.Orderremark); Assert.Equal(2, o.Orderremarkflag); });
        }

        [Fact]
        public void Export_GivesARowForEachGoodsLineOfTheChosenOrders_InTheExportFields()
        {
            IToolPresenter presenter;
            IList<Bill_order> orders = OpenWithTwoOrders(out presenter);

            System.Data.DataTable table = presenter.GetExportOrderTable(new[] { orders[1].Id });

            System.Data.DataRow row = table.Rows.Cast<System.Data.DataRow>().Single();
            Assert.Equal("J8003", row["订单编号"]);
            Assert.Equal("buyer1", row["买家昵称"]);
        }

        [Fact]
        public void DeleteAndAbandon_DeleteRemovesTheOrderWithItsLines_AbandonMovesItToTheAbandonedUntilRecovered()
        {
            IToolPresenter presenter;
            IList<Bill_order> orders = OpenWithTwoOrders(out presenter);

            presenter.DeleteOrders(new[] { orders[1].Id });

            Assert.Equal(new[] { "J8001" }, ToolDb.GetEntityListByWhere<Bill_order>("1=1").Select(o => o.Ordercode));
            Assert.Single(ToolDb.GetEntityListByWhere<Bill_orderProduct>("1=1"));

            presenter.AbandonOrders(new[] { orders[0].Id }, true);
            Assert.Empty(presenter.GetOrderList(_shopId, (int)OrderStats.待打印, ""));
            Assert.Single(presenter.GetOrderList(_shopId, (int)OrderStats.作废订单, ""));
            presenter.AbandonOrders(new[] { orders[0].Id }, false);
            Assert.Single(presenter.GetOrderList(_shopId, (int)OrderStats.待打印, ""));
        }

        /// <summary>
        /// 打印发货单: one note per order with its receiver, buyer memo and goods (grproLib writes it under Print/), the order then marked
        /// printed; 打印拣货单 writes the goods of the chosen orders, the same goods summed into one line, as many times as 份数, with
        /// the short title 商品简称 gave them.
        /// </summary>
        [Fact]
        public void PrintDeliveryNoteAndPickingList_WriteTheOrdersReceiverAndGoods_AndTheNoteMarksTheOrderPrinted()
        {
            IToolPresenter presenter;
            IList<Bill_order> orders = OpenWithTwoOrders(out presenter);
            WriteTemplate("发货单", "ordernos", "receiverName", "buyerMemo", "itemName", "nums");
            WriteTemplate("提货单", "itemName", "itemSkuCode", "nums", "shortTitle");

            string note = Printed(() => presenter.PrintDelivery(new[] { orders[0] }, "打印机1", "发货单", false));

            Assert.Contains("Printer: 打印机1", note);
            Assert.Contains("ordernos = J8001", note);
            Assert.Contains("receiverName = 张三", note);
            Assert.Contains("buyerMemo = 尽快发货", note);
            Assert.Contains("itemName = 保温杯(颜色:白色)", note);
            Assert.Equal(1, ToolDb.GetFristEntityByWhere<Bill_order>("ordercode={0}", "J8001").Isdeliveryprinted);
            Assert.Equal(0, ToolDb.GetFristEntityByWhere<Bill_order>("ordercode={0}", "J8003").Isdeliveryprinted);

            string picking = Printed(() => presenter.PrintGoods(orders, "打印机1", false));

            Assert.Contains("itemSkuCode = BWB-1", picking);
            Assert.Contains("nums = 4", picking);
            Assert.DoesNotContain("Record 2", picking);

            // 份数 2: the picking list prints its line twice
            presenter.SetPrintCopies(2);
            Assert.Equal(2, presenter.GetPrintCopies());
            Assert.Contains("Record 2", Printed(() => presenter.PrintGoods(orders, "打印机1", false)));
            presenter.SetPrintCopies(1);

            // 商品简称: the goods of that code take it, and the picking list shows it
            presenter.SetShortTitle(new[] { orders[0] }, "杯");
            Assert.All(ToolDb.GetEntityListByWhere<Bill_orderProduct>("1=1"), p => Assert.Equal("杯", p.Shorttitle));
            Assert.Contains("shortTitle = 杯", Printed(() => presenter.PrintGoods(orders, "打印机1", false)));
        }

        [Fact]
        public void PrintExpressSlip_WritesTheOrdersReceiver_AndMarksItPrintedWithTheTemplate()
        {
            IToolPresenter presenter;
            IList<Bill_order> orders = OpenWithTwoOrders(out presenter);
            Sys_shipTemplate template = presenter.GetShipTemplates().First(t => t.ShipTemplateName == "顺丰速运");
            WriteTemplate("顺丰速运", "receiverName", "receiverMobile");

            string slip = Printed(() => presenter.PrintLogistics(new[] { orders[0] }, template, "打印机1", false));

            Assert.Contains("receiverName = 张三", slip);
            Assert.Contains("receiverMobile = 13800000000", slip);
            Bill_order order = ToolDb.GetFristEntityByWhere<Bill_order>("ordercode={0}", "J8001");
            Assert.Equal(1, order.Islogisticsprinted);
            Assert.Equal("顺丰速运", order.Logisticsprinttmpname);
        }

        /// <summary>
        /// 打印内容 of the template set to two groups (itemInfo; proInfo1): the slip prints with the second group's goods.
        /// </summary>
        [Fact]
        public void PrintExpressSlip_WithTwoGroupsOfGoodsFields_PrintsTheSecondGroup()
        {
            IToolPresenter presenter;
            IList<Bill_order> orders = OpenWithTwoOrders(out presenter);
            Sys_shipTemplate template = presenter.GetShipTemplates().First(t => t.ShipTemplateName == "顺丰速运");
            ObjectGetter.GetService<Jalrero.OrderCommon.LogisticsTmp.IService.IDzmdSetPrintContentService>().SaveDzmdPrdInfo(template.Id, "PrdCode;PrdName");
            WriteTemplate("顺丰速运", "receiverName", "proInfo1");

            string slip = Printed(() => presenter.PrintLogistics(new[] { orders[0] }, template, "打印机1", false));

            Assert.Contains("receiverName = 张三", slip);
            Assert.Contains("proInfo1 = 保温杯", slip);
        }

        [Fact]
        public void AddSenders_TheDefaultOneIsWhatSetDefaultSalerGivesTheOrders()
        {
            IToolPresenter presenter;
            IList<Bill_order> orders = OpenWithTwoOrders(out presenter);
            Assert.Null(presenter.SetDefaultSaler(orders));
            presenter.AddSender(new Bill_deliveryAddress { Contact = "李四", Province = "浙江省", City = "杭州市", District = "滨江区", Streetaddress = "江南大道1号", Isdefault = true });
            presenter.AddSender(new Bill_deliveryAddress { Contact = "王五", Province = "上海市", City = "上海市", District = "徐汇区", Streetaddress = "漕溪路2号", Isdefault = true });

            Bill_deliveryAddress sender = presenter.SetDefaultSaler(orders);

            Assert.Equal("王五", sender.Contact);
            Assert.All(ToolDb.GetEntityListByWhere<Bill_order>("1=1"), o => { Assert.Equal(sender.Id, o.Deliveryaddressid); Assert.Equal("上海市上海市徐汇区漕溪路2号", o.Deliveryaddress); });
        }

        [Fact]
        public void DeleteOrdersBefore_RemovesTheShopsOrdersPlacedBeforeTheTime()
        {
            IToolPresenter presenter;
            OpenWithTwoOrders(out presenter);
            System.Threading.ManualResetEvent finished = new System.Threading.ManualResetEvent(false);

            // J8003 was placed three days ago, J8001 half an hour ago
            Assert.Equal(1, presenter.DeleteOrdersBefore(DateTime.Now.AddDays(-1), _shopId, (count, info) => finished.Set()));

            Pump(finished);
            for (int i = 0; i < 100 && ToolDb.GetEntityListByWhere<Bill_order>("1=1").Count > 1; i++)
            {
                System.Windows.Forms.Application.DoEvents();
                System.Threading.Thread.Sleep(100);
            }
            Assert.Equal(new[] { "J8001" }, ToolDb.GetEntityListByWhere<Bill_order>("1=1").Select(o => o.Ordercode));
        }

        public void Dispose()
        {
            _market.Dispose();
        }
    }
}
