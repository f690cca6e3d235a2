using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using jalrero.TalvoVia.Common;
using jalrero.TalvoVia.DbEntity;
using jalrero.TalvoVia.DbEntity.ViewEntity;
using jalrero.TalvoVia.IPresenter;
using jalrero.TalvoVia.IService;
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

namespace jalrero.TalvoVia.Tests
{
    /// <summary>
    /// The tool's jobs through its services and presenters as its registers join them in the shell's container, over the tool database that
    /// its script makes (CommonData.Initial with DB/flworder.sql, where the order modules open it: FLWORDER/DB/nsdata.sdf beside their folder),
    /// for a Fanli shop of the shell (user key F-KEY-1), against the marketplace stand-in.
    /// </summary>
    public sealed class FanliJobTests : IDisposable
    {
        private readonly string _dir;
        private readonly MarketSite _market = new MarketSite();
        private readonly Session _db;
        private readonly int _shopId;

        private class FanliToolView : ToolViewBase
        {
            public override void InitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList) { needUpdateBaseDataTypeList = null; }
            public override void OpenTool() { }
            public override void CloseTool(bool beforeAppExit, out bool cancelClose, params string[] parms) { cancelClose = false; }
        }

        public FanliJobTests()
        {
            ShellDatabase.Renew();
            ObjectGetter.Container = Renrafen.ToolBox.Program.BuildContainer();
            Renrafen.ToolBox.Presenter.ProgramPresenter.SetupDatabase();
            Renrafen.ToolBox.Presenter.ProgramPresenter.InitialToolServer();
            // the tool and the order modules it ships, registered as the shell registers the assemblies of its folder
            foreach (string file in new[] { "jalrero.TalvoVia" }.Concat(Directory.GetFiles(AppConfig.CurrentDomainDirectory, "Jalrero.OrderCommon.*.dll").Select(Path.GetFileNameWithoutExtension)))
            {
                ContainerBuilderFactory.GetContainerBuilderFromAssebly(Assembly.Load(file)).Build(ObjectGetter.Container);
            }
            _dir = Path.Combine(Path.GetDirectoryName(Path.GetDirectoryName(typeof(Jalrero.OrderCommon.Common.SessionHelper).Assembly.Location)), "FLWORDER", "DB");
            System.Data.SQLite.SQLiteConnection.ClearAllPools();
            if (Directory.Exists(_dir))
            {
                Directory.Delete(_dir, true);
            }
            Directory.CreateDirectory(_dir);
            string conn = "Data Source=" + Path.Combine(_dir, "nsdata.sdf");
            _db = new Session(DbTypeEnum.Sqlite, conn);
            CommonData.Initial(new FanliToolView { Code = "FLWORDER" }, conn);
            // the order modules' own tables are in the tool's database here (in the program: the same DB/nsdata.sdf beside them)
            typeof(Jalrero.OrderCommon.Common.CommonData).GetField("_commonToolCode", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, "FLWORDER");
            Type commonScript = typeof(Jalrero.OrderCommon.Common.CommonData).Assembly.GetType("Jalrero.OrderCommon.Common.UpdateDbSql");
            ToolServer.UpgradeToolDb.UpgardeToolDb("ORDERCOMMON", conn, (string)commonScript.GetMethod("GetUpdateSql").Invoke(null, null));
            commonScript.GetMethod("UpdataDBStructure").Invoke(null, new object[] { _db });
            // and the column the common module's start adds to it (CommonDao.CreateSplitRecordTable)
            _db.ExecuteNonQuery("alter table bill_SplitRecord add column waybillCode nvarchar(100)");
            Sys_shop shop = new Sys_shop();
            shop.Sysid = 34;
            shop.Name = "返利一号";
            shop.Appkey = "F-KEY-1";
            shop.Appsecret = RijndaelCrypt.EncryptTo("F-SECRET-1");
            shop.OrderDeadLine = DateTime.Now.AddDays(30);
            Session shellDb = new Session();
            shellDb.Insert(shop);
            _shopId = shellDb.GetFristEntityByWhere<Sys_shop>("name={0}", "返利一号").Id;
            _market.Put("fanli", "shops", "[{\"userKey\":\"F-KEY-1\",\"userEncryptKey\":\"F-SECRET-1\",\"name\":\"返利一号\"},{\"userKey\":\"F-KEY-2\",\"userEncryptKey\":\"F-SECRET-2\",\"name\":\"别家\"}]");
            _market.Put("fanli", "orders", "[" + Order("F-KEY-1", "F001", 5, 30) + "," + Order("F-KEY-1", "F002", 0, 20) + "," + Order("F-KEY-1", "F003", 5, 60 * 24 * 3) + ","
                + Order("F-KEY-1", "F004", 25, 10) + "," + Order("F-KEY-1", "F005", 30, 40) + "," + Order("F-KEY-2", "F901", 5, 10) + "]");
        }

        private static string Order(string shop, string code, int status, int minutesAgo)
        {
            string time = DateTime.Now.AddMinutes(-minutesAgo).ToString("yyyy-MM-dd HH:mm:ss");
            return "{\"userKey\":\"" + shop + "\",\"orderCode\":\"" + code + "\",\"orderStatus\":" + status + ",\"orderTime\":\"" + time + "\",\"paySuccessTime\":\"" + time +
                   "\",\"orderPayment\":\"29.90\",\"expressFee\":\"5.00\",\"couponAmount\":\"0\",\"buyerId\":\"买家" + code + "\",\"orderRemark\":\"尽快发货\",\"sellerRemark\":\"\"," +
                   "\"receiverName\":\"张三\",\"receiverMoblie\":\"13800000000\",\"receiverProvince\":\"浙江省\",\"receiverCity\":\"杭州市\",\"receiverDistrict\":\"西湖区\"," +
                   "\"receiverAddress\":\"文三路100号\",\"receiverPostCode\":\"310000\"," +
                   "\"orderItems\":[{\"skuId\":\"771\",\"skuName\":\"白;500ml\",\"productCode\":\"BWB-1\",\"productName\":\"保温杯\",\"originPrice\":12.45,\"payAmount\":24.9,\"quantity\":2}]}";
        }

        /// <summary>The download dialog's service (DownloadOfOrderDetailPrensenter asks the total first, then downloads).</summary>
        private DownloadMessage Download(OrderConditionEntity condition)
        {
            condition.ShopId = _shopId;
            IDownloadOfOrderDetailService service = ObjectGetter.GetService<IDownloadOfOrderDetailService>();
            Assert.True(service.GetOrderTotalResults(condition).IsOk);
            return service.DownloadOrderDetail(condition);
        }

        private Bill_order Downloaded(string code)
        {
            Assert.True(Download(new OrderConditionEntity { IsSearchByCode = true, OrderCodes = code, IsCoverProperty = true }).IsOk);
            return _db.GetEntityListByWhere<Bill_order>("orderCode={0}", code).Single();
        }

        private JObject AtFanli(string code)
        {
            return JArray.Parse(_market.Read("fanli", "orders")).OfType<JObject>().Single(o => (string)o["orderCode"] == code);
        }

        private static void Pump(System.Threading.WaitHandle finished)
        {
            DateTime deadline = DateTime.Now.AddSeconds(20);
            while (!finished.WaitOne(50) && DateTime.Now < deadline)
            {
                System.Windows.Forms.Application.DoEvents();
            }
        }

        private static string NewPrintFile(Action print)
        {
            string printDir = Path.Combine(AppConfig.CurrentDomainDirectory, "Print");
            Directory.CreateDirectory(printDir);
            string[] before = Directory.GetFiles(printDir);
            print();
            return File.ReadAllText(Directory.GetFiles(printDir).Except(before).Single());
        }

        [Fact]
        public void DownloadByCreateTime_SavesTheShopsOrdersOfTheAskedStatusesInTheSpan_WithTheirLinesAndReceiver()
        {
            DownloadMessage message = Download(new OrderConditionEntity { State = "5;25", StartTime = DateTime.Now.AddDays(-1), EndTime = DateTime.Now, CreateOrUpdate = "Create", IsCoverProperty = true });

            Assert.True(message.IsOk, message.ErrorMessage);
            // 已支付 (5) and 已取消 (25) of this shop in the last day: F001 and F004; F002 waits for payment, F003 is older, F901 is another shop's
            IList<Bill_order> orders = _db.GetEntityListByWhere<Bill_order>("1=1").OrderBy(o => o.Ordercode).ToList();
            Assert.Equal(new[] { "F001", "F004" }, orders.Select(o => o.Ordercode).ToArray());
            Bill_order order = orders[0];
            Assert.Equal(29.9m, order.Payment);
            Assert.Equal(5m, order.Postfee);
            Assert.Equal(24.9m, order.Totalfee);
            Assert.Equal(2, order.Nums);
            Assert.Equal("张三", order.Receivername);
            Assert.Equal("13800000000", order.Receiverphone);
            Assert.Equal("浙江省 杭州市 西湖区", order.Receiverdistrict);
            Bill_orderProduct line = _db.GetEntityListByWhere<Bill_orderProduct>("bill_order_id={0}", order.Id).Single();
            Assert.Equal("BWB-1", line.Outercode);
            Assert.Equal("771", line.Productonlinekey);
        }

        [Fact]
        public void DownloadByOrderCode_SavesThatOrder_AndADownloadAgainUpdatesItOnlyWhenCovering()
        {
            Assert.Equal(OrderState.POST_TRADE_WAITBUYERCONFIRM, Downloaded("F002").State);

            _market.Put("fanli", "orders", _market.Read("fanli", "orders").Replace("\"orderCode\":\"F002\",\"orderStatus\":0", "\"orderCode\":\"F002\",\"orderStatus\":18"));
            Assert.True(Download(new OrderConditionEntity { IsSearchByCode = true, OrderCodes = "F002", IsCoverProperty = false }).IsOk);
            Assert.Equal(OrderState.POST_TRADE_WAITBUYERCONFIRM, _db.GetEntityListByWhere<Bill_order>("1=1").Single().State);
            Bill_order order = Downloaded("F002");
            Assert.Equal(OrderState.POST_TRADE_WAITBUYERRECEIVEGOODS, order.State);
            Assert.Single(_db.GetEntityListByWhere<Bill_orderProduct>("bill_order_id={0}", order.Id));
        }

        /// <summary>下载失败订单: the codes that failed are kept ("F404;") and a download of them, once Fanli holds the order, saves it.</summary>
        [Fact]
        public void DownloadOfTheFailedCodes_SavesTheOrderThatFailedBefore()
        {
            Assert.True(Download(new OrderConditionEntity { IsSearchByCode = true, OrderCodes = "F404;F001", IsCoverProperty = true }).IsOk);
            string failed = ToolServer.ConfigData.GetUserConfig("AppConfig", "PELRENIXFailCode", "PELRENIXCode", "");
            Assert.Equal("F404;", failed);
            _market.Put("fanli", "orders", "[" + Order("F-KEY-1", "F404", 5, 30) + "]");

            Assert.True(Download(new OrderConditionEntity { IsSearchByCode = true, OrderCodes = failed, IsCoverProperty = true }).IsOk);

            Assert.Single(_db.GetEntityListByWhere<Bill_order>("orderCode={0}", "F404"));
        }

        /// <summary>
        /// The Fanli statuses as the download stores them (0 待支付 → 待付款 0, 5 已支付 → 待发货 1, 25 已取消 → 交易关闭 5, 30 已完成 → 交易成功 3) and the
        /// list's state filter: 待发货订单 (1), 待付款订单 (0), 已完成订单 (3), 所有订单 (-1).
        /// </summary>
        [Fact]
        public void List_ShowsTheDownloadedOrdersByTheirFanliStatus()
        {
            Assert.True(Download(new OrderConditionEntity { IsSearchByCode = true, OrderCodes = "F001;F002;F004;F005" }).IsOk);
            IOrderListService list = ObjectGetter.GetService<IOrderListService>();

            Func<int, string[]> listed = state => list.GetOrderListColumnAndData(0, state, -1, "", -1, 0, 0).billOrderList.Select(o => o.Ordercode).OrderBy(c => c).ToArray();

            Assert.Equal(new[] { "F001" }, listed(1));
            Assert.Equal(new[] { "F002" }, listed(0));
            Assert.Equal(new[] { "F005" }, listed(3));
            Assert.Equal(OrderState.POST_TRADE_CLOSED, _db.GetEntityListByWhere<Bill_order>("orderCode={0}", "F004").Single().State);
            Assert.Equal(new[] { "F001", "F002", "F004", "F005" }, listed(-1));
        }

        private static SendItemStateEntity Ship(Bill_order order)
        {
            IBatchSendItemService ship = ObjectGetter.GetService<IBatchSendItemService>();
            List<SendItemStateEntity> failed = null;
            System.Threading.ManualResetEvent finished = new System.Threading.ManualResetEvent(false);
            ship.SendItemFinished += states => { failed = states; finished.Set(); };
            ship.SendItem(new List<Bill_order> { order });
            Pump(finished);
            Assert.NotNull(failed);
            return failed.SingleOrDefault();
        }

        private Bill_order WithWaybill(Bill_order order)
        {
            order.Logisticscompany = "顺丰速运";
            order.Logisticsno = "SF100000001";
            _db.UpdateByKey(order);
            return _db.GetEntityByKey<Bill_order>(order.Id);
        }

        [Fact]
        public void Ship_SendsCourierAndWaybill_TheStandInMarksTheOrderShipped_AndItIsShippedHere()
        {
            Bill_order order = WithWaybill(Downloaded("F001"));

            Assert.Null(Ship(order));

            Assert.Equal(18, (int)AtFanli("F001")["orderStatus"]);
            Assert.Equal("SF100000001", (string)AtFanli("F001")["expressNo"]);
            Assert.Equal("顺丰速运", (string)AtFanli("F001")["expressCompany"]);
            Assert.Equal(OrderState.POST_TRADE_WAITBUYERRECEIVEGOODS, _db.GetEntityByKey<Bill_order>(order.Id).State);
        }

        /// <summary>An order Fanli holds as shipped already is refused with Fanli's reason and stays unshipped here.</summary>
        [Fact]
        public void Ship_OfAnOrderFanliHoldsShipped_FailsWithTheReason()
        {
            Bill_order order = WithWaybill(Downloaded("F001"));
            _market.Put("fanli", "orders", _market.Read("fanli", "orders").Replace("\"orderCode\":\"F001\",\"orderStatus\":5", "\"orderCode\":\"F001\",\"orderStatus\":18"));

            SendItemStateEntity failed = Ship(order);

            Assert.False(failed.Success);
            Assert.Equal("订单状态不允许发货: F001", failed.Errors);
            Assert.Equal(OrderState.POST_TRADE_WAITSELLERSENDGOODS, _db.GetEntityByKey<Bill_order>(order.Id).State);
        }

        /// <summary>卖家备注 and its flag are kept here (Fanli takes no memo); 导出订单 writes them; 删除订单 removes the order with its goods.</summary>
        [Fact]
        public void SellerNote_IsSavedWithItsFlag_Exported_AndDelete_RemovesTheOrderWithItsGoods()
        {
            Bill_order order = Downloaded("F001");
            IBatchEditSellerNoteService note = ObjectGetter.GetService<IBatchEditSellerNoteService>();
            Bill_order edited = note.GetBillOrders(new[] { order.Id }).Single();
            edited.Orderremark = "送小礼品";
            edited.Orderremarkflag = 2;
            System.Threading.ManualResetEvent finished = new System.Threading.ManualResetEvent(false);
            note.UpdateFinished += () => finished.Set();

            note.Update(new List<Bill_order> { edited });

            Pump(finished);
            Assert.Equal("送小礼品", _db.GetEntityByKey<Bill_order>(order.Id).Orderremark);
            System.Data.DataRow row = ObjectGetter.GetService<IExportOrderService>().GetExportOrderTable(new[] { order.Id }).Rows.Cast<System.Data.DataRow>().Single();
            Assert.Equal("F001", row["订单编号"]);
            Assert.Equal("送小礼品", row["卖家发货留言"]);

            ObjectGetter.GetService<IBatchDeleteOrderService>().Delete(new[] { order.Id });

            Assert.Empty(_db.GetEntityListByWhere<Bill_order>("1=1"));
            Assert.Empty(_db.GetEntityListByWhere<Bill_orderProduct>("1=1"));
        }

        /// <summary>打印发货单 and 打印提货单 print the downloaded order's fields and goods through the print component.</summary>
        [Fact]
        public void PrintDeliveryAndBillOfLoading_WriteTheDownloadedOrdersFieldsAndGoods()
        {
            Bill_order order = Downloaded("F001");
            string dir = Path.Combine(AppConfig.CurrentDomainDirectory, "Tool", "ORDERCOMMON", "Report");
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "返利发货单.grf"), "<Report><DetailGrid>" + string.Concat(new[] { "receiverName", "ordernos", "itemName" }.Select(f => "<Field Name=\"" + f + "\" DBFieldName=\"" + f + "\"/>")) + "</DetailGrid></Report>");

            string delivery = NewPrintFile(() => ObjectGetter.GetService<IOrdersPrintDeliveryService>().DeliveryPrinted(new Dictionary<string, IList<Bill_order>> { { "1", new List<Bill_order> { order } } }, "打印机1", "返利发货单"));
            IList<Bill_orderProduct> goods = ObjectGetter.GetService<IBillOfLoadingService>().GetBillProdect(new List<Bill_order> { order });
            string billOfLoading = NewPrintFile(() => ObjectGetter.GetPresenter<IBillOfLoadingPresenter>().Print(goods, "打印机1"));

            Assert.Contains("receiverName = 张三", delivery);
            Assert.Contains("ordernos = F001", delivery);
            Assert.Contains("itemName = 保温杯", delivery);
            Assert.Contains("itemSkuCode = BWB-1", billOfLoading);
            Assert.Contains("nums = 2", billOfLoading);
        }

        /// <summary>批量评价 of a completed order: Fanli has no rating call, so the order fails with the tool's 暂不支持该平台 and stays unrated.</summary>
        [Fact]
        public void TradeRate_OfACompletedOrder_FailsAsTheTradeRatesOfThePlatformAreNotSupported()
        {
            Bill_order order = Downloaded("F005");
            IBatchTradeRateService rate = ObjectGetter.GetService<IBatchTradeRateService>();
            List<TradeRateStateEntity> states = null;
            System.Threading.ManualResetEvent finished = new System.Threading.ManualResetEvent(false);
            rate.TradeRateFinished += s => { states = s; finished.Set(); };

            rate.TradeRate(new List<Bill_order> { order }, AppraiseLevelEnum.good, "好评");

            Pump(finished);
            Assert.Equal("暂不支持该平台", states.Single().Errors);
            Assert.Equal(0, _db.GetEntityByKey<Bill_order>(order.Id).Appraisestate);
        }

        /// <summary>
        /// 获取新的运单号 of an order printed with a branch-account (网点账号) template: a new number (order code + E000n) from the courier stand-in with
        /// the sender and receiver that the order modules read from this tool's database by its system id 34, kept on the order.
        /// </summary>
        [Fact]
        public void BranchAccountWaybill_IsFetchedFromTheCourier_AndKeptOnTheOrder()
        {
            Bill_order order = Downloaded("F001");
            _db.Insert(new Bill_deliveryAddress { Shopid = _shopId, Contact = "李发货", Province = "浙江省", City = "杭州市", District = "西湖区", Streetaddress = "文一路1号", Mobile = "13900000000" });
            order.Deliveryaddressid = _db.GetEntityListByWhere<Bill_deliveryAddress>("1=1").Single().Id;
            order.Logisticsprinttmpname = "系统-电子面单-韵达快递(网点账号)";
            order.Logisticsno = "";
            _db.UpdateByKey(order);
            _market.Put("yunda", "accounts", "[{\"ShipperCode\":\"YUNDA\",\"CustomerName\":\"yd-fanli\",\"CustomerPwd\":\"ydpwd\"}]");
            ToolServer.ConfigData.SetUserConfig("AppConfig", "kdInfo", "ydAccount", "yd-fanli");
            ToolServer.ConfigData.SetUserConfig("AppConfig", "kdInfo", "ydPassword", "ydpwd");
            IList<Bill_order> updated = new List<Bill_order>();

            string errors = ObjectGetter.GetPresenter<IOrdersPrintPresenter>().GetNewDzmdCodeLogic(new List<Bill_order> { _db.GetEntityByKey<Bill_order>(order.Id) }, ref updated);

            Assert.Equal("", errors);
            JObject number = (JObject)JObject.Parse(_market.Read("yunda", "waybills"))["numbers"].Single();
            Assert.Equal("F001E0001", (string)number["OrderCode"]);
            Assert.Equal("张三", (string)number["Receiver"]["name"]);
            Assert.Equal((string)number["LogisticCode"], _db.GetEntityByKey<Bill_order>(order.Id).Logisticsno);
        }

        public void Dispose()
        {
            _market.Dispose();
            System.Data.SQLite.SQLiteConnection.ClearAllPools();
        }
    }
}
