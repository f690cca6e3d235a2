using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using jalrero.BRINERENOrderPrint.Common;
using jalrero.BRINERENOrderPrint.DbEntity;
using jalrero.BRINERENOrderPrint.DbEntity.Enum;
using jalrero.BRINERENOrderPrint.DbEntity.ViewEntity;
using jalrero.BRINERENOrderPrint.IPresenter;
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
    /// The tool's jobs through its presenters and services as its registers (and the order modules' it ships) join them in the shell's
    /// container, over the tool database that DB/hsqorder.sql makes, for a Haoshiqi shop (appId HSQ-APP-1) of the shell, against the
    /// marketplace stand-in; prints are read from the print stand-in's Print/ files.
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
            ShellDatabase.Renew();
            ObjectGetter.Container = Renrafen.ToolBox.Program.BuildContainer();
            Renrafen.ToolBox.Presenter.ProgramPresenter.SetupDatabase();
            Renrafen.ToolBox.Presenter.ProgramPresenter.InitialToolServer();
            ContainerBuilderFactory.GetContainerBuilderFromAssebly(typeof(CommonData).Assembly).Build(ObjectGetter.Container);
            ContainerBuilderFactory.GetContainerBuilderFromAssebly(typeof(Jalrero.OrderCommon.DeliveryTmp.IService.IInvoiceTemService).Assembly).Build(ObjectGetter.Container);
            ContainerBuilderFactory.GetContainerBuilderFromAssebly(typeof(Jalrero.OrderCommon.SmsTmp.IService.ISmsSendMessageService).Assembly).Build(ObjectGetter.Container);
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
            _market.Put("haoshiqi", "orders", "[" + Order("H5001", "1", 30) + "," + Order("H5002", "3", 20) + "," + Order("H5003", "1", 10) + "]");
        }

        /// <summary>
        /// An order of 张三 with the sub-order 保温杯 (H5003 has a second, 茶杯).
        /// </summary>
        private string Order(string id, string status, int minutesAgo)
        {
            long created = _now - minutesAgo * 60;
            string second = id == "H5003" ? ",{\"id\":\"H5003-2\",\"sku_id\":\"882\",\"sku_name\":\"茶杯\",\"product_id\":\"89\",\"merchant_item_code\":\"CB-1\",\"unit_price\":\"990\",\"amount\":\"2\"}" : "";
            return "{\"appId\":\"HSQ-APP-1\",\"id\":\"" + id + "\",\"status\":\"" + status + "\",\"delivery_status\":\"" + (status == "3" ? "2" : "0") + "\",\"created_at\":\"" + created +
                   "\",\"user_name\":\"买家" + id + "\",\"pay_price\":2990,\"delivery_price\":500,\"note\":\"尽快发货\",\"consignee\":\"张三\",\"consignee_phone\":\"13800000000\"," +
                   "\"delivery_province\":\"浙江省\",\"delivery_city\":\"杭州市\",\"delivery_district\":\"西湖区\",\"delivery_detail_address\":\"文三路100号\"," +
                   "\"sku_list\":[{\"id\":\"" + id + "-1\",\"sku_id\":\"881\",\"sku_name\":\"保温杯 白色\",\"product_id\":\"88\",\"merchant_item_code\":\"BWB-1\",\"unit_price\":\"2490\",\"amount\":\"1\"}" + second + "]}";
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
            Bill_order order = Saved("H5001");
            Assert.Equal(new[] { "H5001", "H5003" }, _db.GetEntityListByWhere<Bill_order>("1=1").Select(o => o.Ordercode).OrderBy(c => c).ToArray());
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
            Bill_order order = Saved("H5001");
            order.Logisticsno = "STO0001";
            BRINERENApiService ship = new BRINERENApiService(null);

            Assert.Equal(string.Empty, ship.DealItem(_shop, order));

            JToken shipped = JArray.Parse(_market.Read("haoshiqi", "orders")).Single(o => (string)o["id"] == "H5001");
            Assert.Equal("3", (string)shipped["status"]);
            Assert.Equal("STO0001", (string)shipped["delivery_no"]);
            Assert.Contains("H5001", ship.DealItem(_shop, order));
        }

        private Bill_order Saved(string orderCode)
        {
            return _db.GetFristEntityByWhere<Bill_order>("ordercode={0}", orderCode);
        }

        /// <summary>
        /// Runs the shell's message loop until a job on a worker thread (its events raised through ToolServer.InvokeLabel) ends.
        /// </summary>
        private static void Pump(System.Threading.WaitHandle finished)
        {
            DateTime deadline = DateTime.Now.AddSeconds(20);
            while (!finished.WaitOne(50) && DateTime.Now < deadline)
            {
                System.Windows.Forms.Application.DoEvents();
            }
        }

        /// <summary>
        /// The one file that a print job added to the program folder's Print/.
        /// </summary>
        private static string PrintedBy(Action job)
        {
            string dir = Path.Combine(AppConfig.CurrentDomainDirectory, "Print");
            Directory.CreateDirectory(dir);
            string[] before = Directory.GetFiles(dir);
            job();
            return File.ReadAllText(Directory.GetFiles(dir).Except(before).Single());
        }

        private JToken MarketOrder(string id)
        {
            return JArray.Parse(_market.Read("haoshiqi", "orders")).Single(o => (string)o["id"] == id);
        }

        /// <summary>
        /// The print settings of 打印设置 (the 顺丰速运 express template of the order module, the 发货单 delivery note, their printers) and a
        /// default sender of 管理发货人, through their presenters.
        /// </summary>
        private void SetUpPrinting()
        {
            ObjectGetter.GetPresenter<IManageDeleveryPresenter>().OnUpdateOrInsertDeliveryAddresses(new Bill_deliveryAddress { Contact = "王发货", Mobile = "13900000009", Province = "上海", City = "上海市", District = "青浦区", Streetaddress = "华新镇1号", Modifytime = DateTime.Now });
            IPrintSetPresenter printSet = ObjectGetter.GetPresenter<IPrintSetPresenter>();
            printSet.SaveDefaultDeliver(_db.GetFristEntityByWhere<Bill_deliveryAddress>("contact={0}", "王发货").Id);
            printSet.SavePrintSet(new Bill_printSet { Defaultlogisticsid = 1, Logisticsprinters = "快递打印机", Defaultinvoicetmpid = 4, Invoicetmpprinter = "发货单打印机", Modifytime = DateTime.Now });
        }

        [Fact]
        public void List_ShowsThePageOfTheChosenStateAndKeyword_AndANoteSavedWithItsFlag()
        {
            Assert.True(Download(false, null).IsOk);
            Assert.True(Download(true, "H5002").IsOk);
            IOrderListPresenter list = ObjectGetter.GetPresenter<IOrderListPresenter>();
            int pageCount, orderCount;

            IList<Bill_order> waiting = list.SearchOrders(new OrderListSearchConditionEntity { shopId = _shop.Id, orderState = "0;1", pageNum = 1 }, out pageCount, out orderCount);
            IList<Bill_order> shipped = list.SearchOrders(new OrderListSearchConditionEntity { orderState = "2;3", infoName = "OrderCode", keyWord = "5002", pageNum = 1 }, out pageCount, out orderCount);

            Assert.Equal(new[] { "H5003", "H5001" }, waiting.Select(o => o.Ordercode).ToArray());
            Assert.Equal("H5002", shipped.Single().Ordercode);
            Assert.True(list.SaveOrderDetail(new Bill_order { Id = Saved("H5001").Id, Orderremark = "送小礼品", Orderremarkflag = 1 }));
            Bill_order noted = list.SearchOrders(new OrderListSearchConditionEntity { orderState = "-1", remarkState = 1, pageNum = 1 }, out pageCount, out orderCount).Single();
            Assert.Equal("送小礼品", noted.Orderremark);
            Assert.Equal(1, noted.Orderremarkflag);
            Assert.Equal("尽快发货", noted.Buyermessage);
        }

        [Fact]
        public void Delete_RemovesTheChosenOrdersWithTheirProducts()
        {
            Assert.True(Download(false, null).IsOk);
            int id = Saved("H5003").Id;

            ObjectGetter.GetPresenter<IOrderListPresenter>().DeleteOrder(new List<int> { id });

            Assert.Null(Saved("H5003"));
            Assert.Empty(_db.GetEntityListByWhere<Bill_orderProduct>("bill_order_id={0}", id));
            Assert.NotNull(Saved("H5001"));
        }

        /// <summary>
        /// 发货 (the ship dialog's service): the waybill given is pushed, the stand-in ships the order, and it is saved 已发货.
        /// </summary>
        [Fact]
        public void ShipDialog_ShipsTheOrdersWithTheirWaybills_AndSavesThemShipped()
        {
            Assert.True(Download(false, null).IsOk);
            Bill_order order = Saved("H5001");
            order.Logisticsno = "SF0001";
            order.Logisticscompanyid = 10;
            order.Logisticscompany = "顺丰速运";
            IBatchSendItemService ship = ObjectGetter.GetService<IBatchSendItemService>();
            List<SendItemStateEntity> states = null;
            System.Threading.ManualResetEvent finished = new System.Threading.ManualResetEvent(false);
            ship.SendItemFinished += s => { states = s; finished.Set(); };

            ship.SendItem(new List<Bill_order> { order });

            Pump(finished);
            Assert.True(states.Single().Success, states.Single().Errors);
            Assert.Equal("3", (string)MarketOrder("H5001")["status"]);
            Assert.Equal("SF0001", (string)MarketOrder("H5001")["delivery_no"]);
            Assert.Equal((int)OrderStateEnum.已发货, Saved("H5001").State);
        }

        /// <summary>
        /// 拆单发货: a sub-order shipped alone leaves the order 部分发货 at Haoshiqi and in the tool; the other, with its own waybill, makes it
        /// 已发货, and the order keeps both waybills.
        /// </summary>
        [Fact]
        public void SubOrderShip_ShipsTheChosenSubOrders_TheOrderIsPartlyThenFullyShipped()
        {
            Assert.True(Download(false, null).IsOk);
            IBatchProductSendItemService ship = ObjectGetter.GetService<IBatchProductSendItemService>();
            System.Threading.AutoResetEvent finished = new System.Threading.AutoResetEvent(false);
            List<SendItemStateEntity> states = null;
            ship.SendItemFinished += s => { states = s; finished.Set(); };
            Action<string, string> send = (subOrder, waybill) =>
            {
                Bill_order order = Saved("H5003");
                order.Buyercustom2 = subOrder;
                order.Logisticsno = waybill;
                ship.SendItem(new List<Bill_order> { order });
                Pump(finished);
                Assert.True(states.Single().Success, states.Single().Errors);
            };

            send("H5003-2", "YT0001");
            Assert.Equal("2", (string)MarketOrder("H5003")["status"]);
            Assert.Equal((int)OrderStateEnum.部分发货, Saved("H5003").State);
            Assert.Equal("H5003-1", ship.GetSpilitOrderCode("H5003"));

            send("H5003-1", "YT0002");
            Assert.Equal("3", (string)MarketOrder("H5003")["status"]);
            Assert.Equal((int)OrderStateEnum.已发货, Saved("H5003").State);
            Assert.Equal("YT0001,YT0002", _db.GetFristEntityByWhere<Bill_LogisticsNoCount>("orderCode={0}", "H5003").LogisticsNo);
        }

        /// <summary>
        /// 评价 (Haoshiqi has no rating call): the orders are marked rated by the seller; the rating dialogs' templates are kept and deleted.
        /// </summary>
        [Fact]
        public void Rating_MarksTheOrdersRated_AndItsTemplatesAreKept()
        {
            Assert.True(Download(true, "H5002").IsOk);
            IBatchTradeRatePresenter rate = ObjectGetter.GetPresenter<IBatchTradeRatePresenter>();
            rate.SaveTemplate(new Bill_appraiseTemplate { Appraiselevel = 5, Appraisecontent = "感谢惠顾", IsDefault = true });
            Bill_appraiseTemplate template = rate.GetAllTemplate().Single();
            IBatchTradeRateService service = ObjectGetter.GetService<IBatchTradeRateService>();
            System.Threading.ManualResetEvent finished = new System.Threading.ManualResetEvent(false);
            service.TradeRateFinished += s => finished.Set();

            service.TradeRate(new List<Bill_order> { new Bill_order { Id = Saved("H5002").Id } }, AppraiseLevelEnum.five, template.Appraisecontent);

            Pump(finished);
            Assert.Equal((int)AppraiseStateEnum.RATE_SELLER, Saved("H5002").Appraisestate);
            Assert.Equal("已评价", service.GetListBatchTradeRateViewEntity(new[] { Saved("H5002").Id }).Single().appraiseName);
            rate.DeleteTemplateById(template.Id);
            Assert.Empty(rate.GetAllTemplate());
        }

        /// <summary>
        /// 提货单: the chosen orders' products, the same product on one line with its numbers added, printed on the 提货单 template; the
        /// orders are marked printed.
        /// </summary>
        [Fact]
        public void BillOfLoading_PrintsTheOrdersProductLinesAddedUp_AndMarksTheOrders()
        {
            Assert.True(Download(false, null).IsOk);
            IList<Bill_order> orders = new List<Bill_order> { Saved("H5001"), Saved("H5003") };
            IList<Bill_orderProduct> lines = ObjectGetter.GetService<IBillOfLoadingService>().GetBillProdect(orders);

            string text = PrintedBy(() => ObjectGetter.GetPresenter<IBillOfLoadingPresenter>().Print(lines, "提货打印机"));

            Assert.Equal(new[] { 2, 2 }, lines.Select(l => l.Nums).ToArray());
            Assert.Contains("Printer: 提货打印机", text);
            Assert.Contains("itemName = 保温杯 白色", text);
            Assert.Contains("itemName = 茶杯", text);
            Assert.Equal(1, Saved("H5001").IsBillOfLoadingPrinted);
            Assert.Equal(1, Saved("H5003").IsBillOfLoadingPrinted);
        }

        /// <summary>
        /// 打印发货单: each order's products on the delivery-note template and printer of the print settings; the orders are marked printed.
        /// </summary>
        [Fact]
        public void PrintDelivery_PrintsTheOrdersOnTheSettingsTemplate_AndMarksThemPrinted()
        {
            Assert.True(Download(false, null).IsOk);
            SetUpPrinting();

            string text = PrintedBy(() => ObjectGetter.GetPresenter<IOrderListPresenter>().PrintDelivery(new List<int> { Saved("H5001").Id }));

            Assert.Contains("Printer: 发货单打印机", text);
            Assert.Contains("ordernos = H5001", text);
            Assert.Contains("receiverName = 张三", text);
            Assert.Contains("itemName = 保温杯 白色", text);
            Assert.Equal(1, Saved("H5001").Isdeliveryprinted);
        }

        /// <summary>
        /// 打印快递单 / 合并打印快递单: one slip an order, or one for the orders of one receiver, with the receiver and the default sender, on the express template and printer of the print settings; the orders take the template's courier.
        /// </summary>
        [Fact]
        public void PrintExpressSlips_OneAnOrder_OrMergedOneAReceiver_WithTheDefaultSender()
        {
            Assert.True(Download(false, null).IsOk);
            SetUpPrinting();
            IList<int> ids = new List<int> { Saved("H5001").Id, Saved("H5003").Id };

            string single = PrintedBy(() => ObjectGetter.GetPresenter<IOrderListPresenter>().PrintLogistics(ids, false));
            string merged = PrintedBy(() => ObjectGetter.GetPresenter<IOrderListPresenter>().PrintLogistics(ids, true));

            Assert.Contains("Printer: 快递打印机", single);
            Assert.Contains("Record 2", single);
            Assert.DoesNotContain("Record 2", merged);
            Assert.Contains("receiverAddress = 浙江省 杭州市 西湖区 文三路100号", merged);
            Assert.Contains("senderName = 王发货", merged);
            Assert.Equal("顺丰速运", Saved("H5001").Logisticscompany);
            Assert.Equal(1, Saved("H5003").Islogisticsprinted);
        }

        /// <summary>
        /// 导出订单: a row a product, with the order's state as the download stores Haoshiqi's (待发货, 已发货).
        /// </summary>
        [Fact]
        public void Export_WritesARowAProduct_WithTheOrdersHaoshiqiState()
        {
            Assert.True(Download(false, null).IsOk);
            Assert.True(Download(true, "H5002").IsOk);

            System.Data.DataTable table = ObjectGetter.GetService<IExportOrderService>().GetExportOrderTable(new[] { Saved("H5003").Id, Saved("H5002").Id });

            Assert.Equal(new[] { "H5002 已发货 保温杯 白色", "H5003 待发货 保温杯 白色", "H5003 待发货 茶杯" },
                table.Rows.Cast<System.Data.DataRow>().Select(r => r["订单编号"] + " " + r["订单状态"] + " " + r["商品名称"]).OrderBy(r => r).ToArray());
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
