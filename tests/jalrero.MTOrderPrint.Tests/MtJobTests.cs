using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;
using jalrero.MTOrderPrint.Common;
using jalrero.MTOrderPrint.DbEntity;
using jalrero.MTOrderPrint.DbEntity.ViewEntity;
using jalrero.MTOrderPrint.IService;
using jalrero.MTOrderPrint.Service;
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

namespace jalrero.MTOrderPrint.Tests
{
    /// <summary>
    /// The tool's jobs through its services as its registers join them in the shell's container, over the tool database that its upgrade
    /// script (UpdateDbSql) makes, for a Mengtui shop (7001) of the shell, against the marketplace stand-in.
    /// </summary>
    public sealed partial class MtJobTests : IDisposable
    {
        private const string Token = "MT-TOKEN-1";
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "mt-" + Guid.NewGuid().ToString("N"));
        private readonly MarketSite _market = new MarketSite();
        private readonly Session _db;
        private readonly int _shopId;

        private class MtToolView : ToolViewBase
        {
            public override void InitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList) { needUpdateBaseDataTypeList = null; }
            public override void OpenTool() { }
            public override void CloseTool(bool beforeAppExit, out bool cancelClose, params string[] parms) { cancelClose = false; }
        }

        public MtJobTests()
        {
            ShellDatabase.Renew();
            ObjectGetter.Container = Renrafen.ToolBox.Program.BuildContainer();
            Renrafen.ToolBox.Presenter.ProgramPresenter.SetupDatabase();
            Renrafen.ToolBox.Presenter.ProgramPresenter.InitialToolServer();
            ContainerBuilderFactory.GetContainerBuilderFromAssebly(typeof(CommonData).Assembly).Build(ObjectGetter.Container);
            // the SMS module shipped in the tool folder, whose sending service the download takes (the shell registers the folder's modules)
            ContainerBuilderFactory.GetContainerBuilderFromAssebly(typeof(Jalrero.OrderCommon.SmsTmp.IService.ISmsSendMessageService).Assembly).Build(ObjectGetter.Container);
            Directory.CreateDirectory(_dir);
            string conn = "Data Source=" + Path.Combine(_dir, "nsdata.db");
            _db = new Session(DbTypeEnum.Sqlite, conn);
            // the tool's tables and first rows, as the shell's UpgradeToolDb runs the script that the tool's start hands it before the start
            // initialises the tool's data
            XmlDocument script = new XmlDocument();
            script.LoadXml(UpdateDbSql.GetUpdateSql((int)DbTypeEnum.Sqlite));
            foreach (XmlNode sql in script.SelectNodes("//sql"))
            {
                _db.ExecuteNonQuery(sql.InnerText);
            }
            CommonData.Initial(new MtToolView { Code = "MTORDER" }, conn);
            typeof(Jalrero.OrderCommon.Common.CommonData).GetField("_commonToolCode", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, "MTORDER");
            Sys_shop shop = new Sys_shop();
            shop.Sysid = 49;
            shop.Name = "萌推一号";
            shop.Appkey = "7001";
            shop.Authcode = RijndaelCrypt.EncryptTo(Token);
            shop.R2_expires_in = DateTime.Now.AddDays(7);
            shop.OrderDeadLine = DateTime.Now.AddDays(30);
            Session shellDb = new Session();
            shellDb.Insert(shop);
            _shopId = shellDb.GetFristEntityByWhere<Sys_shop>("appkey={0}", "7001").Id;
            _market.Put("mt", "shops", "[{\"shop_id\":\"7001\",\"shop_name\":\"萌推一号\",\"access_token\":\"" + Token + "\"}]");
            _market.Put("mt", "companies", "[{\"id\":\"1\",\"name\":\"中通快递\"},{\"id\":\"2\",\"name\":\"圆通速递\"},{\"id\":\"4\",\"name\":\"顺丰速运\"}]");
            _market.Put("mt", "orders", "[" + Order("MT1001", "1", "0", 60) + "," + Order("MT1002", "2", "0", 120) + "," + Order("MT1003", "1", "1", 90) + "]");
        }

        private static string Order(string id, string status, string refund, int minutesAgo)
        {
            string time = DateTime.Now.AddMinutes(-minutesAgo).ToString("yyyy-MM-dd HH:mm:ss");
            return "{\"shop_id\":\"7001\",\"order_id\":\"" + id + "\",\"process_status\":\"" + status + "\",\"refund_status\":\"" + refund + "\",\"success_time\":\"" + time +
                   "\",\"create_at\":\"" + time + "\",\"update_at\":\"" + time + "\",\"receiver_name\":\"张三\",\"receiver_tel\":\"13800000000\",\"province\":\"浙江省\"," +
                   "\"city\":\"杭州市\",\"district\":\"西湖区\",\"address_detail\":\"文三路100号\",\"payment_total\":\"2990\",\"payment_express\":\"500\",\"payment_mall_discount\":\"0\"," +
                   "\"ship_deadline\":\"" + time + "\",\"remark\":\"\",\"buyer_remark\":\"尽快发货\",\"goods_list\":[{\"goods_id\":\"G88\",\"goods_sku_id\":\"S881\",\"goods_name\":\"保温杯\"," +
                   "\"goods_spec_desc\":\"白色\",\"goods_quantity\":\"1\",\"goods_unit_price\":\"2490\",\"out_goods_sn\":\"BWB-1\"}]}";
        }

        /// <summary>
        /// 仅下载全部待发货订单: the shop's unshipped orders, as the download presenter starts it (GetOrderTotalResults does the download).
        /// </summary>
        private DownloadMessage DownloadUnshipped()
        {
            return ObjectGetter.GetService<IDownloadOfOrderDetailService>().GetOrderTotalResults(new OrderConditionEntity
            {
                ShopId = _shopId,
                StartTime = DateTime.Now.AddDays(-1),
                EndTime = DateTime.Now,
                CreateOrUpdate = DbEntity.Enum.DownloadTypeEnum.NotDeliver.ToString()
            });
        }

        private Bill_order Saved(string orderCode)
        {
            return _db.GetEntityListByWhere<Bill_order>("orderCode={0}", orderCode).Single();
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
        public void DownloadUnshipped_SavesTheShopsUnshippedOrdersInYuan_AndTheListShowsThem()
        {
            DownloadMessage message = DownloadUnshipped();

            Assert.True(message.IsOk, message.ErrorMessage);
            Assert.Equal(new[] { "MT1001", "MT1003" }, _db.GetEntityListByWhere<Bill_order>("1=1").Select(o => o.Ordercode).OrderBy(c => c).ToArray());
            Bill_order order = Saved("MT1001");
            Assert.Equal((int)OrderStateEnum.等待发货, order.State);
            Assert.Equal("张三", order.Receivername);
            Assert.Equal(29.9m, order.Payment);
            Assert.Equal(5m, order.Postfee);
            Assert.Equal("尽快发货", order.Buyermessage);
            Bill_orderProduct product = _db.GetEntityListByWhere<Bill_orderProduct>("ordercode={0}", "MT1001").Single();
            Assert.Equal("保温杯", product.Productname);
            Assert.Equal(24.9m, product.Price);
            Assert.Equal(1, product.Nums);

            // the list (all shops, every state) shows both, with its columns
            OrderGridColumnAndDataEntity list = ObjectGetter.GetService<IOrderListService>().GetOrderListColumnAndData(0, -1, -1, "", -1, 0, 0, 1, -1, -1);
            Assert.Equal(new[] { "MT1001", "MT1003" }, list.billOrderList.Select(o => o.Ordercode).OrderBy(c => c).ToArray());
            Assert.Contains(list.billGridColumnList, c => c.Columncode == "orderCode");
        }

        /// <summary>
        /// 下载订单 by an order code that Mengtui does not hold (the dialog as its presenter's Start fills it, shown): the code is kept as failed
        /// and 下载失败订单 turns on; once Mengtui holds the order, 下载失败订单 saves it and turns off.
        /// </summary>
        [Fact]
        public void DownloadByCode_OfAnOrderMengtuiLacks_TurnsOnTheFailedOrdersRetry_WhichSavesItOnceMengtuiHasIt()
        {
            IPresenter.IDownloadOfOrderDetailPresenter presenter = ObjectGetter.GetPresenter<IPresenter.IDownloadOfOrderDetailPresenter>();
            View.DownloadOfOrderDetailView view = presenter.View;
            view.InitialView(ObjectGetter.GetService<IDownloadOfOrderDetailService>().GetShop(), presenter.OrderConditionPrensernter.DisplayView, _shopId);
            view.InitOrderCodes("MT1009", false);
            System.Windows.Forms.Control start = view.Controls.Find("btnStart", true).Single();
            System.Windows.Forms.Button retry = (System.Windows.Forms.Button)view.Controls.Find("btnDownFailOrder", true).Single();
            // a download ends when 开始下载 is given back
            System.Threading.AutoResetEvent ended = new System.Threading.AutoResetEvent(false);
            start.EnabledChanged += delegate { if (start.Enabled) ended.Set(); };
            // the dialog's end runs on the download thread, which turns the retry on after 开始下载
            System.Threading.AutoResetEvent retryOn = new System.Threading.AutoResetEvent(false);
            retry.EnabledChanged += delegate { if (retry.Enabled) retryOn.Set(); };

            // its Load starts the download of the typed code
            view.Show();
            Pump(retryOn);
            ended.Reset();

            Assert.True(retry.Enabled);
            Assert.Empty(_db.GetEntityListByWhere<Bill_order>("orderCode={0}", "MT1009"));
            _market.Put("mt", "orders", "[" + Order("MT1009", "1", "0", 30) + "]");
            retry.PerformClick();
            Pump(ended);
            // the download thread goes on after it sets the buttons, and the dialog's closing aborts a live one: it is let end first
            System.Threading.Thread download = (System.Threading.Thread)typeof(View.DownloadOfOrderDetailView).GetField("thread", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(view);
            for (int i = 0; i < 400 && download.IsAlive; i++)
            {
                System.Windows.Forms.Application.DoEvents();
                download.Join(50);
            }
            view.Close();

            Assert.Equal("张三", Saved("MT1009").Receivername);
            Assert.False(retry.Enabled);
        }

        /// <summary>
        /// 下载订单 by several order codes, one of which Mengtui does not hold: the held one is saved and the other is kept as failed for
        /// 下载失败订单.
        /// </summary>
        [Fact]
        public void DownloadBySeveralCodes_KeepsTheCodeMengtuiLacksAsFailed()
        {
            DownloadMessage message = ObjectGetter.GetService<IDownloadOfOrderDetailService>().GetOrderTotalResults(new OrderConditionEntity
            {
                ShopId = _shopId,
                IsSearchByCode = true,
                OrderCodes = "MT1001;MT1009"
            });

            Assert.True(message.IsOk, message.ErrorMessage);
            Assert.Equal("张三", Saved("MT1001").Receivername);
            Assert.Equal("MT1009;", ToolServer.ConfigData.GetUserConfig("AppConfig", "MTFailCode", "MTCode", ""));
        }

        [Fact]
        public void AnOrderInAfterSale_IsSavedAsAnAfterSaleOrder()
        {
            Assert.True(DownloadUnshipped().IsOk);

            Assert.Equal((int)OrderStateEnum.InRefund, Saved("MT1003").State);
            Assert.Equal("售后订单", OrderStateGetter.GetGetOrderStateByState(Saved("MT1003").State));
        }

        [Fact]
        public void Ship_SendsTheCarriersMengtuiNameAndTheTrackingNumberBeforeItsDash_AndMengtuiMarksTheOrderShipped()
        {
            Assert.True(DownloadUnshipped().IsOk);
            Bill_order order = Saved("MT1001");
            order.Logisticscompanyid = 4; // 中通快递
            order.Logisticsno = "ZT7788-2";
            Sys_shop shop = ToolServer.ShopData.GetShopById(_shopId);

            string result = new MTApiService(ObjectGetter.GetService<IOrderListService>()).DealItem(shop, order);

            Assert.Equal(string.Empty, result);
            JToken shipped = JArray.Parse(_market.Read("mt", "orders")).Single(o => (string)o["order_id"] == "MT1001");
            Assert.Equal("2", (string)shipped["process_status"]);
            Assert.Equal("中通快递", (string)shipped["express_id"]);
            Assert.Equal("ZT7788", (string)shipped["tracking_num"]);
            // 顺丰速运, which the ship dialog offers (the order modules' shown template), is shipped by its Mengtui name too
            Bill_order second = Saved("MT1003");
            second.Logisticscompanyid = 10;
            second.Logisticsno = "SF001";
            Assert.Equal(string.Empty, new MTApiService(ObjectGetter.GetService<IOrderListService>()).DealItem(shop, second));
            Assert.Equal("顺丰速运", (string)JArray.Parse(_market.Read("mt", "orders")).Single(o => (string)o["order_id"] == "MT1003")["express_id"]);
        }

        [Fact]
        public void BatchShip_AsksToAddTheOrdersWithoutAPrintedExpressSlip_ShipsEachOrderAtMengtui_MarksTheShippedOneSent_AndReportsTheOneWithoutAWaybill()
        {
            Assert.True(DownloadUnshipped().IsOk);
            // 批量发货 first asks through the presenter whether the chosen orders without a printed express slip join the ship list (确定 adds them)
            string question = null;
            System.Windows.Forms.Timer user = new System.Windows.Forms.Timer { Interval = 100 };
            user.Tick += delegate
            {
                System.Windows.Forms.Form asked = System.Windows.Forms.Application.OpenForms.OfType<View.IsDeliveryOrdersView>().FirstOrDefault();
                if (asked != null)
                {
                    question = asked.Controls.OfType<System.Windows.Forms.Label>().Single().Text;
                    asked.DialogResult = System.Windows.Forms.DialogResult.OK;
                }
            };
            user.Start();
            Assert.Equal(System.Windows.Forms.DialogResult.OK, ObjectGetter.GetPresenter<IPresenter.IOrderListPresenter>().DeliveryMessage());
            user.Stop();
            Assert.Contains("未打印快递单", question);
            IBatchSendItemService send = ObjectGetter.GetService<IBatchSendItemService>();
            Bill_order ready = Saved("MT1001");
            ready.Logisticscompanyid = 4; // 中通快递
            ready.Logisticsno = "ZT9900";
            Bill_order noWaybill = Saved("MT1003");
            List<SendItemStateEntity> states = null;
            var finished = new System.Threading.ManualResetEvent(false);
            send.SendItemFinished += list => { states = list; finished.Set(); };

            send.SendItem(new List<Bill_order> { ready, noWaybill });
            Pump(finished);

            Assert.True(states.Single(s => s.orderId == ready.Id).Success);
            Assert.Equal("请先设置快递公司和运单号", states.Single(s => s.orderId == noWaybill.Id).Errors);
            Assert.Equal("2", (string)JArray.Parse(_market.Read("mt", "orders")).Single(o => (string)o["order_id"] == "MT1001")["process_status"]);
            Assert.Equal((int)OrderStateEnum.等待确认收货, Saved("MT1001").State);
        }

        [Fact]
        public void BatchShip_OfAnOrderTheDatabaseDoesNotUpdate_ReportsItNotShipped()
        {
            Assert.True(DownloadUnshipped().IsOk);
            Bill_order order = Saved("MT1001");
            order.Logisticscompanyid = 4; // 中通快递
            order.Logisticsno = "ZT9901";
            // the tool's database refuses the order's update
            _db.ExecuteNonQuery("create trigger refuseOrderUpdate before update on bill_order begin select raise(abort, 'update refused'); end");
            IBatchSendItemService send = ObjectGetter.GetService<IBatchSendItemService>();
            List<SendItemStateEntity> states = null;
            var finished = new System.Threading.ManualResetEvent(false);
            send.SendItemFinished += list => { states = list; finished.Set(); };

            send.SendItem(new List<Bill_order> { order });
            Pump(finished);

            Assert.False(states.Single().Success);
            Assert.Equal((int)OrderStateEnum.等待发货, Saved("MT1001").State);
        }

        [Fact]
        public void Ship_WithACarrierMengtuiDoesNotKnow_SendsNothingAndSaysSo()
        {
            Assert.True(DownloadUnshipped().IsOk);
            Bill_order order = Saved("MT1001");
            order.Logisticscompanyid = 1; // EMS: no Mengtui row
            order.Logisticsno = "EMS001";

            string result = new MTApiService(ObjectGetter.GetService<IOrderListService>()).DealItem(ToolServer.ShopData.GetShopById(_shopId), order);

            Assert.Contains("物流信息对应不上", result);
            Assert.Equal("1", (string)JArray.Parse(_market.Read("mt", "orders")).Single(o => (string)o["order_id"] == "MT1001")["process_status"]);
        }

        [Fact]
        public void SellerNote_IsSavedWithItsFlag_AndDelete_RemovesTheOrderWithItsProducts()
        {
            Assert.True(DownloadUnshipped().IsOk);
            Bill_order order = Saved("MT1001");
            IBatchEditSellerNoteService note = ObjectGetter.GetService<IBatchEditSellerNoteService>();
            Bill_order edited = note.GetBillOrders(new[] { order.Id }).Single();
            edited.Orderremark = "送小礼品";
            edited.Orderremarkflag = 1;
            System.Threading.ManualResetEvent finished = new System.Threading.ManualResetEvent(false);
            note.UpdateFinished += () => finished.Set();

            note.Update(new List<Bill_order> { edited });

            Pump(finished);
            Bill_order saved = _db.GetEntityByKey<Bill_order>(order.Id);
            Assert.Equal("送小礼品", saved.Orderremark);
            Assert.Equal(1, saved.Orderremarkflag);

            ObjectGetter.GetService<IBatchDeleteOrderService>().Delete(new[] { order.Id });

            Assert.Empty(_db.GetEntityListByWhere<Bill_order>("orderCode={0}", "MT1001"));
            Assert.Empty(_db.GetEntityListByWhere<Bill_orderProduct>("ordercode={0}", "MT1001"));
        }

        /// <summary>
        /// 批量修改 → 卖家备注 (the list's OnBatchEditSellerNote → BatchEditSellerNotePresenter.Start, the dialog shown): the note and flag
        /// typed and 确定 are saved where the list and the detail read them (Orderremark, Orderremarkflag), the buyer's message stays, and
        /// the dialog closes by itself with OK once they are, without asking whether to stop a running edit.
        /// </summary>
        [Fact]
        public void SellerNoteDialog_SavesTheNoteWhereTheListReadsIt_AndClosesByItselfWhenDone()
        {
            Assert.True(DownloadUnshipped().IsOk);
            int id = Saved("MT1001").Id;
            bool asked;
            IList<Bill_order> handedBack;

            System.Windows.Forms.DialogResult result = SellerNoteDialogUser.Run(
                () => ObjectGetter.GetPresenter<IPresenter.IBatchEditSellerNotePresenter>().Start(new List<int> { id }, out handedBack), "送小礼品", "RB_3", out asked);

            Assert.False(asked);
            Assert.Equal(System.Windows.Forms.DialogResult.OK, result);
            Bill_order saved = _db.GetEntityByKey<Bill_order>(id);
            Assert.Equal("送小礼品", saved.Orderremark);
            Assert.Equal(3, saved.Orderremarkflag);
            Assert.Equal("尽快发货", saved.Buyermessage);
        }

        /// <summary>
        /// 管理发货人 (the list's OnManageDelevery → ManageDeleveryPresenter): a sender added, made the default in place of the old one, deleted.
        /// </summary>
        [Fact]
        public void Senders_AreAdded_TheChosenOneIsTheOnlyDefault_AndDeleted()
        {
            IPresenter.IManageDeleveryPresenter senders = ObjectGetter.GetPresenter<IPresenter.IManageDeleveryPresenter>();
            senders.OnUpdateOrInsertDeliveryAddresses(new Bill_deliveryAddress { Contact = "王五", Deliveryname = "王五", Mobile = "13800000000", City = "杭州市", Isdefault = true, Modifytime = DateTime.Now });
            senders.OnUpdateOrInsertDeliveryAddresses(new Bill_deliveryAddress { Contact = "赵六", Deliveryname = "赵六", Mobile = "13900000000", City = "宁波市", Modifytime = DateTime.Now });
            int second = _db.GetFristEntityByWhere<Bill_deliveryAddress>("contact={0}", "赵六").Id;

            senders.SetDefult(second);

            Assert.Equal(new[] { "赵六" }, _db.GetEntityListByWhere<Bill_deliveryAddress>("isDefault=1").Select(a => a.Contact).ToArray());
            Assert.Equal("宁波市", senders.GetBillDeliveryAddress(second).City);
            senders.Delete(second);
            Assert.Equal(new[] { "王五" }, _db.GetEntityListByWhere<Bill_deliveryAddress>("1=1").Select(a => a.Contact).ToArray());
        }

        [Fact]
        public void Export_WritesTheChosenOrdersFieldsByTheirNames()
        {
            Assert.True(DownloadUnshipped().IsOk);
            Bill_order order = Saved("MT1001");

            System.Data.DataTable table = ObjectGetter.GetService<IExportOrderService>().GetExportOrderTable(new[] { order.Id });

            System.Data.DataRow row = table.Rows.Cast<System.Data.DataRow>().Single();
            Assert.Equal("MT1001", row["订单编号"]);
            Assert.Equal("保温杯", row["商品名称"]);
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

        [Fact]
        public void PrintDelivery_WritesTheDownloadedOrdersFields()
        {
            Assert.True(DownloadUnshipped().IsOk);
            Bill_order order = Saved("MT1001");
            WriteTemplate("萌推发货单", "receiverName", "ordernos", "itemName", "shopName");
            var orders = new Dictionary<string, IList<Bill_order>> { { "1", new List<Bill_order> { order } } };

            string text = PrintedBy(() => ObjectGetter.GetService<IOrdersPrintDeliveryService>().DeliveryPrinted(orders, "打印机1", "萌推发货单"));

            Assert.Contains("Printer: 打印机1", text);
            Assert.Contains("receiverName = 张三", text);
            Assert.Contains("ordernos = MT1001", text);
            Assert.Contains("itemName = 保温杯", text);
        }

        [Fact]
        public void BillOfLoading_SumsTheSameGoodsOfTheChosenOrders_AndPrintsThem()
        {
            Assert.True(DownloadUnshipped().IsOk);
            IList<Bill_order> orders = new List<Bill_order> { Saved("MT1001"), Saved("MT1003") };
            WriteTemplate("提货单", "itemName", "productSellProperty", "nums");

            IList<Bill_orderProduct> goods = ObjectGetter.GetService<IBillOfLoadingService>().GetBillProdect(orders);
            string text = PrintedBy(() => ObjectGetter.GetService<IGetGoodsPrintService>().GetGoodsPrinted(goods, "打印机3", "提货单"));

            Assert.Equal(2, goods.Single().Nums);
            Assert.Contains("Printer: 打印机3", text);
            Assert.Contains("nums = 2", text);
            Assert.Contains("productSellProperty = 白色", text);
        }

        [Fact]
        public void PrintExpressSlip_WritesTheReceiverOfTheDownloadedOrder()
        {
            ContainerBuilderFactory.GetContainerBuilderFromAssebly(typeof(Jalrero.OrderCommon.DzmdInfo.IService.ICaiNiaoPrintSetService).Assembly).Build(ObjectGetter.Container);
            Assert.True(DownloadUnshipped().IsOk);
            Bill_order order = Saved("MT1001");
            order.Logisticsprinter = "打印机2";
            order.Logisticsprinttmpname = "萌推快递单";
            WriteTemplate("萌推快递单", "receiverName", "receiverAddress");
            var orders = new Dictionary<string, IList<Bill_order>> { { "1", new List<Bill_order> { order } } };
            var template = new Jalrero.OrderCommon.Common.DbEntity.Sys_shipTemplate { Id = 1, ShipTemplateName = "萌推快递单", Width = 2300, Height = 1270 };
            string message = string.Empty;

            string text = PrintedBy(() => ObjectGetter.GetService<IOrdersPrintLogisticsSingleService>().LogisticsPrinted(orders, template, false, null, ref message));

            Assert.Contains("Printer: 打印机2", text);
            Assert.Contains("receiverName = 张三", text);
            Assert.Contains("文三路100号", text);
        }

        [Fact]
        public void ExpressSlipsOnSeveralPrinters_ThroughTheOrdersPrintPresentersPluralityService_GoToTheirPrinterWithTheOrdersTemplate()
        {
            // the order modules shipped in the tool folder, whose registers the shell runs with the tool's
            foreach (Type module in new[] { typeof(Jalrero.OrderCommon.DzmdInfo.IService.ICaiNiaoPrintSetService), typeof(Jalrero.OrderCommon.DeliveryTmp.IPresenter.IInvoiceTemplateManagePresenter), typeof(Jalrero.OrderCommon.LogisticsTmp.IPresenter.IPrintSetPresenter) })
            {
                ContainerBuilderFactory.GetContainerBuilderFromAssebly(module.Assembly).Build(ObjectGetter.Container);
            }
            Assert.NotNull(ObjectGetter.GetPresenter<IPresenter.IOrdersPrintPresenter>());
            Assert.True(DownloadUnshipped().IsOk);
            Bill_order order = Saved("MT1001");
            var template = ObjectGetter.GetPresenter<IPresenter.IPrintSetPresenter>().GetUserShipTemplate().First();
            order.Logisticsprinttmpid = template.Id;
            order.Logisticsprinttmpname = template.ShipTemplateName;
            WriteTemplate(template.ShipTemplateName, "receiverName", "receiverAddress");
            var printers = new Dictionary<string, Dictionary<string, IList<Bill_order>>> { { "打印机5", new Dictionary<string, IList<Bill_order>> { { "1", new List<Bill_order> { order } } } } };
            string message = string.Empty;

            string text = PrintedBy(() => ObjectGetter.GetService<IOrdersPrintLogisticsPluralityService>().LogisticsPrinted(printers, ref message));

            Assert.Contains("Printer: 打印机5", text);
            Assert.Contains("receiverName = 张三", text);
            Assert.Contains("文三路100号", text);
        }

        [Fact]
        public void ShortTitleLibrary_ThroughItsPresenter_ListsTheOrdersGoods_AndKeepsTheTypedShortTitle()
        {
            Assert.True(DownloadUnshipped().IsOk);
            IPresenter.IManageShortTitlePresenter shortTitles = ObjectGetter.GetPresenter<IPresenter.IManageShortTitlePresenter>();
            Dictionary<string, string> shops;
            Bill_orderProduct product = shortTitles.GetBillOrderProducts(0, "", out shops).First(p => p.Productname == "保温杯");
            product.Shorttitle = "杯子";

            shortTitles.Update(product);

            Assert.Equal("杯子", _db.GetEntityListByWhere<Bill_itemShortName>("itemShortName={0}", "杯子").Single().Itemshortname);
            Assert.All(_db.GetEntityListByWhere<Bill_orderProduct>("productname={0}", "保温杯"), p => Assert.Equal("杯子", p.Shorttitle));
        }

        [Fact]
        public void BatchTradeRate_MarksTheRatedOrderSellerRated_AndFinishesWithItsState()
        {
            Assert.True(DownloadUnshipped().IsOk);
            Bill_order order = Saved("MT1001");
            IBatchTradeRateService rating = ObjectGetter.GetService<IBatchTradeRateService>();
            List<TradeRateStateEntity> states = null;
            var finished = new System.Threading.ManualResetEvent(false);
            rating.TradeRateFinished += list => { states = list; finished.Set(); };

            rating.TradeRate(rating.GetBillOrder(new List<int> { order.Id }), AppraiseLevelEnum.five, "好评");
            Pump(finished);

            Assert.True(states.Single().Success, states.Single().Errors);
            Assert.Equal((int)AppraiseStateEnum.RATE_SELLER, Saved("MT1001").Appraisestate);
            Assert.Equal("已评价", rating.GetListBatchTradeRateViewEntity(new List<int> { order.Id }).Single().appraiseName);
        }

        [Fact]
        public void DeleteHistory_RemovesTheShopsOrdersTradedBeforeTheTime_AndKeepsTheNewerOnes()
        {
            Assert.True(DownloadUnshipped().IsOk);
            _db.ExecuteNonQuery("update bill_order set tradetime='2026-01-01 10:00:00' where ordercode='MT1001'");
            IBatchDeleteOrderListService history = ObjectGetter.GetService<IBatchDeleteOrderListService>();
            var finished = new System.Threading.ManualResetEvent(false);
            history.UpdateFinished += (index, text) => finished.Set();
            string before = "2026-06-01 00:00:00";

            Assert.Equal(1, history.GetOrderListCount(before, _shopId));
            history.DeleteOrderList(before, _shopId);
            Pump(finished);

            Assert.Empty(_db.GetEntityListByWhere<Bill_order>("orderCode={0}", "MT1001"));
            Assert.NotNull(Saved("MT1003"));
        }

        /// <summary>
        /// A download while Mengtui refuses the shop's token and its refresh cannot be reached: the shop keeps its stored token and refresh token.
        /// </summary>
        [Fact]
        public void Download_WithATokenMengtuiRefuses_KeepsTheShopsStoredTokens()
        {
            Session shellDb = new Session();
            shellDb.ExecuteNonQuery("update sys_shop set remark='MT-REFRESH-1' where id=" + _shopId);
            _market.Put("mt", "shops", "[{\"shop_id\":\"7001\",\"shop_name\":\"萌推一号\",\"access_token\":\"MT-TOKEN-2\"}]");

            DownloadUnshipped();

            Sys_shop shop = shellDb.GetFristEntityByWhere<Sys_shop>("id={0}", _shopId);
            Assert.Equal(Token, RijndaelCrypt.DecryptTo(shop.Authcode));
            Assert.Equal("MT-REFRESH-1", shop.Remark);
        }

        [Fact]
        public void ColumnSettings_ThroughItsPresenter_KeepOnlyTheColumnsLeftShown_InTheirOrder()
        {
            IPresenter.IColumnShowsSetPresenter columns = ObjectGetter.GetPresenter<IPresenter.IColumnShowsSetPresenter>();
            IList<Bill_gridColumn> shown;
            columns.GetColumns("DFH", out shown);
            List<Bill_gridColumn> kept = shown.Skip(1).Reverse().ToList();
            for (int i = 0; i < kept.Count; i++)
            {
                kept[i].Sortindex = i;
            }

            columns.InsertOrUpdateOrDelete(kept, "DFH");

            columns.GetColumns("DFH", out shown);
            Assert.Equal(kept.Select(c => c.Columncode).ToArray(), shown.Select(c => c.Columncode).ToArray());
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
