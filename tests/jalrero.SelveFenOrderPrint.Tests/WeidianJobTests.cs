using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using jalrero.SelveFenOrderPrint.Common;
using jalrero.SelveFenOrderPrint.DbEntity;
using jalrero.SelveFenOrderPrint.DbEntity.Enum;
using jalrero.SelveFenOrderPrint.DbEntity.ViewEntity;
using jalrero.SelveFenOrderPrint.IPresenter;
using jalrero.SelveFenOrderPrint.IService;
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

namespace jalrero.SelveFenOrderPrint.Tests
{
    /// <summary>
    /// The tool's jobs through its services and its ToolPresenter as its registers join them in the shell's container, over the tool
    /// database that DB/weidianorder.sql makes, for a Weidian shop of the shell, against the marketplace stand-in.
    /// </summary>
    public sealed class WeidianJobTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "weidian-" + Guid.NewGuid().ToString("N"));
        private readonly MarketSite _market = new MarketSite();
        private readonly Session _db;
        private readonly int _shopId;

        private class WeidianToolView : ToolViewBase
        {
            public override void InitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList) { needUpdateBaseDataTypeList = null; }
            public override void OpenTool() { }
            public override void CloseTool(bool beforeAppExit, out bool cancelClose, params string[] parms) { cancelClose = false; }
        }

        public WeidianJobTests()
        {
            ShellDatabase.Renew();
            ObjectGetter.Container = Renrafen.ToolBox.Program.BuildContainer();
            Renrafen.ToolBox.Presenter.ProgramPresenter.SetupDatabase();
            Renrafen.ToolBox.Presenter.ProgramPresenter.InitialToolServer();
            ContainerBuilderFactory.GetContainerBuilderFromAssebly(typeof(CommonData).Assembly).Build(ObjectGetter.Container);
            Directory.CreateDirectory(_dir);
            CommonData.Initial(new WeidianToolView { Code = "WEIDIANORDER" }, "Data Source=" + Path.Combine(_dir, "nsdata.db"));
            typeof(Jalrero.OrderCommon.Common.CommonData).GetField("_commonToolCode", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, "WEIDIANORDER");
            _db = new Session(DbTypeEnum.Sqlite, CommonData.ConnString);
            Sys_shop shop = new Sys_shop();
            shop.Sysid = 18;
            shop.Name = "微店一号";
            shop.Authcode = RijndaelCrypt.EncryptTo("WD-TOKEN-1");
            shop.R2_expires_in = DateTime.Now.AddDays(30);
            shop.OrderDeadLine = DateTime.Now.AddDays(30);
            Session shellDb = new Session();
            shellDb.Insert(shop);
            _shopId = shellDb.GetFristEntityByWhere<Sys_shop>("name={0}", "微店一号").Id;
            _market.Put("weidian", "shops", "[{\"access_token\":\"WD-TOKEN-1\",\"name\":\"微店一号\"}]");
            _market.Put("weidian", "items", "[{\"access_token\":\"WD-TOKEN-1\",\"item_id\":\"701\",\"item_name\":\"保温杯 500ml!\"}]");
            _market.Put("weidian", "orders", "[" + Order("79001", "pay", 30) + "," + Order("79002", "ship", 20) + "," + Order("79003", "pay", 60 * 24 * 3) + "]");
        }

        /// <summary>
        /// An order of the shop as Weidian answers it (its order_id a number, which the ship sends as such).
        /// </summary>
        private static string Order(string id, string status, int minutesAgo)
        {
            string time = DateTime.Now.AddMinutes(-minutesAgo).ToString("yyyy-MM-dd HH:mm:ss");
            return "{\"access_token\":\"WD-TOKEN-1\",\"order_id\":\"" + id + "\",\"status\":\"" + status + "\",\"add_time\":\"" + time + "\",\"pay_time\":\"" + time +
                   "\",\"price\":\"29.90\",\"express_fee\":\"5.00\",\"quantity\":\"1\",\"note\":\"尽快发货\",\"buyer_info\":{\"name\":\"张三\",\"phone\":\"13800000000\"," +
                   "\"post\":\"310000\",\"province\":\"浙江省\",\"city\":\"杭州市\",\"region\":\"西湖区\",\"self_address\":\"文三路100号\"}," +
                   "\"items\":[{\"item_id\":701,\"item_name\":\"保温杯\",\"price\":\"24.90\",\"quantity\":1,\"total_price\":\"24.90\",\"sku_id\":\"7011\"," +
                   "\"sku_title\":\"白色\",\"merchant_code\":\"BWB-1\",\"img\":\"https://si.geilicdn.com/bwb701.jpg\",\"refund_info\":{\"refund_status\":\"\"}}]}";
        }

        /// <summary>
        /// Only the shop's paid orders added in the span come down; the goods' name is the platform's own item name with its spaces and
        /// signs dropped, and the order carries the buyer's address, payment and the goods' outer code.
        /// </summary>
        [Fact]
        public void Download_SavesTheShopsOrdersOfTheAskedStateInTheSpan_WithTheirGoods()
        {
            DownloadMessage message = ObjectGetter.GetService<IDownloadOfOrderDetailService>().Download(new OrderConditionEntity
            {
                ShopId = _shopId,
                State = "pay",
                StartTime = DateTime.Now.AddDays(-1),
                EndTime = DateTime.Now,
                CreateOrUpdate = DownloadTypeEnum.Create.ToString()
            });

            Assert.True(message.IsOk, message.ErrorMessage);
            Bill_order order = _db.GetEntityListByWhere<Bill_order>("1=1").Single();
            Assert.Equal("79001", order.Ordercode);
            Assert.Equal((int)OrderStateEnum.pay, order.State);
            Assert.Equal("张三", order.Receivername);
            Assert.Equal(29.90m, order.Payment);
            Assert.Equal("BWB-1", order.Outercode);
            Bill_orderProduct product = _db.GetEntityListByWhere<Bill_orderProduct>("bill_order_id={0}", order.Id).Single();
            Assert.Equal("保温杯500ml", product.Productname);
            Assert.Equal("7011", product.Skuonlinekey);
        }

        /// <summary>
        /// An order whose goods list holds a null entry comes down with its goods.
        /// </summary>
        [Fact]
        public void Download_OfAnOrderWithANullInItsGoodsList_SavesTheOrderWithItsGoods()
        {
            _market.Put("weidian", "orders", "[" + Order("79001", "pay", 30).Replace("\"items\":[", "\"items\":[null,") + "]");

            Bill_order order = DownloadAll(ObjectGetter.GetPresenter<IToolPresenter>()).Single();

            Assert.Equal("7011", _db.GetEntityListByWhere<Bill_orderProduct>("bill_order_id={0}", order.Id).Single().Skuonlinekey);
        }

        /// <summary>
        /// The shop's three orders (79001 and 79003 待发货, 79002 已发货) downloaded through the presenter, by id in code order.
        /// </summary>
        private IList<Bill_order> DownloadAll(IToolPresenter presenter)
        {
            DownloadMessage message = presenter.DownLoadOfOrderDetail(new OrderConditionEntity
            {
                ShopId = _shopId, StartTime = DateTime.Now.AddDays(-5), EndTime = DateTime.Now, CreateOrUpdate = DownloadTypeEnum.Create.ToString()
            });
            Assert.True(message.IsOk, message.ErrorMessage);
            return _db.GetEntityListByWhere<Bill_order>("1=1 order by ordercode");
        }

        private static void Pump(System.Threading.WaitHandle finished)
        {
            DateTime deadline = DateTime.Now.AddSeconds(20);
            while (!finished.WaitOne(50) && DateTime.Now < deadline)
            {
                System.Windows.Forms.Application.DoEvents();
            }
        }

        private static IList<int> Ids(params Bill_order[] orders)
        {
            return orders.Select(o => o.Id).ToList();
        }

        /// <summary>
        /// The shell's start of the tool (its first ToolViewBase type) upgrades its database through its ToolService (the export's pay time)
        /// and shows the written order list through the ToolPresenter, whose list takes the orders of the tool's own dao by state (1 待发货,
        /// 2 已发货) and keyword.
        /// </summary>
        [Fact]
        public void TheToolOpensOnItsOrderList_ListingTheOrdersByStateAndKeyword()
        {
            Type start = typeof(CommonData).Assembly.GetTypes().First(t => t.BaseType == typeof(ToolViewBase));
            ToolViewBase toolView = (ToolViewBase)Activator.CreateInstance(start);
            toolView.Code = "WEIDIANORDER";
            IList<ToolBaseDataTypeEnum> baseData;
            toolView.InitialTool(out baseData);
            toolView.OpenTool();
            Assert.IsType<View.OrderListView>(toolView.GetCurrentDisplayView());
            IToolPresenter presenter = ((View.ToolView)toolView).ToolPresenter;
            System.Data.SQLite.SQLiteConnection.ClearAllPools();
            Session toolDb = new Session(DbTypeEnum.Sqlite, CommonData.ConnString);
            Assert.Contains(toolDb.GetEntityListByWhere<Bill_exportField>(), f => f.Fieldname == "付款时间" && f.Fieldcode == "payTime");
            toolDb.ExecuteNonQuery("delete from bill_order");
            Assert.Contains(presenter.GetShop(), shop => shop.Value == _shopId.ToString());
            Assert.True(presenter.DownLoadOfOrderDetail(new OrderConditionEntity { ShopId = _shopId, StartTime = DateTime.Now.AddDays(-5), EndTime = DateTime.Now, CreateOrUpdate = "Create" }).IsOk);

            Assert.Equal(new[] { "79001", "79003" }, presenter.GetOrderList(_shopId, 1, null).Select(o => o.Ordercode).OrderBy(c => c));
            Assert.Equal(new[] { "79002" }, presenter.GetOrderList(_shopId, 2, null).Select(o => o.Ordercode));
            Assert.Equal(new[] { "79003" }, presenter.GetOrderList(0, 0, "79003").Select(o => o.Ordercode));
        }

        /// <summary>
        /// 打印信息 gives the orders the courier and numbered waybills; 发货 then sends each to Weidian, which marks it shipped with that
        /// number, and the order is shipped here; an order Weidian refuses (already shipped) stays as it was, with Weidian's error.
        /// </summary>
        [Fact]
        public void Ship_SendsTheWaybillToWeidian_WhichMarksTheOrderShipped_AndARefusedOrderKeepsItsState()
        {
            IToolPresenter presenter = ObjectGetter.GetPresenter<IToolPresenter>();
            IList<Bill_order> orders = DownloadAll(presenter);
            presenter.SetPrintInfo(Ids(orders[0], orders[1]), 3, "圆通速递", "0700");
            Assert.Equal("0701", _db.GetEntityByKey<Bill_order>(orders[1].Id).Logisticsno);
            IBatchSendItemService ship = ObjectGetter.GetService<IBatchSendItemService>();
            List<SendItemStateEntity> states = null;
            System.Threading.ManualResetEvent finished = new System.Threading.ManualResetEvent(false);
            ship.SendItemFinished += s => { states = s; finished.Set(); };

            ship.SendItem(ship.GetNeedSendItemOrderList(Ids(orders[0], orders[1])));

            Pump(finished);
            Assert.True(states.Single(s => s.orderId == orders[0].Id).Success);
            Assert.Contains("待发货", states.Single(s => s.orderId == orders[1].Id).Errors);
            JObject shipped = JArray.Parse(_market.Read("weidian", "orders")).OfType<JObject>().Single(o => (string)o["order_id"] == "79001");
            Assert.Equal("ship", (string)shipped["status"]);
            Assert.Equal("0700", (string)shipped["express_no"]);
            Assert.Equal((int)PelleVio.Domain.ExpressEnum.Yuantong, (int)shipped["express_type"]);
            Assert.Equal((int)OrderStateEnum.SendOut, _db.GetEntityByKey<Bill_order>(orders[0].Id).State);
            Assert.Equal((int)OrderStateEnum.ship, _db.GetEntityByKey<Bill_order>(orders[1].Id).State);
        }

        [Fact]
        public void SellerNote_IsSavedWithItsFlag()
        {
            IToolPresenter presenter = ObjectGetter.GetPresenter<IToolPresenter>();
            Bill_order order = DownloadAll(presenter)[0];

            presenter.SetSellerNote(Ids(order), "送小礼品", 3);

            DateTime deadline = DateTime.Now.AddSeconds(20);
            while (_db.GetEntityByKey<Bill_order>(order.Id).Orderremark != "送小礼品" && DateTime.Now < deadline)
            {
                System.Windows.Forms.Application.DoEvents();
            }
            Assert.Equal(3, _db.GetEntityByKey<Bill_order>(order.Id).Orderremarkflag);
        }

        /// <summary>
        /// 设为默认发货人: with no default sender nothing changes; else the orders take it.
        /// </summary>
        [Fact]
        public void DefaultSaler_GivesTheOrdersTheDefaultSender_OrNothingWithoutOne()
        {
            IToolPresenter presenter = ObjectGetter.GetPresenter<IToolPresenter>();
            Bill_order order = DownloadAll(presenter)[0];
            Assert.Null(presenter.SetDefaultSaler(Ids(order)));
            _db.Insert(new Bill_deliveryAddress { Contact = "李四", Province = "浙江省", City = "杭州市", District = "滨江区", Streetaddress = "江南大道1号", Isdefault = true, Modifytime = DateTime.Now });

            Bill_deliveryAddress sender = presenter.SetDefaultSaler(Ids(order));

            Assert.Equal(sender.Id, _db.GetEntityByKey<Bill_order>(order.Id).Deliveryaddressid);
            Assert.Equal("浙江省杭州市滨江区江南大道1号", _db.GetEntityByKey<Bill_order>(order.Id).Deliveryaddress);
        }

        /// <summary>
        /// 打印发货单: one note per order with its receiver, code and goods on the template's layout (grproLib writes it under Print/); the
        /// order is then kept as printed and the printer in the print settings.
        /// </summary>
        [Fact]
        public void PrintDelivery_WritesTheOrdersNote_AndMarksItPrinted()
        {
            IToolPresenter presenter = ObjectGetter.GetPresenter<IToolPresenter>();
            Bill_order order = DownloadAll(presenter)[0];
            string dir = Path.Combine(AppConfig.CurrentDomainDirectory, "Tool", "ORDERCOMMON", "Report");
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "发货单.grf"), "<Report><DetailGrid>" + string.Concat(new[] { "receiverName", "ordernos", "itemName", "nums" }
                .Select(f => "<Field Name=\"" + f + "\" DBFieldName=\"" + f + "\"/>")) + "</DetailGrid></Report>");
            // The goods' picture comes from Weidian's https picture server, which nothing here serves: the day's copy is already there.
            string pictures = Path.Combine(AppConfig.CurrentDomainDirectory, "Tool", "WEIDIANORDER", "Image" + DateTime.Now.ToString("yyyy-MM-dd"));
            Directory.CreateDirectory(pictures);
            File.WriteAllBytes(Path.Combine(pictures, "bwb701.jpg"), new byte[] { 0xFF, 0xD8 });
            string printDir = Path.Combine(AppConfig.CurrentDomainDirectory, "Print");
            Directory.CreateDirectory(printDir);
            string[] before = Directory.GetFiles(printDir);

            presenter.PrintDelivery(Ids(order), "发货单", "打印机1", false);

            string text = File.ReadAllText(Directory.GetFiles(printDir).Except(before).Single());
            Assert.Contains("Printer: 打印机1", text);
            Assert.Contains("receiverName = 张三", text);
            Assert.Contains("ordernos = 79001", text);
            Assert.Contains("itemName = 保温杯500ml", text);
            Assert.Equal(1, _db.GetEntityByKey<Bill_order>(order.Id).Isdeliveryprinted);
            Assert.Equal("打印机1", presenter.GetDeliveryPrinter());
        }

        /// <summary>
        /// 打印发货单 of an order whose goods have no picture: the note is printed all the same.
        /// </summary>
        [Fact]
        public void PrintDelivery_OfGoodsWithNoPicture_WritesTheOrdersNote()
        {
            _market.Put("weidian", "orders", "[" + Order("79001", "pay", 30).Replace("https://si.geilicdn.com/bwb701.jpg", "") + "]");
            IToolPresenter presenter = ObjectGetter.GetPresenter<IToolPresenter>();
            Bill_order order = DownloadAll(presenter)[0];
            string dir = Path.Combine(AppConfig.CurrentDomainDirectory, "Tool", "ORDERCOMMON", "Report");
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "发货单.grf"), "<Report><DetailGrid><Field Name=\"ordernos\" DBFieldName=\"ordernos\"/></DetailGrid></Report>");
            string printDir = Path.Combine(AppConfig.CurrentDomainDirectory, "Print");
            Directory.CreateDirectory(printDir);
            string[] before = Directory.GetFiles(printDir);

            presenter.PrintDelivery(Ids(order), "发货单", "打印机1", false);

            Assert.Contains("ordernos = 79001", File.ReadAllText(Directory.GetFiles(printDir).Except(before).Single()));
        }

        /// <summary>
        /// 导出订单: a row per order with the export fields of the script, named as they are set.
        /// </summary>
        [Fact]
        public void Export_GivesARowPerOrderUnderTheExportFieldsNames()
        {
            IToolPresenter presenter = ObjectGetter.GetPresenter<IToolPresenter>();
            IList<Bill_order> orders = DownloadAll(presenter);

            System.Data.DataTable table = presenter.GetExportOrderTable(Ids(orders[0], orders[2]));

            Assert.Equal(2, table.Rows.Count);
            Assert.Equal("79001", table.Rows[0]["订单编号"]);
            Assert.Equal("张三", table.Rows[1]["收货人姓名"]);
        }

        /// <summary>
        /// 删除订单 removes the order and its goods; 作废 hides it from the list until 恢复.
        /// </summary>
        [Fact]
        public void DeleteAbandonRecover_RemoveHideAndBringBackTheOrder()
        {
            IToolPresenter presenter = ObjectGetter.GetPresenter<IToolPresenter>();
            IList<Bill_order> orders = DownloadAll(presenter);

            presenter.DeleteOrders(Ids(orders[0]));
            presenter.AbandonOrders(Ids(orders[1]), false);

            Assert.Empty(_db.GetEntityListByWhere<Bill_orderProduct>("bill_order_id={0}", orders[0].Id));
            Assert.Equal(new[] { "79003" }, presenter.GetOrderList(_shopId, 0, null).Select(o => o.Ordercode));
            Assert.Equal(new[] { "79002" }, presenter.GetOrderList(_shopId, 3, null).Select(o => o.Ordercode));
            presenter.AbandonOrders(Ids(orders[1]), true);
            Assert.Equal(2, presenter.GetOrderList(_shopId, 0, null).Count);
        }

        /// <summary>
        /// 删除历史订单 deletes, in the background, the orders placed before the given time only.
        /// </summary>
        [Fact]
        public void DeleteHistory_DeletesTheOrdersPlacedBeforeTheTime()
        {
            IToolPresenter presenter = ObjectGetter.GetPresenter<IToolPresenter>();
            DownloadAll(presenter);

            Assert.Equal(1, presenter.DeleteHistoryOrders(DateTime.Now.AddDays(-1), _shopId));

            DateTime deadline = DateTime.Now.AddSeconds(20);
            while (_db.GetCount("select count(*) from bill_order") > 2 && DateTime.Now < deadline)
            {
                System.Windows.Forms.Application.DoEvents();
            }
            Assert.Equal(new[] { "79001", "79002" }, _db.GetEntityListByWhere<Bill_order>("1=1 order by ordercode").Select(o => o.Ordercode));
        }

        /// <summary>
        /// 提货单 sums the goods of the chosen orders by their SKU.
        /// </summary>
        [Fact]
        public void BillOfLoading_SumsTheGoodsOfTheOrdersBySku()
        {
            IToolPresenter presenter = ObjectGetter.GetPresenter<IToolPresenter>();
            IList<Bill_order> orders = DownloadAll(presenter);

            Bill_orderProduct line = presenter.GetBillOfLoading(Ids(orders[0], orders[2])).Single();

            Assert.Equal("7011", line.Skuonlinekey);
            Assert.Equal(2, line.Nums);
        }

        /// <summary>
        /// 排序设置 orders the list by the chosen columns (after them by the order time); 导出字段设置 keeps only the chosen fields in the export.
        /// </summary>
        [Fact]
        public void SortAndExportFieldSettings_OrderTheListAndChooseTheExportedFields()
        {
            IToolPresenter presenter = ObjectGetter.GetPresenter<IToolPresenter>();
            IList<Bill_order> orders = DownloadAll(presenter);

            presenter.SaveSort("ordercode", "DESC");
            IList<Bill_exportField> fields = presenter.GetAllExportField();
            presenter.SaveExportField(fields.Where(f => f.Fieldname != "订单编号").ToList(), fields.Where(f => f.Fieldname == "订单编号").ToList());

            Assert.Equal(new[] { "79003", "79002", "79001" }, presenter.GetOrderList(_shopId, 0, null).Select(o => o.Ordercode));
            Assert.Equal(new[] { "订单编号" }, presenter.GetExportOrderTable(Ids(orders[0])).Columns.Cast<System.Data.DataColumn>().Select(c => c.ColumnName));
            presenter.SaveSort("", "");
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
