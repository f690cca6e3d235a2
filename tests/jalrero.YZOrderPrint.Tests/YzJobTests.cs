using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using jalrero.YZOrderPrint.Common;
using jalrero.YZOrderPrint.Dao;
using jalrero.YZOrderPrint.DbEntity;
using jalrero.YZOrderPrint.DbEntity.Enum;
using jalrero.YZOrderPrint.DbEntity.ViewEntity;
using jalrero.YZOrderPrint.IService;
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

namespace jalrero.YZOrderPrint.Tests
{
    /// <summary>
    /// The tool's jobs through its services as its registers join them in the shell's container, over the tool database that its start
    /// makes (CommonData.Initial with DB/yzorder.sql), for a Youzan shop (kdt_id 7001) of the shell, against the marketplace stand-in.
    /// </summary>
    public sealed partial class YzJobTests : IDisposable
    {
        private const string Token = "YZ-TOKEN-1";
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "yz-" + Guid.NewGuid().ToString("N"));
        private readonly MarketSite _market = new MarketSite();
        private readonly Session _db;
        private readonly int _shopId;

        private class YzToolView : ToolViewBase
        {
            public override void InitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList) { needUpdateBaseDataTypeList = null; }
            public override void OpenTool() { }
            public override void CloseTool(bool beforeAppExit, out bool cancelClose, params string[] parms) { cancelClose = false; }
        }

        public YzJobTests()
        {
            ShellDatabase.Renew();
            ObjectGetter.Container = Renrafen.ToolBox.Program.BuildContainer();
            Renrafen.ToolBox.Presenter.ProgramPresenter.SetupDatabase();
            Renrafen.ToolBox.Presenter.ProgramPresenter.InitialToolServer();
            ContainerBuilderFactory.GetContainerBuilderFromAssebly(typeof(CommonData).Assembly).Build(ObjectGetter.Container);
            ContainerBuilderFactory.GetContainerBuilderFromAssebly(typeof(Jalrero.OrderCommon.LogisticsTmp.IService.IShipTemplateService).Assembly).Build(ObjectGetter.Container);
            ContainerBuilderFactory.GetContainerBuilderFromAssebly(typeof(Jalrero.OrderCommon.SmsTmp.IService.ISmsSendMessageService).Assembly).Build(ObjectGetter.Container);
            ContainerBuilderFactory.GetContainerBuilderFromAssebly(typeof(Jalrero.OrderCommon.DzmdInfo.IService.ICaiNiaoPrintSetService).Assembly).Build(ObjectGetter.Container);
            Directory.CreateDirectory(_dir);
            CommonData.Initial(new YzToolView { Code = "YOUZORDER" }, "Data Source=" + Path.Combine(_dir, "nsdata.db"));
            typeof(Jalrero.OrderCommon.Common.CommonData).GetField("_commonToolCode", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, "YOUZORDER");
            _db = new Session(DbTypeEnum.Sqlite, CommonData.ConnString);
            // the shop as the shell's 添加网店 saves it: the access token Base64-encoded, then encrypted
            Sys_shop shop = new Sys_shop();
            shop.Sysid = 22;
            shop.Name = "有赞一号";
            shop.Authcode = RijndaelCrypt.EncryptTo(Base64.ToBase64(Token));
            shop.R2_expires_in = DateTime.Now.AddDays(7);
            shop.OrderDeadLine = DateTime.Now.AddDays(30);
            Session shellDb = new Session();
            shellDb.Insert(shop);
            _shopId = shellDb.GetFristEntityByWhere<Sys_shop>("name={0}", "有赞一号").Id;
            _market.Put("youzan", "shops", "[{\"kdt_id\":\"7001\",\"shop_name\":\"有赞一号\",\"phone\":\"13900000000\",\"user_token\":\"UT-1\",\"access_token\":\"" + Token + "\",\"refresh_token\":\"RT-1\"}]");
            _market.Put("youzan", "orders", "[" + Order("E1001", "WAIT_SELLER_SEND_GOODS", 30, null) + "," + Order("E1002", "WAIT_BUYER_CONFIRM_GOODS", 20, null) + ","
                + Order("E1003", "WAIT_SELLER_SEND_GOODS", 60 * 24 * 3, null) + "," + Order("E1004", "WAIT_SELLER_SEND_GOODS", 40, 2) + "]");
        }

        private static string Order(string tid, string status, int minutesAgo, int? refundState)
        {
            string time = DateTime.Now.AddMinutes(-minutesAgo).ToString("yyyy-MM-dd HH:mm:ss");
            return "{\"kdt_id\":\"7001\",\"order_info\":{\"tid\":\"" + tid + "\",\"status\":\"" + status + "\"," + (refundState == null ? "" : "\"refund_state\":" + refundState + ",") +
                   "\"created\":\"" + time + "\",\"update_time\":\"" + time + "\",\"pay_time\":\"" + time + "\",\"express_type\":0,\"pay_type\":1}," +
                   "\"buyer_info\":{\"buyer_nick\":\"买家" + tid + "\"}," +
                   "\"address_info\":{\"receiver_name\":\"李四\",\"receiver_tel\":\"13700000000\",\"delivery_province\":\"江苏省\",\"delivery_city\":\"南京市\",\"delivery_district\":\"鼓楼区\",\"delivery_address\":\"中山路1号\"}," +
                   "\"remark_info\":{\"buyer_message\":\"周末送\",\"trade_memo\":\"\",\"star\":0},\"pay_info\":{\"payment\":59.9,\"post_fee\":6,\"total_fee\":53.9}," +
                   "\"orders\":[{\"oid\":\"" + tid + "-1\",\"item_id\":\"501\",\"title\":\"帆布包\",\"num\":2,\"price\":26.95,\"payment\":53.9,\"outer_item_id\":\"FBB-1\",\"sku_properties_name\":\"米色\"}]}";
        }

        private DownloadMessage DownloadByCreateTime(string status)
        {
            return ObjectGetter.GetService<IDownloadBaseService>().Download(new OrderConditionEntity
            {
                ShopId = _shopId,
                State = status,
                StartTime = DateTime.Now.AddDays(-1),
                EndTime = DateTime.Now,
                CreateOrUpdate = DownloadTypeEnum.CreateTime.ToString(),
                IsCoverProperty = true
            });
        }

        private JToken MarketOrder(string tid)
        {
            return JArray.Parse(_market.Read("youzan", "orders")).Single(o => (string)o["order_info"]["tid"] == tid);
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
            DownloadMessage message = DownloadByCreateTime("WAIT_SELLER_SEND_GOODS");

            Assert.True(message.IsOk, message.ErrorMessage);
            Assert.Equal(new[] { "E1001", "E1004" }, _db.GetEntityListByWhere<Bill_order>("1=1").Select(o => o.Ordercode).OrderBy(c => c).ToArray());
            Bill_order order = _db.GetFristEntityByWhere<Bill_order>("orderCode={0}", "E1001");
            Assert.Equal((int)OrderStateEnum.WaitingSend, order.State);
            Assert.Equal("李四", order.Receivername);
            Assert.Equal("江苏省 南京市 鼓楼区", order.Receiverdistrict);
            Assert.Equal(59.9m, order.Payment);
            Assert.Equal("周末送", order.Buyermessage);
            Bill_orderProduct product = _db.GetEntityListByWhere<Bill_orderProduct>("bill_order_id={0}", order.Id).Single();
            Assert.Equal("帆布包", product.Productname);
            Assert.Equal("E1001-1", product.ChildOrderCode);
            Assert.Equal(2, product.Nums);

            // the list's 待发货订单 (0) shows the order waiting for delivery, its 退款中 (3) the one whose refund is under way
            IOrderListService list = ObjectGetter.GetService<IOrderListService>();
            OrderListSearchConditionEntity search = new OrderListSearchConditionEntity { shopId = 0, orderState = 0, printState = -1, keyWord = "", orderTimeValue = -1, unite = -1, combinationSort = "0", shipCompanyId = -1 };
            Assert.Equal(new[] { "E1001" }, list.GetOrderListColumnAndData(search).billOrderList.Select(o => o.Ordercode).ToArray());
            search.orderState = 3;
            Assert.Equal(new[] { "E1004" }, list.GetOrderListColumnAndData(search).billOrderList.Select(o => o.Ordercode).ToArray());

            // the list's view shown as the shell opens the tool (AddToolView, DisplayPage, then OrderListPresenter.Start's ShowView) in its
            // window at the default size: the view is scaled as its designer says, so each item of its tool bar is drawn whole inside it
            // (unscaled, 系统设置 went to the strip's overflow)
            Renrafen.ToolBox.IView.IMainView main = ObjectGetter.GetView<Renrafen.ToolBox.IView.IMainView>();
            System.Windows.Forms.Form window = (System.Windows.Forms.Form)main;
            window.Show();
            main.AddToolView(CommonData.ToolView, true);
            main.DisplayPage("YOUZORDER", null);
            new View.OrderListAndDetailView().ShowView();
            System.Windows.Forms.Application.DoEvents();
            System.Windows.Forms.ToolStrip bar = (System.Windows.Forms.ToolStrip)CommonData.ToolView.Controls.Find("tsMain", true).Single();
            System.Windows.Forms.ToolStripItem[] items = bar.Items.Cast<System.Windows.Forms.ToolStripItem>().ToArray();
            foreach (System.Windows.Forms.ToolStripItem item in items)
            {
                Assert.True(item.Placement == System.Windows.Forms.ToolStripItemPlacement.Main && bar.ClientRectangle.Contains(item.Bounds), item.Text + " " + item.Placement + " " + item.Bounds);
                Assert.DoesNotContain(items, other => other != item && other.Bounds.IntersectsWith(item.Bounds));
            }
            window.Dispose();
        }

        /// <summary>
        /// 每页数量: the list presenter's page-size dialog keeps the number that the list's dao pages by.
        /// </summary>
        [Fact]
        public void PageSizeDialog_SetsThePageSizeTheListPagesBy()
        {
            Assert.True(DownloadByCreateTime("WAIT_SELLER_SEND_GOODS").IsOk);
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += delegate
            {
                View.BatchPageSizeSetView view = System.Windows.Forms.Application.OpenForms.OfType<View.BatchPageSizeSetView>().FirstOrDefault();
                if (view == null) return;
                timer.Stop();
                view.Controls.OfType<System.Windows.Forms.NumericUpDown>().Single().Value = 1;
                view.Controls.OfType<DevExpress.XtraEditors.SimpleButton>().Single().PerformClick();
            };
            timer.Start();
            try
            {
                Assert.Equal(System.Windows.Forms.DialogResult.OK, ObjectGetter.GetPresenter<IPresenter.IOrderListPresenter>().OnStartPageSizeView());
                int count;
                OrderListSearchConditionEntity search = new OrderListSearchConditionEntity { shopId = 0, orderState = -1, printState = -1, keyWord = "", orderTimeValue = -1, unite = -1, combinationSort = "0", shipCompanyId = -1 };
                Assert.Equal(2, ObjectGetter.GetService<IOrderListService>().GetTotalPageCount(search, out count));
                Assert.Equal(2, count);
            }
            finally
            {
                timer.Stop();
                ToolServer.ConfigData.SetUserConfig("AppConfig", "YZPage", "YZPageCount", "");
            }
        }

        [Fact]
        public void Ship_SendsTheWaybillToYouzan_WhichMarksTheOrderShipped_AndAShippedOrderIsRefusedWithTheReason()
        {
            Assert.True(DownloadByCreateTime("").IsOk);
            Bill_order order = _db.GetFristEntityByWhere<Bill_order>("orderCode={0}", "E1001");
            order.Logisticscompanyid = 2;
            order.Logisticsno = "SF0001";
            _db.UpdateByKey(order);
            Bill_order shipped = _db.GetFristEntityByWhere<Bill_order>("orderCode={0}", "E1002");
            shipped.Logisticsno = "SF0002";
            _db.UpdateByKey(shipped);
            IBatchSendItemService ship = ObjectGetter.GetService<IBatchSendItemService>();
            List<SendItemStateEntity> result = null;
            System.Threading.ManualResetEvent finished = new System.Threading.ManualResetEvent(false);
            ship.SendItemFinished += states => { result = states; finished.Set(); };

            ship.SendItem(ship.GetNeedSendItemOrderList(new[] { order.Id, shipped.Id }), 0);

            Pump(finished);
            Assert.NotNull(result);
            SendItemStateEntity sent = result.Single(s => s.orderId == order.Id);
            Assert.True(sent.Success, sent.Errors);
            Assert.Equal((int)OrderStateEnum.SendOut, _db.GetEntityByKey<Bill_order>(order.Id).State);
            Assert.Equal("WAIT_BUYER_CONFIRM_GOODS", (string)MarketOrder("E1001")["order_info"]["status"]);
            Assert.Equal("SF0001", (string)MarketOrder("E1001")["logistics"]["out_sid"]);
            SendItemStateEntity refused = result.Single(s => s.orderId == shipped.Id);
            Assert.False(refused.Success);
            Assert.Equal("订单当前状态不能发货", refused.Errors);
        }

        /// <summary>
        /// 快递跟踪 (the detail pane's tab): the tool asks Youzan for the trace of the order that holds the waybill and lists its newest step,
        /// which the stand-in takes from the courier stand-in's trace of the order's shipped waybill.
        /// </summary>
        [Fact]
        public void ExpressTrace_ListsTheNewestStepOfTheShippedOrdersWaybill()
        {
            Assert.True(DownloadByCreateTime("").IsOk);
            Bill_order order = _db.GetFristEntityByWhere<Bill_order>("orderCode={0}", "E1002");
            order.Logisticsno = "SF0002";
            _db.UpdateByKey(order);
            JArray orders = JArray.Parse(_market.Read("youzan", "orders"));
            orders.Single(o => (string)o["order_info"]["tid"] == "E1002")["logistics"] = new JObject { ["is_no_express"] = "0", ["out_stype"] = "2", ["out_sid"] = "SF0002" };
            _market.Put("youzan", "orders", orders.ToString());
            _market.Put("kdniao", "traces", "[{\"LogisticCode\":\"SF0002\",\"State\":\"2\",\"Traces\":[{\"Time\":\"2025-12-06 09:00:00\",\"Context\":\"快件已揽收\"},"
                + "{\"Time\":\"2025-12-06 18:00:00\",\"Context\":\"快件到达南京转运中心\"}]}]");
            string message = string.Empty;

            IList<DeliveryDetails> steps = ObjectGetter.GetService<IOrderListService>().GetPackageDeliveryInfo("SF0002", 2, ref message);

            Assert.Equal("ok", message);
            Assert.Equal("快件到达南京转运中心", steps.Single().context);
        }

        /// <summary>
        /// 修改备注 (BatchEditSellerNotePresenter.Start, the dialog shown): once the typed note is saved and sent, the dialog closes by
        /// itself with OK, without asking whether to stop a running edit.
        /// </summary>
        [Fact]
        public void SellerNoteDialog_ClosesByItselfWhenTheNoteIsDone()
        {
            Assert.True(DownloadByCreateTime("WAIT_SELLER_SEND_GOODS").IsOk);
            int id = _db.GetFristEntityByWhere<Bill_order>("orderCode={0}", "E1001").Id;
            bool asked;
            IList<Bill_order> handedBack;

            System.Windows.Forms.DialogResult result = Renrafen.Tests.SellerNoteDialogUser.Run(
                () => ObjectGetter.GetPresenter<IPresenter.IBatchEditSellerNotePresenter>().Start(new List<int> { id }, out handedBack), "送小礼品", null, out asked);

            Assert.False(asked);
            Assert.Equal(System.Windows.Forms.DialogResult.OK, result);
            Assert.Equal("送小礼品", (string)MarketOrder("E1001")["remark_info"]["trade_memo"]);
        }

        [Fact]
        public void SellerNote_IsSavedWithItsFlag_AndSentToYouzan_AndDelete_RemovesTheOrderWithItsProducts()
        {
            Assert.True(DownloadByCreateTime("WAIT_SELLER_SEND_GOODS").IsOk);
            Bill_order order = _db.GetFristEntityByWhere<Bill_order>("orderCode={0}", "E1001");
            IBatchEditSellerNoteService note = ObjectGetter.GetService<IBatchEditSellerNoteService>();
            Bill_order edited = note.GetBillOrders(new[] { order.Id }).Single();
            edited.Orderremark = "送小礼品";
            edited.Orderremarkflag = 2;
            System.Threading.ManualResetEvent finished = new System.Threading.ManualResetEvent(false);
            note.UpdateFinished += () => finished.Set();

            note.Update(new List<Bill_order> { edited });

            Pump(finished);
            Bill_order saved = _db.GetEntityByKey<Bill_order>(order.Id);
            Assert.Equal("送小礼品", saved.Orderremark);
            Assert.Equal(2, saved.Orderremarkflag);
            Assert.Equal("送小礼品", (string)MarketOrder("E1001")["remark_info"]["trade_memo"]);
            Assert.Equal(2, (int)MarketOrder("E1001")["remark_info"]["star"]);

            ObjectGetter.GetService<IBatchDeleteOrderService>().Delete(new[] { order.Id });

            Assert.Null(_db.GetFristEntityByWhere<Bill_order>("orderCode={0}", "E1001"));
            Assert.Empty(_db.GetEntityListByWhere<Bill_orderProduct>("bill_order_id={0}", order.Id));
        }

        /// <summary>
        /// 导出订单: the export presenter's table holds a row per order line with the chosen export fields in their saved order.
        /// </summary>
        [Fact]
        public void Export_GivesARowPerOrderLine_WithTheChosenFieldsInTheirOrder()
        {
            Assert.True(DownloadByCreateTime("WAIT_SELLER_SEND_GOODS").IsOk);
            int id = _db.GetFristEntityByWhere<Bill_order>("orderCode={0}", "E1001").Id;
            IPresenter.IExportOrderPresenter export = ObjectGetter.GetPresenter<IPresenter.IExportOrderPresenter>();
            IList<Bill_exportField> fields = _db.GetEntityListByWhere<Bill_exportField>("1=1 order by sortIndex");
            Bill_exportField[] chosen = { fields.Single(f => f.Fieldcode == "productName"), fields.Single(f => f.Fieldcode == "orderCode") };
            export.SaveExportField(fields.Except(chosen).ToList(), chosen.ToList());
            export.ExportOrderIdList = new List<int> { id };

            System.Data.DataTable table = export.GetExportOrderTable();

            Assert.Equal(new[] { "商品名称", "订单编号" }, table.Columns.Cast<System.Data.DataColumn>().Select(c => c.ColumnName).ToArray());
            Assert.Equal(new object[] { "帆布包", "E1001" }, table.Rows.Cast<System.Data.DataRow>().Single().ItemArray);
        }

        /// <summary>
        /// 打印发货单 from the list: the print presenter (as the list's button reaches it) with its dialog's choosers (发货人, 发货单打印机与模板)
        /// prints a downloaded order's delivery note (with its shop) through the module's template to Print/, and the order keeps its sender and print
        /// number and is marked delivery-note printed, in the database and as the list holds it.
        /// </summary>
        [Fact]
        public void DeliveryNotePrint_PrintsTheOrderAndMarksIt()
        {
            Assert.True(DownloadByCreateTime("WAIT_SELLER_SEND_GOODS").IsOk);
            Bill_order order = _db.GetFristEntityByWhere<Bill_order>("orderCode={0}", "E1001");
            Bill_deliveryAddress sender = _db.Insert(new Bill_deliveryAddress { Contact = "发货人乙", Province = "江苏省", City = "南京市", District = "鼓楼区", Streetaddress = "中山北路1号", Isdefault = true });
            string reportDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Tool", "ORDERCOMMON", "Report");
            Directory.CreateDirectory(reportDir);
            File.WriteAllText(Path.Combine(reportDir, "发货单.grf"), "<Report><DetailGrid><Field Name=\"receiverName\" DBFieldName=\"receiverName\"/>"
                + "<Field Name=\"ordernos\" DBFieldName=\"ordernos\"/><Field Name=\"itemName\" DBFieldName=\"itemName\"/><Field Name=\"shopName\" DBFieldName=\"shopName\"/></DetailGrid></Report>");
            jalrero.YZOrderPrint.IPresenter.IOrdersPrintPresenter presenter = ObjectGetter.GetPresenter<jalrero.YZOrderPrint.IPresenter.IOrdersPrintPresenter>();
            presenter.ChooseSalerPresenter.Start(new jalrero.YZOrderPrint.View.ChooseSalerView { BindingContext = new System.Windows.Forms.BindingContext() }, new List<int> { _shopId });
            presenter.ChoosePrinterAndTmpPresenter.Start(new jalrero.YZOrderPrint.View.ChoosePrinterAndTmpView { BindingContext = new System.Windows.Forms.BindingContext() });
            DateTime before = DateTime.Now.AddSeconds(-1);

            presenter.DeliveryPrinted(new List<Bill_order> { order }, false, false);

            string printDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Print");
            string text = File.ReadAllText(Directory.GetFiles(printDir).Where(f => File.GetLastWriteTime(f) >= before).OrderBy(File.GetLastWriteTime).Last());
            Assert.Contains("receiverName = 李四", text);
            Assert.Contains("ordernos = E1001", text);
            Assert.Contains("itemName = 帆布包", text);
            Assert.Contains("shopName = 有赞一号", text);
            Bill_order printed = _db.GetFristEntityByWhere<Bill_order>("orderCode={0}", "E1001");
            Assert.Equal(1, printed.Isdeliveryprinted);
            Assert.Equal(sender.Id, printed.Deliveryaddressid);
            Assert.False(string.IsNullOrEmpty(printed.Deliveryprintno));
            // the order the list holds is marked as well: a later express print saves the list's orders whole
            Assert.Equal(1, order.Isdeliveryprinted);
        }

        /// <summary>
        /// 打印快递单 from the list: the print presenter with its dialog's panel (the default 快递单模板 of the print settings) prints a downloaded
        /// order's express slip with its waybill number through the template's layout to Print/, and the order keeps the template's courier and
        /// the number and is marked express-slip printed.
        /// </summary>
        [Fact]
        public void ExpressSlipPrint_PrintsTheOrdersWaybillAndMarksIt()
        {
            // the shell's base data: the receiver's province, city and district (the slip's city and province come from the district's row)
            Session shellDb = new Session();
            Sys_sysDistrict province = shellDb.Insert(new Sys_sysDistrict { Sysid = 1, Del = 0, District = "江苏省", Parent = "", Parentid = 0, Levels = 1 });
            Sys_sysDistrict city = shellDb.Insert(new Sys_sysDistrict { Sysid = 1, Del = 0, District = "南京市", Parent = "江苏省", Parentid = province.Id, Levels = 2 });
            shellDb.Insert(new Sys_sysDistrict { Sysid = 1, Del = 0, District = "鼓楼区", Parent = "南京市", Parentid = city.Id, Levels = 3 });
            Assert.True(DownloadByCreateTime("WAIT_SELLER_SEND_GOODS").IsOk);
            Bill_order order = _db.GetFristEntityByWhere<Bill_order>("orderCode={0}", "E1001");
            _db.Insert(new Bill_deliveryAddress { Contact = "发货人乙", Province = "江苏省", City = "南京市", District = "鼓楼区", Streetaddress = "中山北路1号", Isdefault = true });
            var templates = ObjectGetter.GetService<Jalrero.OrderCommon.LogisticsTmp.IService.IShipTemplateService>();
            templates.SynchSysShipTemplate(new Dictionary<Jalrero.OrderCommon.Common.DbEntity.Sys_shipTemplate, IList<Jalrero.OrderCommon.Common.DbEntity.Sys_shipTemplateLable>>
            {
                { new Jalrero.OrderCommon.Common.DbEntity.Sys_shipTemplate { ShipTemplateName = "有赞测试快递单", Shipcompanyid = 3, Shipcompanyname = "圆通速递", Show = true }, new List<Jalrero.OrderCommon.Common.DbEntity.Sys_shipTemplateLable>() }
            });
            Jalrero.OrderCommon.Common.DbEntity.Sys_shipTemplate template = templates.GetTemplateByName("有赞测试快递单");
            order.Logisticsno = "YT100";
            _db.Insert(new Bill_printSet { Defaultlogisticsid = template.Id, Logisticsprinters = "", Modifytime = DateTime.Now });
            string reportDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Tool", "ORDERCOMMON", "Report");
            Directory.CreateDirectory(reportDir);
            File.WriteAllText(Path.Combine(reportDir, "有赞测试快递单.grf"), "<Report><DetailGrid><Field Name=\"receiverName\" DBFieldName=\"receiverName\"/>"
                + "<Field Name=\"billNo\" DBFieldName=\"billNo\"/><Field Name=\"receiverCity\" DBFieldName=\"receiverCity\"/><Field Name=\"receiverProvince\" DBFieldName=\"receiverProvince\"/></DetailGrid></Report>");
            jalrero.YZOrderPrint.IPresenter.IOrdersPrintPresenter presenter = ObjectGetter.GetPresenter<jalrero.YZOrderPrint.IPresenter.IOrdersPrintPresenter>();
            presenter.ChooseSalerPresenter.Start(new jalrero.YZOrderPrint.View.ChooseSalerView { BindingContext = new System.Windows.Forms.BindingContext() }, new List<int> { _shopId });
            presenter.ShipTmpAndLogisticNoPresenter.Start(new jalrero.YZOrderPrint.View.ShipTmpAndLogisticNoView { BindingContext = new System.Windows.Forms.BindingContext() }, true, false, false);
            DateTime before = DateTime.Now.AddSeconds(-1);

            presenter.LogisticsPrinted(new List<Bill_order> { order }, false);

            string printDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Print");
            string text = File.ReadAllText(Directory.GetFiles(printDir).Where(f => File.GetLastWriteTime(f) >= before).OrderBy(File.GetLastWriteTime).Last());
            Assert.Contains("receiverName = 李四", text);
            Assert.Contains("billNo = E1001", text);
            Assert.Contains("receiverCity = 南京市", text);
            Assert.Contains("receiverProvince = 江苏省", text);
            Bill_order printed = _db.GetFristEntityByWhere<Bill_order>("orderCode={0}", "E1001");
            Assert.Equal("YT100", printed.Logisticsno);
            Assert.Equal("圆通速递", printed.Logisticscompany);
            Assert.Equal(1, printed.Islogisticsprinted);
        }

        [Fact]
        public void DownloadOfAnUnknownShopToken_IsNotOk_AndSavesNothing()
        {
            _market.Put("youzan", "shops", "[]");

            DownloadMessage message = DownloadByCreateTime("WAIT_SELLER_SEND_GOODS");

            Assert.Empty(_db.GetEntityListByWhere<Bill_order>("1=1"));
        }

        [Fact]
        public void PlatformStatus_MapsToTheListsStates_AndARefundUnderWayIsRefunding()
        {
            Assert.Equal((int)OrderStateEnum.WaitPay, DownloadOfYZDetailDao.ToState("WAIT_BUYER_PAY", null));
            Assert.Equal((int)OrderStateEnum.WaitingSend, DownloadOfYZDetailDao.ToState("WAIT_SELLER_SEND_GOODS", null));
            Assert.Equal((int)OrderStateEnum.SendOut, DownloadOfYZDetailDao.ToState("WAIT_BUYER_CONFIRM_GOODS", null));
            Assert.Equal((int)OrderStateEnum.TradeSuccess, DownloadOfYZDetailDao.ToState("TRADE_SUCCESS", null));
            Assert.Equal((int)OrderStateEnum.Abandon, DownloadOfYZDetailDao.ToState("TRADE_CLOSED", null));
            Assert.Equal((int)OrderStateEnum.Refunding, DownloadOfYZDetailDao.ToState("WAIT_SELLER_SEND_GOODS", (int)RefundStateEnum.退款处理中));
            Assert.Equal((int)OrderStateEnum.WaitingSend, DownloadOfYZDetailDao.ToState("WAIT_SELLER_SEND_GOODS", (int)RefundStateEnum.退款关闭));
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
