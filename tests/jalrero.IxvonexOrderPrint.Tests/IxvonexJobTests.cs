using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using jalrero.IxvonexOrderPrint.Common;
using jalrero.IxvonexOrderPrint.DbEntity;
using jalrero.IxvonexOrderPrint.DbEntity.ViewEntity;
using jalrero.IxvonexOrderPrint.IDao;
using jalrero.IxvonexOrderPrint.IService;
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

namespace jalrero.IxvonexOrderPrint.Tests
{
    /// <summary>
    /// The tool's jobs through its services as its registers join them in the shell's container, over the tool database that its start
    /// makes (CommonData.Initial with DB/ixvonexorder.sql), for a 1688 shop (member M-1) of the shell, against the marketplace stand-in.
    /// </summary>
    public sealed class IxvonexJobTests : IDisposable
    {
        private const string Token = "ALI-TOKEN-1";
        /// <summary>
        /// The tool's database folder where the order modules look for platform 7's orders: IXVONEXORDER/DB beside the modules' folder.
        /// </summary>
        private readonly string _dir = Path.Combine(Path.GetDirectoryName(Path.GetDirectoryName(typeof(Jalrero.OrderCommon.Common.SessionHelper).Assembly.Location)), "IXVONEXORDER", "DB");
        private readonly MarketSite _market = new MarketSite();
        private readonly Session _db;
        private readonly int _shopId;

        private class IxvonexToolView : ToolViewBase
        {
            public override void InitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList) { needUpdateBaseDataTypeList = null; }
            public override void OpenTool() { }
            public override void CloseTool(bool beforeAppExit, out bool cancelClose, params string[] parms) { cancelClose = false; }
        }

        public IxvonexJobTests()
        {
            ShellDatabase.Renew();
            ObjectGetter.Container = Renrafen.ToolBox.Program.BuildContainer();
            Renrafen.ToolBox.Presenter.ProgramPresenter.SetupDatabase();
            Renrafen.ToolBox.Presenter.ProgramPresenter.InitialToolServer();
            ContainerBuilderFactory.GetContainerBuilderFromAssebly(typeof(CommonData).Assembly).Build(ObjectGetter.Container);
            Directory.CreateDirectory(_dir);
            CommonData.Initial(new IxvonexToolView { Code = "IXVONEXORDER" }, "Data Source=" + Path.Combine(_dir, "nsdata.sdf"));
            typeof(Jalrero.OrderCommon.Common.CommonData).GetField("_commonToolCode", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, "IXVONEXORDER");
            _db = new Session(DbTypeEnum.Sqlite, CommonData.ConnString);
            Sys_shop shop = new Sys_shop();
            shop.Sysid = 7;
            shop.Name = "阿里一号";
            shop.Username = "M-1";
            shop.Authcode = RijndaelCrypt.EncryptTo(Token);
            shop.R2_expires_in = DateTime.Now.AddDays(7);
            shop.OrderDeadLine = DateTime.Now.AddDays(30);
            Session shellDb = new Session();
            shellDb.Insert(shop);
            _shopId = shellDb.GetFristEntityByWhere<Sys_shop>("username={0}", "M-1").Id;
            _market.Put("ixvonex", "shops", "[{\"memberId\":\"M-1\",\"loginId\":\"阿里一号\",\"access_token\":\"" + Token + "\"}]");
            _market.Put("ixvonex", "orders", "[" + Order("9001", "waitsellersend", 30) + "," + Order("9002", "waitbuyerreceive", 20) + "," + Order("9003", "waitsellersend", 60 * 24 * 3) + "]");
        }

        private static string Order(string id, string status, int minutesAgo)
        {
            string time = DateTime.Now.AddMinutes(-minutesAgo).ToString("yyyyMMddHHmmssfff") + "+0800";
            return "{\"baseInfo\":{\"id\":\"" + id + "\",\"sellerID\":\"M-1\",\"buyerLoginId\":\"买家" + id + "\",\"status\":\"" + status + "\",\"businessType\":\"cn\",\"createTime\":\"" + time +
                   "\",\"modifyTime\":\"" + time + "\",\"payTime\":\"" + time + "\",\"totalAmount\":\"29.9\",\"shippingFee\":\"5\",\"sellerMemo\":\"尽快发货\",\"buyerContact\":{\"phone\":\"0571-1\",\"name\":\"张三\"}}," +
                   "\"productItems\":[{\"subItemID\":\"" + id + "01\",\"name\":\"保温杯\",\"price\":\"24.9\",\"quantity\":\"1\",\"itemAmount\":\"24.9\",\"skuID\":\"88\",\"productID\":\"77\",\"cargoNumber\":\"BWB-1\",\"status\":\"" + status + "\"}]," +
                   "\"nativeLogistics\":{\"province\":\"浙江省\",\"city\":\"杭州市\",\"area\":\"西湖区\",\"address\":\"文三路100号\",\"contactPerson\":\"张三\",\"mobile\":\"13800000000\",\"zip\":\"310000\"}," +
                   "\"orderRateInfo\":{\"buyerRateStatus\":\"5\",\"sellerRateStatus\":\"5\"}}";
        }

        private DownloadMessage DownloadByCreateTime(string status)
        {
            return ObjectGetter.GetService<IDownloadOfOrderDetailService>().DownloadOrderDetail(new OrderConditionEntity
            {
                ShopId = _shopId,
                State = status,
                StartTime = DateTime.Now.AddDays(-1),
                EndTime = DateTime.Now,
                CreateOrUpdate = DbEntity.Enum.DownloadTypeEnum.Create.ToString()
            });
        }

        /// <summary>
        /// The services report through the shell's label on this thread: its messages are pumped while waiting.
        /// </summary>
        private static void Pump(System.Threading.WaitHandle finished)
        {
            DateTime deadline = DateTime.Now.AddSeconds(20);
            while (!finished.WaitOne(50) && DateTime.Now < deadline)
            {
                System.Windows.Forms.Application.DoEvents();
            }
        }

        [Fact]
        public void DownloadByCreateTime_SavesTheShopsOrdersOfTheAskedStatusInTheSpan_AndTheListShowsThemByState()
        {
            DownloadMessage message = DownloadByCreateTime("waitsellersend");

            Assert.True(message.IsOk, message.ErrorMessage);
            Bill_order order = _db.GetEntityListByWhere<Bill_order>("1=1").Single();
            Assert.Equal("9001", order.Ordercode);
            Assert.Equal((int)OrderStateEnum.waitsellersend, order.State);
            Assert.Equal("张三", order.Receivername);
            Assert.Equal("浙江省 杭州市 西湖区", order.Receiverdistrict);
            Assert.Equal(29.9m, order.Payment);
            Assert.Equal(5m, order.Postfee);
            Assert.Equal(1, order.Billtype);
            Bill_orderProduct product = _db.GetEntityListByWhere<Bill_orderProduct>("bill_order_id={0}", order.Id).Single();
            Assert.Equal("保温杯", product.Productname);
            Assert.Equal("900101", product.ChildOrderCode);

            // the list's 待发货 (0: state 1) shows it, its 已发货 (2: state 2) does not
            IOrderListService list = ObjectGetter.GetService<IOrderListService>();
            OrderListSearchConditionEntity search = new OrderListSearchConditionEntity { shopId = 0, orderState = 0, printState = -1, keyWord = "", orderTimeValue = -1, unite = -1, combinationSort = "0", shipCompanyId = -1 };
            Assert.Equal(new[] { "9001" }, list.GetOrderListColumnAndData(search).billOrderList.Select(o => o.Ordercode).ToArray());
            search.orderState = 2;
            Assert.Empty(list.GetOrderListColumnAndData(search).billOrderList);
        }

        [Fact]
        public void Ship_SendsTheWaybillTo1688_WhichMarksTheOrderSent_AndTheOrderIsShippedHere()
        {
            Assert.True(DownloadByCreateTime("waitsellersend").IsOk);
            Bill_order order = _db.GetEntityListByWhere<Bill_order>("1=1").Single();
            order.Logisticscompanyid = 2;
            order.Logisticsno = "STO0001";
            _db.UpdateByKey(order);
            IBatchSendItemService ship = ObjectGetter.GetService<IBatchSendItemService>();
            List<SendItemStateEntity> result = null;
            System.Threading.ManualResetEvent finished = new System.Threading.ManualResetEvent(false);
            ship.SendItemFinished += states => { result = states; finished.Set(); };

            ship.SendItem(ship.GetNeedSendItemOrderList(new[] { order.Id }));

            Pump(finished);
            Assert.NotNull(result);
            Assert.True(result.Single().Success, result.Single().Errors);
            Assert.Equal((int)OrderStateEnum.waitbuyerreceive, _db.GetEntityByKey<Bill_order>(order.Id).State);
            JToken sent = JArray.Parse(_market.Read("ixvonex", "orders")).Single(o => (string)o["baseInfo"]["id"] == "9001");
            Assert.Equal("waitbuyerreceive", (string)sent["baseInfo"]["status"]);
            Assert.Equal("STO0001", (string)sent["nativeLogistics"]["logisticsItems"][0]["logisticsBillNo"]);
            Assert.Equal("STO", (string)sent["nativeLogistics"]["logisticsItems"][0]["logisticsCompanyNo"]);
            Assert.Equal("900101", (string)sent["nativeLogistics"]["logisticsItems"][0]["subItemIds"]);
        }

        [Fact]
        public void Ship_OfAnOrderThe1688SideHasSentAlready_FailsWithThePlatformsReason_AndTheOrderStaysUnshipped()
        {
            Assert.True(DownloadByCreateTime("waitsellersend").IsOk);
            Bill_order order = _db.GetEntityListByWhere<Bill_order>("1=1").Single();
            order.Logisticsno = "STO0002";
            _db.UpdateByKey(order);
            JArray orders = JArray.Parse(_market.Read("ixvonex", "orders"));
            orders.Single(o => (string)o["baseInfo"]["id"] == "9001")["baseInfo"]["status"] = "waitbuyerreceive";
            _market.Put("ixvonex", "orders", orders.ToString());
            IBatchSendItemService ship = ObjectGetter.GetService<IBatchSendItemService>();
            List<SendItemStateEntity> result = null;
            System.Threading.ManualResetEvent finished = new System.Threading.ManualResetEvent(false);
            ship.SendItemFinished += states => { result = states; finished.Set(); };

            ship.SendItem(ship.GetNeedSendItemOrderList(new[] { order.Id }));

            Pump(finished);
            Assert.False(result.Single().Success);
            Assert.Contains("订单状态不是等待卖家发货", result.Single().Errors);
            Assert.Equal((int)OrderStateEnum.waitsellersend, _db.GetEntityByKey<Bill_order>(order.Id).State);
        }

        /// <summary>
        /// 批量发货 stopped (the dialog's StopSend) after its first order: the orders not reached are left, and the send still ends with
        /// the finished event, which gives the dialog back.
        /// </summary>
        [Fact]
        public void Ship_StoppedAfterTheFirstOrder_StillFinishes_WithTheOrdersReachedSoFar()
        {
            _market.Put("ixvonex", "orders", "[" + string.Join(",", new[] { "9101", "9102", "9103", "9104", "9105", "9106" }.Select(id => Order(id, "waitsellersend", 30))) + "]");
            Assert.True(DownloadByCreateTime("waitsellersend").IsOk);
            IList<Bill_order> orders = _db.GetEntityListByWhere<Bill_order>("1=1");
            foreach (Bill_order order in orders)
            {
                order.Logisticscompanyid = 2;
                order.Logisticsno = "STO" + order.Ordercode;
                _db.UpdateByKey(order);
            }
            IBatchSendItemService ship = ObjectGetter.GetService<IBatchSendItemService>();
            List<SendItemStateEntity> result = null;
            System.Threading.ManualResetEvent finished = new System.Threading.ManualResetEvent(false);
            ship.SendItemProgressChanged += (index, text) => ship.Stop();
            ship.SendItemFinished += states => { result = states; finished.Set(); };

            ship.SendItem(ship.GetNeedSendItemOrderList(orders.Select(o => o.Id).ToList()));

            Pump(finished);
            Assert.NotNull(result);
            Assert.InRange(result.Count, 1, 5);
        }

        [Fact]
        public void Note_IsSavedWithTheOrder_AndKeptOverTheSellerMemoOnTheNextDownload_AndDelete_RemovesTheOrderWithItsProducts()
        {
            Assert.True(DownloadByCreateTime("waitsellersend").IsOk);
            Bill_order order = _db.GetEntityListByWhere<Bill_order>("1=1").Single();
            Assert.Equal("尽快发货", order.Orderremark);
            IOrderListService list = ObjectGetter.GetService<IOrderListService>();
            Bill_order edited = list.GetOrder(order.Id);
            edited.Orderremark = "送小礼品";

            list.SaveOrderDetail(edited);
            Assert.True(DownloadByCreateTime("waitsellersend").IsOk);

            Assert.Equal("送小礼品", _db.GetEntityByKey<Bill_order>(order.Id).Orderremark);

            ObjectGetter.GetDao<IBatchDeleteOrderDao>().Delete(new[] { order.Id });

            Assert.Empty(_db.GetEntityListByWhere<Bill_order>("1=1"));
            Assert.Empty(_db.GetEntityListByWhere<Bill_orderProduct>("1=1"));
        }

        [Fact]
        public void Export_WritesTheChosenOrdersFieldsByTheirNames()
        {
            Assert.True(DownloadByCreateTime("waitsellersend").IsOk);
            Bill_order order = _db.GetEntityListByWhere<Bill_order>("1=1").Single();

            System.Data.DataTable table = ObjectGetter.GetService<IExportOrderService>().GetExportOrderTable(new[] { order.Id }, true);

            System.Data.DataRow row = table.Rows.Cast<System.Data.DataRow>().Single();
            Assert.Equal("9001", row["订单编号"]);
            Assert.Equal("等待卖家发货", row["订单状态"]);
            Assert.StartsWith("保温杯", (string)row["商品名称"]);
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

        [Fact]
        public void PrintDelivery_WritesTheDownloadedOrdersFields()
        {
            Assert.True(DownloadByCreateTime("waitsellersend").IsOk);
            Bill_order order = _db.GetEntityListByWhere<Bill_order>("1=1").Single();
            WriteTemplate("阿里发货单", "receiverName", "ordernos", "itemName", "shopName");
            var orders = new Dictionary<string, IList<Bill_order>> { { "1", new List<Bill_order> { order } } };
            string dir = Path.Combine(AppConfig.CurrentDomainDirectory, "Print");
            Directory.CreateDirectory(dir);
            string[] before = Directory.GetFiles(dir);

            ObjectGetter.GetService<IOrdersPrintDeliveryService>().DeliveryPrinted(orders, "打印机1", "阿里发货单");

            string text = File.ReadAllText(Directory.GetFiles(dir).Except(before).Single());
            Assert.Contains("Printer: 打印机1", text);
            Assert.Contains("receiverName = 张三", text);
            Assert.Contains("ordernos = 9001", text);
            Assert.Contains("itemName = 保温杯", text);
            Assert.Contains("shopName = 阿里一号", text);
        }

        /// <summary>
        /// 打印提货单 (the pick-list print service): the items fill the chosen layout and go to the chosen printer.
        /// </summary>
        [Fact]
        public void PrintPickList_WritesTheItemsToTheChosenPrinter()
        {
            WriteTemplate("提货单", "itemName", "nums");
            string dir = Path.Combine(AppConfig.CurrentDomainDirectory, "Print");
            Directory.CreateDirectory(dir);
            string[] before = Directory.GetFiles(dir);

            ObjectGetter.GetService<IGetGoodsPrintService>().GetGoodsPrinted(new List<Bill_orderProduct> { new Bill_orderProduct { Productname = "杯子", Nums = 2 } }, "打印机1", "提货单");

            string text = File.ReadAllText(Directory.GetFiles(dir).Except(before).Single());
            Assert.Contains("Printer: 打印机1", text);
            Assert.Contains("itemName = 杯子", text);
            Assert.Contains("nums = 2", text);
        }

        [Fact]
        public void OpeningTheTool_ShowsItsListWithTheShopsWaitingOrders()
        {
            Assert.True(DownloadByCreateTime("").IsOk);

            ObjectGetter.GetPresenter<IPresenter.IStartOrderPrintPresenter>().Start();

            View.OrderListView list = (View.OrderListView)CommonData.ToolView.GetCurrentDisplayView();
            Assert.Equal(new[] { "9001" }, list.dgvOrderList.Rows.Cast<System.Windows.Forms.DataGridViewRow>().Select(r => ((Bill_order)r.Tag).Ordercode).ToArray());
        }

        /// <summary>
        /// The express-slip print as its dialog runs it: the sender and template choosers started on the dialog's own controls (the default
        /// sender, the print settings' template with its next waybill number), then the print.
        /// </summary>
        private Presenter.OrdersPrintPresenter StartExpressSlipPrint(IList<Bill_order> orders, Jalrero.OrderCommon.Common.DbEntity.Sys_shipTemplate template = null)
        {
            _db.Insert(new Bill_deliveryAddress { Contact = "王发货", Mobile = "13900000000", Province = "上海", City = "上海市", District = "青浦区", Streetaddress = "华新镇1号", Isdefault = true, Modifytime = DateTime.Now });
            IPresenter.IShipTmpAndLogisticNoPresenter shipTemplates = ObjectGetter.GetPresenter<IPresenter.IShipTmpAndLogisticNoPresenter>();
            template = template ?? shipTemplates.GetAllShipTemplate(true).First(t => !t.IsDzmd);
            // the template's next number is kept per printer: the printer the chooser shows (the first one this machine lists, if any)
            string printer = ObjectGetter.GetService<IPrintSetService>().GetCurrentPrinters().FirstOrDefault() ?? string.Empty;
            ObjectGetter.GetService<IPrintSetService>().SavePrintSet(new Bill_printSet { Logisticsprinters = printer, Defaultlogisticsid = template.Id, Modifytime = DateTime.Now });
            shipTemplates.SaveShipTmpLogisticNo(new Jalrero.OrderCommon.Common.DbEntity.Bill_logisticsNo { Logisticstmpid = template.Id, Logisticstmpname = template.ShipTemplateName, Printers = printer, Curlogisticsno = "SF0009", Autoadd = 1, Modifytime = DateTime.Now });
            WriteTemplate(template.ShipTemplateName, "receiverName", "senderName", "logisticsNo");
            Presenter.OrdersPrintPresenter print = (Presenter.OrdersPrintPresenter)ObjectGetter.GetPresenter<IPresenter.IOrdersPrintPresenter>();
            View.LogisticsSinglePrintView dialog = new View.LogisticsSinglePrintView { Presenter = print };
            print.ChooseSalerPresenter.Start(dialog.ChooseSalerView1, orders.Select(o => o.Shopid).ToList());
            print.ShipTmpAndLogisticNoPresenter.Start(dialog.ShipTmpAndLogisticNoView, true, false, false);
            // an e-waybill slip asks for a printer: the one the user picks, where this machine lists none
            System.Windows.Forms.ComboBox printers = (System.Windows.Forms.ComboBox)dialog.ShipTmpAndLogisticNoView.GetType().GetField("cmbPrinter", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog.ShipTmpAndLogisticNoView);
            if (template.IsDzmd && printers.SelectedIndex < 0) printers.SelectedIndex = printers.Items.Add("打印机1");
            return print;
        }

        private static string[] PrintedFiles(Action print)
        {
            string dir = Path.Combine(AppConfig.CurrentDomainDirectory, "Print");
            Directory.CreateDirectory(dir);
            string[] before = Directory.GetFiles(dir);
            print();
            return Directory.GetFiles(dir).Except(before).OrderBy(f => f).Select(File.ReadAllText).ToArray();
        }

        [Fact]
        public void ExpressSlips_TakeTheTemplatesNextWaybillNumbers_WithTheDefaultSender_AndTheNumberAfterThemIsKept()
        {
            _market.Put("ixvonex", "orders", "[" + Order("9001", "waitsellersend", 30) + "," + Order("9005", "waitsellersend", 40).Replace("张三", "李四") + "]");
            Assert.True(DownloadByCreateTime("waitsellersend").IsOk);
            IList<Bill_order> orders = _db.GetEntityListByWhere<Bill_order>("1=1 order by ordercode");
            Presenter.OrdersPrintPresenter print = StartExpressSlipPrint(orders);
            string error = null;

            string text = PrintedFiles(() => error = print.LogisticsPrinted(orders, false)).Single();

            Assert.Empty(error);
            Assert.Contains("senderName = 王发货", text);
            Assert.Equal(new[] { "SF0009", "SF0010" }, _db.GetEntityListByWhere<Bill_order>("islogisticsprinted = 1 order by ordercode").Select(o => o.Logisticsno).ToArray());
            Assert.Contains("logisticsNo = SF0010", text);
            Assert.Equal("SF0011", ObjectGetter.GetPresenter<IPresenter.IShipTmpAndLogisticNoPresenter>().GetLogisticsNoByTemplateId(orders[0].Logisticsprinttmpid, orders[0].Logisticsprinter).Curlogisticsno);
        }

        [Fact]
        public void MergedPrint_GivesTheOrdersOfOneReceiverOneWaybill_AndOneDeliveryNote()
        {
            _market.Put("ixvonex", "orders", "[" + Order("9001", "waitsellersend", 30) + "," + Order("9005", "waitsellersend", 40) + "]");
            Assert.True(DownloadByCreateTime("waitsellersend").IsOk);
            IList<Bill_order> orders = _db.GetEntityListByWhere<Bill_order>("1=1 order by ordercode");
            Presenter.OrdersPrintPresenter print = StartExpressSlipPrint(orders);
            View.ChoosePrinterAndTmpView deliveryChooser = new View.ChoosePrinterAndTmpView();
            print.ChoosePrinterAndTmpPresenter.Start(deliveryChooser);
            WriteTemplate(print.ChoosePrinterAndTmpPresenter.InvoiceTmp, "ordernos");

            string[] texts = PrintedFiles(() => { print.LogisticsPrinted(orders, true); print.DeliveryPrinted(orders, true); });

            Assert.Equal(new[] { "SF0009" }, _db.GetEntityListByWhere<Bill_order>("1=1").Select(o => o.Logisticsno).Distinct().ToArray());
            Assert.Contains("ordernos = 9001,9005", texts[1]);
            Assert.All(_db.GetEntityListByWhere<Bill_order>("1=1"), o => Assert.Equal(1, o.Isdeliveryprinted));
        }

        [Fact]
        public void Rating_RatesTheFinishedOrderOn1688_AndMarksItRated_WhileAnOrderRatedThereAlreadyFailsWithTheReason()
        {
            _market.Put("ixvonex", "orders", "[" + Order("9004", "success", 30) + "," + Order("9006", "success", 40).Replace("\"sellerRateStatus\":\"5\"", "\"sellerRateStatus\":\"4\"") + "]");
            Assert.True(DownloadByCreateTime("success").IsOk);
            IList<Bill_order> orders = _db.GetEntityListByWhere<Bill_order>("1=1 order by ordercode");
            int ratedThereState = orders[1].Appraisestate;
            IBatchTradeRateService rating = ObjectGetter.GetService<IBatchTradeRateService>();
            List<TradeRateStateEntity> result = null;
            System.Threading.ManualResetEvent finished = new System.Threading.ManualResetEvent(false);
            rating.TradeRateFinished += states => { result = states; finished.Set(); };

            rating.TradeRate(orders, AppraiseLevelEnum.five, "好买家");

            Pump(finished);
            Assert.True(result[0].Success, result[0].Errors);
            Assert.Equal((int)AppraiseStateEnum.Appraise_Available, _db.GetEntityByKey<Bill_order>(orders[0].Id).Appraisestate);
            JToken rated = JArray.Parse(_market.Read("ixvonex", "orders")).Single(o => (string)o["baseInfo"]["id"] == "9004");
            Assert.Equal("好买家", (string)rated["orderRateInfo"]["sellerRate"]["content"]);
            Assert.False(result[1].Success);
            Assert.Equal("卖家已评价", result[1].Errors);
            Assert.Equal(ratedThereState, _db.GetEntityByKey<Bill_order>(orders[1].Id).Appraisestate);
        }

        /// <summary>
        /// The e-waybill module the tool ships, registered as the shell registers the tool folder's assemblies, its tables in the tool's
        /// database (as the tool's start upgrades it: Jalrero.OrderCommon.Common.CommonData.Initial), a kdniao member with its Yunda account
        /// as 快递鸟注册 and 快递账号设置 keep them, and the system e-waybill template for Yunda.
        /// </summary>
        private Jalrero.OrderCommon.Common.DbEntity.Sys_shipTemplate KdniaoYundaEwaybill()
        {
            ContainerBuilderFactory.GetContainerBuilderFromAssebly(typeof(Jalrero.OrderCommon.DzmdInfo.IPresenter.IKdnWaybillCodeGetPresenter).Assembly).Build(ObjectGetter.Container);
            string updates = (string)typeof(Jalrero.OrderCommon.Common.CommonData).Assembly.GetType("Jalrero.OrderCommon.Common.UpdateDbSql").GetMethod("GetUpdateSql").Invoke(null, null);
            ToolServer.UpgradeToolDb.UpgardeToolDb("IXVONEXORDER", CommonData.ConnString, updates);
            _market.Put("kdniao", "members", "[{\"MemberCode\":\"ixv\",\"EBusinessID\":\"1200001\",\"AppKey\":\"k-1200001\"}]");
            _market.Put("kdniao", "accounts", "[{\"ShipperCode\":\"YUNDA\",\"CustomerName\":\"yd-kdn\",\"CustomerPwd\":\"yd-pwd\",\"Balance\":5}]");
            ToolServer.ConfigData.SetUserConfig("AppConfig", "KdnAccounts", "EBusinessID", "1200001");
            ToolServer.ConfigData.SetUserConfig("AppConfig", "KdnAccounts", "AppKey", "k-1200001");
            ToolServer.ConfigData.SetUserConfig("AppConfig", "KdnAccounts", "yd-kdn_EBusinessID", "1200001");
            ToolServer.ConfigData.SetUserConfig("AppConfig", "KdnAccounts", "yd-kdn_AppKey", "k-1200001");
            ToolServer.ConfigData.SetUserConfig("AppConfig", "kdDefaultInfo", "ydAccount", "1");
            ToolServer.ConfigData.SetUserConfig("AppConfig", "kdInfo", "ydAccount", "yd-kdn");
            ToolServer.ConfigData.SetUserConfig("AppConfig", "kdInfo", "ydPassword", "yd-pwd");
            Jalrero.OrderCommon.Common.DbEntity.Sys_shipTemplate template = new Jalrero.OrderCommon.Common.DbEntity.Sys_shipTemplate { ShipTemplateName = "系统-电子面单-韵达快递", Shipcompanyid = 12, Shipcompanyname = "韵达快递", IsDzmd = true, Show = true, Modifytime = DateTime.Now };
            _db.Insert(template);
            return _db.GetFristEntityByWhere<Jalrero.OrderCommon.Common.DbEntity.Sys_shipTemplate>("shipTemplateName={0}", template.ShipTemplateName);
        }

        [Fact]
        public void NewEwaybillNumbers_ComeFromKdniaoForOrdersOfAnEwaybillTemplate_AndAreStoredWithThem()
        {
            KdniaoYundaEwaybill();
            Assert.True(DownloadByCreateTime("waitsellersend").IsOk);
            Bill_deliveryAddress sender = new Bill_deliveryAddress { Contact = "王发货", Mobile = "13900000000", Province = "上海", City = "上海市", District = "青浦区", Streetaddress = "华新镇1号", Isdefault = true, Modifytime = DateTime.Now };
            _db.Insert(sender);
            Bill_order order = _db.GetEntityListByWhere<Bill_order>("1=1").Single();
            order.Logisticscompanyid = 12;
            order.Logisticsprinttmpname = "系统-电子面单-韵达快递";
            order.Deliveryaddressid = _db.GetFristEntityByWhere<Bill_deliveryAddress>("contact={0}", "王发货").Id;
            _db.UpdateByKey(order);
            IList<Bill_order> updated = new List<Bill_order>();

            string error = ObjectGetter.GetPresenter<IPresenter.IOrdersPrintPresenter>().GetNewDzmdCodeLogic(new List<Bill_order> { order }, ref updated);

            Assert.Empty(error);
            Assert.Equal("9001", updated.Single().Ordercode);
            string number = _db.GetEntityByKey<Bill_order>(order.Id).Logisticsno;
            Assert.Equal(updated.Single().Logisticsno, number);
            Assert.Contains(number, _market.Read("kdniao", "waybills"));
        }

        [Fact]
        public void ExpressSlipsOfAnEwaybillTemplate_GoToTheCainiaoPrintComponentWithTheNumbersKdniaoGives_WhichAreKeptWithTheOrders()
        {
            Jalrero.OrderCommon.Common.DbEntity.Sys_shipTemplate template = KdniaoYundaEwaybill();
            _market.Put("ixvonex", "orders", "[" + Order("9001", "waitsellersend", 30) + "," + Order("9005", "waitsellersend", 40).Replace("张三", "李四") + "]");
            Assert.True(DownloadByCreateTime("waitsellersend").IsOk);
            IList<Bill_order> orders = _db.GetEntityListByWhere<Bill_order>("1=1 order by ordercode");
            Presenter.OrdersPrintPresenter print = StartExpressSlipPrint(orders, template);
            Assert.Equal("电子面单", print.CheckShipTmpAndLogisticNo());
            string error = null;

            string[] texts = PrintedFiles(() => error = print.LogisticsPrintedDzmd(orders, false, false));

            Assert.Empty(error);
            IList<Bill_order> printed = _db.GetEntityListByWhere<Bill_order>("islogisticsprinted = 1 order by ordercode");
            Assert.Equal(new[] { "9001", "9005" }, printed.Select(o => o.Ordercode).ToArray());
            Assert.All(printed, o => Assert.Contains(o.Logisticsno, _market.Read("kdniao", "waybills")));
            // one job of the cainiao print component, a page per order with its number
            Assert.Contains("ali_waybill_waybill_code = " + printed[0].Logisticsno, texts.Single());
            Assert.Contains("ali_waybill_waybill_code = " + printed[1].Logisticsno, texts.Single());
            Assert.NotNull(ObjectGetter.GetService<IOrderListService>().GetSplitRecord("9001", printed[0].Logisticsno, "WD"));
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
