using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;
using AmazonSDK;
using AmazonSDK.Biz;
using AmazonSDK.DTO;
using jalrero.AmazonOrderPrint.Common;
using jalrero.AmazonOrderPrint.DbEntity;
using jalrero.AmazonOrderPrint.DbEntity.Enum;
using jalrero.AmazonOrderPrint.IDao;
using jalrero.AmazonOrderPrint.IPresenter;
using jalrero.AmazonOrderPrint.IService;
using MarketplaceWebServiceOrders.Model;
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

namespace jalrero.AmazonOrderPrint.Tests
{
    /// <summary>
    /// The tool's jobs through its daos and services as its registers join them in the shell's container, over the tool database its upgrade
    /// script makes, for an Amazon shop (seller A1SELLER) of the shell; the marketplace calls through AmazonSDK's clients with the shop's keys,
    /// against the marketplace stand-in. (The shell's ToolServer.Amazon hands the tool a token only after the vendor's subscription check,
    /// which the sign-in stand-in refuses, so the tool's own calls to it are not made here.)
    /// </summary>
    public sealed class AmazonJobTests : IDisposable
    {
        private const string Seller = "A1SELLER";
        private const string AccessKey = "AKIAAMAZONTEST000001";
        private const string SecretKey = "amazon-test-secret-key-0000000000000000";
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "amazon-" + Guid.NewGuid().ToString("N"));
        private readonly MarketSite _market = new MarketSite();
        private readonly Session _db;
        private readonly int _shopId;

        private class AmazonToolView : ToolViewBase
        {
            public override void InitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList) { needUpdateBaseDataTypeList = null; }
            public override void OpenTool() { }
            public override void CloseTool(bool beforeAppExit, out bool cancelClose, params string[] parms) { cancelClose = false; }
        }

        public AmazonJobTests()
        {
            ShellDatabase.Renew();
            ObjectGetter.Container = Renrafen.ToolBox.Program.BuildContainer();
            Renrafen.ToolBox.Presenter.ProgramPresenter.SetupDatabase();
            Renrafen.ToolBox.Presenter.ProgramPresenter.InitialToolServer();
            ContainerBuilderFactory.GetContainerBuilderFromAssebly(typeof(CommonData).Assembly).Build(ObjectGetter.Container);
            Directory.CreateDirectory(_dir);
            CommonData.Initial(new AmazonToolView { Code = "AMAZONORDER" }, "Data source=" + Path.Combine(_dir, "nsdata.sdf"));
            typeof(Jalrero.OrderCommon.Common.CommonData).GetField("_commonToolCode", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, "AMAZONORDER");
            _db = new Session(DbTypeEnum.Sqlite, CommonData.ConnString);
            XmlDocument script = new XmlDocument();
            script.LoadXml(UpdateDbSql.GetUpdateSql());
            foreach (XmlNode sql in script.SelectNodes("root/version/sql"))
            {
                _db.ExecuteNonQuery(sql.InnerText.Trim());
            }
            _db.ReloadDbSchema();
            Sys_shop shop = new Sys_shop();
            shop.Sysid = 5;
            shop.Name = "亚马逊一号";
            shop.Appkey = Seller;
            shop.Appsecret = RijndaelCrypt.EncryptTo(SecretKey);
            shop.Awssecret = RijndaelCrypt.EncryptTo(AccessKey);
            Session shellDb = new Session();
            shellDb.Insert(shop);
            _shopId = shellDb.GetFristEntityByWhere<Sys_shop>("appkey={0}", Seller).Id;
            _market.Put("amazon", "shops", "[{\"sellerId\":\"" + Seller + "\",\"accessKey\":\"" + AccessKey + "\",\"secretKey\":\"" + SecretKey + "\",\"name\":\"亚马逊一号\"}," +
                                           "{\"sellerId\":\"A2OTHER\",\"accessKey\":\"AKIAAMAZONTEST000002\",\"secretKey\":\"other\"}]");
            _market.Put("amazon", "orders", "[" + Order(Seller, "171-0001", "Unshipped", 2) + "," + Order(Seller, "171-0002", "Shipped", 3) + "," +
                                            Order(Seller, "171-0003", "Pending", 4) + "," + Order("A2OTHER", "171-0004", "Unshipped", 2) + "," +
                                            Order(Seller, "171-0005", "Unshipped", 72) + "]");
        }

        private static string Order(string seller, string id, string status, int hoursAgo)
        {
            string time = DateTime.UtcNow.AddHours(-hoursAgo).ToString("yyyy-MM-dd'T'HH:mm:ss'Z'");
            return "{\"sellerId\":\"" + seller + "\",\"AmazonOrderId\":\"" + id + "\",\"PurchaseDate\":\"" + time + "\",\"LastUpdateDate\":\"" + time +
                   "\",\"OrderStatus\":\"" + status + "\",\"FulfillmentChannel\":\"MFN\",\"ShipServiceLevel\":\"Std CN D2D\",\"PaymentMethod\":\"COD\"," +
                   "\"BuyerName\":\"买家" + id + "\",\"BuyerEmail\":\"b@mail.example\",\"OrderTotal\":{\"CurrencyCode\":\"CNY\",\"Amount\":\"59.00\"}," +
                   "\"ShippingAddress\":{\"Name\":\"张三\",\"AddressLine1\":\"文三路100号\",\"City\":\"杭州市\",\"County\":\"西湖区\",\"StateOrRegion\":\"浙江省\",\"PostalCode\":\"310000\",\"Phone\":\"13800000000\"}," +
                   "\"OrderItems\":[{\"SellerSKU\":\"BWB-1\",\"OrderItemId\":\"OI-" + id + "\",\"Title\":\"保温杯\",\"QuantityOrdered\":\"2\",\"QuantityShipped\":\"0\"," +
                   "\"ItemPrice\":{\"CurrencyCode\":\"CNY\",\"Amount\":\"49.00\"},\"ShippingPrice\":{\"CurrencyCode\":\"CNY\",\"Amount\":\"10.00\"}}]}";
        }

        private static AmazonToken Token(string accessKey = AccessKey, string secretKey = SecretKey)
        {
            return new AmazonToken { MerchantId = Seller, MarketplaceId = "AAHKV2X7AFYLW", AccessKeyId = accessKey, SecretAccessKey = secretKey };
        }

        /// <summary>
        /// 下载订单 as the download service does it: the seller's orders of the asked statuses created in the span, each with its items,
        /// saved by the tool's download dao.
        /// </summary>
        private IList<Bill_order> Download(params string[] statuses)
        {
            AmazonOrderClient client = new AmazonOrderClient();
            ListOrdersResult result = client.GetListOrders(new ListOrdersRequest { CreatedAfter = DateTime.Now.AddDays(-1), OrderStatus = statuses.ToList() }, Token());
            IDownloadOfAmazonOrderDetailDao dao = ObjectGetter.GetDao<IDownloadOfAmazonOrderDetailDao>();
            dao.ToolCode = "AMAZONORDER";
            foreach (MarketplaceWebServiceOrders.Model.Order order in result.Orders)
            {
                ListOrderItemsResult items = client.GetOrderItemsResult(new ListOrderItemsRequest { AmazonOrderId = order.AmazonOrderId }, Token());
                dao.SaveOrderDetail(order, _shopId, items.OrderItems);
            }
            return _db.GetEntityListByWhere<Bill_order>("1=1").OrderBy(o => o.Ordercode).ToList();
        }

        [Fact]
        public void Download_SavesTheSellersOrdersOfTheAskedStatusesInTheSpan_AndTheListShowsThemAsToSend()
        {
            IList<Bill_order> orders = Download("Unshipped", "PartiallyShipped");

            Bill_order order = orders.Single();
            Assert.Equal("171-0001", order.Ordercode);
            Assert.Equal(OrderState.WaitSend, order.State);
            Assert.Equal("张三", order.Receivername);
            Assert.Equal("文三路100号", order.Receiverstreetaddress);
            Assert.Equal(59m, order.Payment);
            Assert.Equal((int)PayTypeEnum.CashOnDelivery, order.Payacounttype);
            Bill_orderProduct product = _db.GetEntityListByWhere<Bill_orderProduct>("bill_order_id={0}", order.Id).Single();
            Assert.Equal("保温杯", product.Productname);
            Assert.Equal(2, product.Nums);

            // the list's 待发货订单 (0) shows it, its 待付款订单 (1) and 已发货订单 (2) do not
            IOrderListService list = ObjectGetter.GetService<IOrderListService>();
            Assert.Equal(new[] { "171-0001" }, list.GetOrderListColumnAndData(0, 0, -1, "", -1, 0, 0).billOrderList.Select(o => o.Ordercode).ToArray());
            Assert.Empty(list.GetOrderListColumnAndData(0, 1, -1, "", -1, 0, 0).billOrderList);
            Assert.Empty(list.GetOrderListColumnAndData(0, 2, -1, "", -1, 0, 0).billOrderList);
        }

        /// <summary>
        /// A pending order comes without a ship service level: it is saved all the same, with no shipping type.
        /// </summary>
        [Fact]
        public void Download_SavesAPendingOrderThatHasNoShipServiceLevel()
        {
            _market.Put("amazon", "orders", "[" + Order(Seller, "171-0006", "Pending", 1).Replace("\"ShipServiceLevel\":\"Std CN D2D\",", "") + "]");

            Bill_order order = Download("Pending").Single();

            Assert.Equal("171-0006", order.Ordercode);
            Assert.Equal("", order.Buyerimaccount);
        }

        [Fact]
        public void Ship_TheFulfilmentFeedMarksTheOrderShippedWithItsTrackingNumber_AndItsReportHasNoError()
        {
            Bill_order order = Download("Unshipped").Single();
            var dto = new AmazonApiUploadOfOrderDTO
            {
                OrderCode = order.Ordercode,
                DeliveryTime = DateTime.Now,
                LogisticsNo = "SF0001",
                LogisticsName = "顺丰速运",
                orderItemList = new List<OrderItemDTO> { new OrderItemDTO { OrderItemId = "OI-171-0001", nums = "2" } }
            };

            string feedId = new SubmitForOrderFulfillmentBiz().SubmitOrderFulfillment(Token(), new List<AmazonApiUploadOfOrderDTO> { dto });

            Assert.NotEqual("", feedId);
            JObject shipped = JArray.Parse(_market.Read("amazon", "orders")).OfType<JObject>().Single(o => (string)o["AmazonOrderId"] == "171-0001");
            Assert.Equal("Shipped", (string)shipped["OrderStatus"]);
            Assert.Equal("SF0001", (string)shipped["Shipment"]["ShipperTrackingNumber"]);
            string report = (string)JArray.Parse(_market.Read("amazon", "feeds")).Single()["report"];
            Assert.Contains("<MessagesWithError>0</MessagesWithError>", report);

            // shipped once, the order cannot be shipped again: the report holds the error for it
            new SubmitForOrderFulfillmentBiz().SubmitOrderFulfillment(Token(), new List<AmazonApiUploadOfOrderDTO> { dto });
            string second = (string)JArray.Parse(_market.Read("amazon", "feeds")).Last()["report"];
            Assert.Contains("<MessagesWithError>1</MessagesWithError>", second);
            Assert.Contains("<AmazonOrderID>171-0001</AmazonOrderID>", second);
        }

        /// <summary>
        /// 下载订单 by an order code that Amazon lacks ends with 下载失败订单 on; once Amazon has the order, 下载失败订单 saves it and goes off.
        /// It begins behind the vendor's subscription check: the shell holds the shop's token as that check leaves it once passed.
        /// </summary>
        [Fact]
        public void DownloadDialog_RetriesTheFailedOrderCode()
        {
            ((Dictionary<int, AmazonToken>)typeof(Renrafen.ToolBox.Business.Service.ToolServer.Amazon.AmazonTokenGetter).GetField("_dicAmazonToken", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null))[_shopId] = Token();
            IDownloadOfOrderDetailPresenter presenter = ObjectGetter.GetPresenter<IDownloadOfOrderDetailPresenter>();
            View.DownloadOfOrderDetailView view = presenter.View;
            view.Show();
            view.InitialView(ObjectGetter.GetService<IDownloadOfOrderDetailService>().GetShop(), presenter.OrderConditionPrensernter.DisplayView, _shopId);
            view.InitOrderCodes("171-0009", false);
            System.Windows.Forms.Button retry = (System.Windows.Forms.Button)view.Controls.Find("btnDownFailOrder", true).Single();
            System.Threading.AutoResetEvent changed = new System.Threading.AutoResetEvent(false);
            retry.EnabledChanged += (sender, e) => changed.Set();
            Action<System.Windows.Forms.Button> click = button =>
            {
                button.PerformClick();
                DateTime deadline = DateTime.Now.AddSeconds(20);
                while (!changed.WaitOne(50) && DateTime.Now < deadline)
                {
                    System.Windows.Forms.Application.DoEvents();
                }
            };

            click((System.Windows.Forms.Button)view.Controls.Find("btnStart", true).Single());
            Assert.True(retry.Enabled);
            _market.Put("amazon", "orders", "[" + Order(Seller, "171-0009", "Unshipped", 2) + "]");
            click(retry);
            // the download thread goes on after it sets the buttons, and the dialog's closing aborts a live one: it is let end first
            System.Threading.Thread download = (System.Threading.Thread)typeof(View.DownloadOfOrderDetailView).GetField("thread", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(view);
            for (int i = 0; i < 400 && download.IsAlive; i++)
            {
                System.Windows.Forms.Application.DoEvents();
                download.Join(50);
            }
            view.Close();

            Assert.Equal(new[] { "171-0009" }, ObjectGetter.GetService<IOrderListService>().GetOrderListColumnAndData(0, 0, -1, "", -1, 0, 0).billOrderList.Select(o => o.Ordercode).ToArray());
            Assert.False(retry.Enabled);
        }

        [Fact]
        public void WrongAccessKeyOrSecret_IsRefusedWithTheTextsTheShopCheckLooksFor()
        {
            Exception wrongKey = Assert.ThrowsAny<Exception>(() => new AmazonOrderClient().GetListOrders(new ListOrdersRequest { CreatedAfter = DateTime.Now.AddDays(-1) }, Token(accessKey: "AKIAAMAZONTEST000009")));
            Assert.Contains("AWS Access Key", wrongKey.Message);
            Exception wrongSecret = Assert.ThrowsAny<Exception>(() => new AmazonOrderClient().GetListOrders(new ListOrdersRequest { CreatedAfter = DateTime.Now.AddDays(-1) }, Token(secretKey: "not-the-secret")));
            Assert.Contains("AWS Secret", wrongSecret.Message);
        }

        [Fact]
        public void SellerNote_IsSavedWithItsFlag_Exported_AndDelete_RemovesTheOrderWithItsProducts()
        {
            Bill_order order = Download("Unshipped").Single();
            IBatchEditSellerNoteService note = ObjectGetter.GetService<IBatchEditSellerNoteService>();
            Bill_order edited = note.GetBillOrders(new[] { order.Id }).Single();
            edited.Orderremark = "送小礼品";
            edited.Orderremarkflag = 1;
            System.Threading.ManualResetEvent finished = new System.Threading.ManualResetEvent(false);
            note.UpdateFinished += () => finished.Set();

            note.Update(new List<Bill_order> { edited });

            DateTime deadline = DateTime.Now.AddSeconds(20);
            while (!finished.WaitOne(50) && DateTime.Now < deadline)
            {
                System.Windows.Forms.Application.DoEvents();
            }
            Bill_order saved = _db.GetEntityByKey<Bill_order>(order.Id);
            Assert.Equal("送小礼品", saved.Orderremark);
            Assert.Equal(1, saved.Orderremarkflag);

            System.Data.DataRow row = ObjectGetter.GetService<IExportOrderService>().GetExportOrderTable(new[] { order.Id }).Rows.Cast<System.Data.DataRow>().Single();
            Assert.Equal("171-0001", row["订单编号"]);
            Assert.Equal("保温杯", row["商品名称"]);
            Assert.Equal("送小礼品", row["卖家发货留言"]);

            ObjectGetter.GetService<IBatchDeleteOrderService>().Delete(new[] { order.Id });

            Assert.Empty(_db.GetEntityListByWhere<Bill_order>("1=1"));
            Assert.Empty(_db.GetEntityListByWhere<Bill_orderProduct>("1=1"));
        }

        [Fact]
        public void PrintDelivery_WritesTheDownloadedOrdersFields()
        {
            Bill_order order = Download("Unshipped").Single();
            string dir = Path.Combine(AppConfig.CurrentDomainDirectory, "Tool", "ORDERCOMMON", "Report");
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "亚马逊发货单.grf"), "<Report><DetailGrid>" + string.Concat(new[] { "receiverName", "ordernos", "itemName" }.Select(f => "<Field Name=\"" + f + "\" DBFieldName=\"" + f + "\"/>")) + "</DetailGrid></Report>");
            string printDir = Path.Combine(AppConfig.CurrentDomainDirectory, "Print");
            Directory.CreateDirectory(printDir);
            string[] before = Directory.GetFiles(printDir);

            ObjectGetter.GetService<IOrdersPrintDeliveryService>().DeliveryPrinted(new Dictionary<string, IList<Bill_order>> { { "1", new List<Bill_order> { order } } }, "打印机1", "亚马逊发货单");

            string text = File.ReadAllText(Directory.GetFiles(printDir).Except(before).Single());
            Assert.Contains("Printer: 打印机1", text);
            Assert.Contains("receiverName = 张三", text);
            Assert.Contains("ordernos = 171-0001", text);
            Assert.Contains("itemName = 保温杯", text);
        }

        /// <summary>
        /// 打印设置 → 管理发货单模板 (and the delivery print dialog's button) opens the tool's delivery-note template manager.
        /// </summary>
        [Fact]
        public void InvoiceTemplateManager_Opens()
        {
            using (View.InvoiceTemplateManageView view = new View.InvoiceTemplateManageView { Presenter = ObjectGetter.GetPresenter<IInvoiceTemplateManagePresenter>() })
            {
                view.InitalView();
                view.Show();

                Assert.True(view.Visible);
            }
        }

        /// <summary>
        /// 打印提货单 (BillOfLoadingPresenter): the selected orders' goods summed per item are printed, and the orders are marked printed.
        /// </summary>
        [Fact]
        public void BillOfLoading_PrintsTheSelectedOrdersGoodsSummedPerItem_AndMarksTheOrders()
        {
            IList<Bill_order> orders = Download("Unshipped", "Shipped");
            string dir = Path.Combine(AppConfig.CurrentDomainDirectory, "Tool", "ORDERCOMMON", "Report");
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "提货单.grf"), "<Report><DetailGrid><Field Name=\"itemName\" DBFieldName=\"itemName\"/><Field Name=\"nums\" DBFieldName=\"nums\"/></DetailGrid></Report>");
            string printDir = Path.Combine(AppConfig.CurrentDomainDirectory, "Print");
            Directory.CreateDirectory(printDir);
            string[] before = Directory.GetFiles(printDir);
            IBillOfLoadingPresenter presenter = ObjectGetter.GetPresenter<IBillOfLoadingPresenter>();
            IList<Bill_orderProduct> goods = ObjectGetter.GetService<IBillOfLoadingService>().GetBillProdect(orders);

            presenter.Print(goods, "打印机1");

            string text = File.ReadAllText(Directory.GetFiles(printDir).Except(before).Single());
            Assert.Contains("itemName = 保温杯", text);
            Assert.Contains("nums = 4", text);
            Assert.DoesNotContain("Record 2", text);
            Assert.Equal(new[] { 1, 1 }, _db.GetEntityListByWhere<Bill_order>("1=1").Select(o => o.IsBillOfLoadingPrinted).ToArray());
        }

        /// <summary>
        /// 批量评价 (BatchTradeRatePresenter): its templates are kept and deleted; rating an order of an Amazon shop ends with the service's
        /// answer for a platform without rating, and the order stays unrated.
        /// </summary>
        [Fact]
        public void TradeRate_KeepsTemplates_AndAnAmazonOrderIsNotRated()
        {
            Bill_order order = Download("Unshipped").Single();
            // The presenter takes the SMS module's sender, which the shell registers from the tool folder with the tool.
            ContainerBuilderFactory.GetContainerBuilderFromAssebly(typeof(Jalrero.OrderCommon.SmsTmp.IService.ISmsSendMessageService).Assembly).Build(ObjectGetter.Container);
            IBatchTradeRatePresenter presenter = ObjectGetter.GetPresenter<IBatchTradeRatePresenter>();
            presenter.SaveTemplate(new Bill_appraiseTemplate { Appraiselevel = (int)AppraiseLevelEnum.good, Appraisecontent = "谢谢惠顾", Modifytime = DateTime.Now });
            Bill_appraiseTemplate saved = presenter.GetAllTemplate().Single();
            Assert.Equal("谢谢惠顾", saved.Appraisecontent);
            presenter.DeleteTemplateById(saved.Id);
            Assert.Empty(presenter.GetAllTemplate());

            IBatchTradeRateService service = ObjectGetter.GetService<IBatchTradeRateService>();
            List<TradeRateStateEntity> result = null;
            service.TradeRateFinished += states => result = states;
            service.TradeRate(new List<Bill_order> { order }, AppraiseLevelEnum.good, "谢谢惠顾");
            DateTime deadline = DateTime.Now.AddSeconds(20);
            while (result == null && DateTime.Now < deadline)
            {
                System.Windows.Forms.Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }

            Assert.Equal("暂不支持该平台", result.Single().Errors);
            Assert.False(result.Single().Success);
            Assert.Equal(0, _db.GetEntityByKey<Bill_order>(order.Id).Appraisestate);
        }

        /// <summary>
        /// Amazon's order states as the download stores them: Unshipped and PartiallyShipped are both to send, InvoiceUnconfirmed is its own,
        /// an unknown state is none; the payment methods COD and CVS, anything else is Other.
        /// </summary>
        [Fact]
        public void StateAndPaymentMapping()
        {
            IDownloadOfAmazonOrderDetailDao dao = ObjectGetter.GetDao<IDownloadOfAmazonOrderDetailDao>();
            Assert.Equal(new[] { 0, 1, 1, 2, 3, 4, -1 }, new[] { "Pending", "Unshipped", "PartiallyShipped", "Shipped", "InvoiceUnconfirmed", "Canceled", "Unfulfillable" }.Select(dao.ChangeState).ToArray());
            Assert.Equal(new[] { "待付款", "待发货", "已发货", "需确认发票", "已取消" }, new[] { 0, 1, 2, 3, 4 }.Select(OrderStateGetter.GetGetOrderStateByState).ToArray());
            Assert.Equal(new[] { (int)PayTypeEnum.CashOnDelivery, (int)PayTypeEnum.StorePay, (int)PayTypeEnum.OnlinePayment, (int)PayTypeEnum.OnlinePayment },
                new[] { "COD", "CVS", "Other", "GC" }.Select(dao.ChangePayAcountType).ToArray());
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
