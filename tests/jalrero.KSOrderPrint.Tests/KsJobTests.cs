using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using jalrero.KSOrderPrint.Common;
using jalrero.KSOrderPrint.DbEntity;
using jalrero.KSOrderPrint.DbEntity.ViewEntity;
using jalrero.KSOrderPrint.IService;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.Tests;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Xunit;

// The tool's CommonData, the shell's settings and container are shared: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace jalrero.KSOrderPrint.Tests
{
    /// <summary>
    /// The tool's jobs through its services as its registers join them in the shell's container, over the tool database that its start
    /// makes (CommonData.Initial with DB/ksorder.sql), for a Kuaishou shop (openId OPEN-1) of the shell, against the marketplace stand-in.
    /// </summary>
    public sealed partial class KsJobTests : IDisposable
    {
        private const string Token = "KS-TOKEN-1";
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "ks-" + Guid.NewGuid().ToString("N"));
        private readonly MarketSite _market = new MarketSite();
        private readonly Session _db;
        private readonly int _shopId;
        private readonly long _now = (long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalMilliseconds;

        private class KsToolView : ToolViewBase
        {
            public override void InitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList) { needUpdateBaseDataTypeList = null; }
            public override void OpenTool() { }
            public override void CloseTool(bool beforeAppExit, out bool cancelClose, params string[] parms) { cancelClose = false; }
        }

        public KsJobTests()
        {
            ShellDatabase.Renew();
            ObjectGetter.Container = Renrafen.ToolBox.Program.BuildContainer();
            Renrafen.ToolBox.Presenter.ProgramPresenter.SetupDatabase();
            Renrafen.ToolBox.Presenter.ProgramPresenter.InitialToolServer();
            ContainerBuilderFactory.GetContainerBuilderFromAssebly(typeof(CommonData).Assembly).Build(ObjectGetter.Container);
            Directory.CreateDirectory(_dir);
            CommonData.Initial(new KsToolView { Code = "KSORDER" }, "Data Source=" + Path.Combine(_dir, "nsdata.db"));
            typeof(Jalrero.OrderCommon.Common.CommonData).GetField("_commonToolCode", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, "KSORDER");
            _db = new Session(DbTypeEnum.Sqlite, CommonData.ConnString);
            Sys_shop shop = new Sys_shop();
            shop.Sysid = 59;
            shop.Name = "快手一号";
            shop.Appkey = "OPEN-1";
            shop.Authcode = RijndaelCrypt.EncryptTo(Token);
            shop.R2_expires_in = DateTime.Now.AddDays(7);
            shop.OrderDeadLine = DateTime.Now.AddDays(30);
            Session shellDb = new Session();
            shellDb.Insert(shop);
            _shopId = shellDb.GetFristEntityByWhere<Sys_shop>("appkey={0}", "OPEN-1").Id;
            _market.Put("ks", "shops", "[{\"openId\":\"OPEN-1\",\"sellerId\":\"9001\",\"name\":\"快手一号\",\"access_token\":\"" + Token + "\"}]");
            _market.Put("ks", "orders", "[" + Order("5001", "30", 30) + "," + Order("5002", "40", 20) + "," + Order("5003", "30", 60 * 24 * 3) + "]");
        }

        private string Order(string oid, string status, int minutesAgo)
        {
            string time = (_now - minutesAgo * 60000L).ToString();
            return "{\"sellerOpenId\":\"OPEN-1\",\"orderBaseInfo\":{\"oid\":\"" + oid + "\",\"status\":\"" + status + "\",\"createTime\":\"" + time + "\",\"payTime\":\"" + time +
                   "\",\"updateTime\":\"" + time + "\",\"totalFee\":\"2990\",\"expressFee\":\"500\",\"buyerNick\":\"买家" + oid + "\",\"remark\":\"尽快发货\"}," +
                   "\"orderItemInfo\":{\"itemId\":\"88\",\"itemTitle\":\"保温杯\",\"skuDesc\":\"白色\",\"num\":\"1\",\"price\":\"2490\",\"goodsCode\":\"BWB-1\"}," +
                   "\"orderAddress\":{\"consignee\":\"张三\",\"mobile\":\"13800000000\",\"province\":\"浙江省\",\"city\":\"杭州市\",\"district\":\"西湖区\",\"address\":\"文三路100号\"}," +
                   "\"orderNote\":{\"sellerNote\":[]}}";
        }

        private DownloadMessage DownloadByCreateTime(string viewStatus)
        {
            return ObjectGetter.GetService<IDownloadOfOrderDetailService>().DownloadOrderDetail(new OrderConditionEntity
            {
                ShopId = _shopId,
                State = viewStatus,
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
            DownloadMessage message = DownloadByCreateTime("3");

            Assert.True(message.IsOk, message.ErrorMessage);
            Bill_order order = _db.GetEntityListByWhere<Bill_order>("1=1").Single();
            Assert.Equal("5001", order.Ordercode);
            Assert.Equal((int)OrderStateEnum.已付款, order.State);
            Assert.Equal("张三", order.Receivername);
            Assert.Equal("浙江省 杭州市 西湖区", order.Receiverdistrict);
            Assert.Equal(29.9m, order.Payment);
            Assert.Equal(5m, order.Postfee);
            Bill_orderProduct product = _db.GetEntityListByWhere<Bill_orderProduct>("bill_order_id={0}", order.Id).Single();
            Assert.Equal("保温杯", product.Productname);
            Assert.Equal(24.9m, product.Price);

            // the list's 待发货订单 (3) shows it, its 待签收订单 (4) does not
            IOrderListService list = ObjectGetter.GetService<IOrderListService>();
            OrderListSearchConditionEntity search = new OrderListSearchConditionEntity { shopId = 0, orderState = 3, printState = -1, keyWord = "", orderTimeValue = -1, unite = -1, combinationSort = "0", shipCompanyId = -1 };
            Assert.Equal(new[] { "5001" }, list.GetOrderListColumnAndData(search).billOrderList.Select(o => o.Ordercode).ToArray());
            search.orderState = 4;
            Assert.Empty(list.GetOrderListColumnAndData(search).billOrderList);

            // the list as the tool opens it (with a second order to send): the tick column (added before the frozen columns) stays beside the saved columns,
            // a selected row shows ticked, and the corner counts ticked/all; a right press on one of two ticked rows (for the list's menu) keeps both
            _market.Put("ks", "orders", "[" + Order("5004", "30", 10).Replace("张三", "李四") + "]");
            Assert.True(DownloadByCreateTime("3").IsOk);
            ObjectGetter.GetPresenter<jalrero.KSOrderPrint.IPresenter.IStartOrderPrintPresenter>().Start();
            Renrafen.ToolBox.Controls.RenrafenDataGridViewWithCheckBox grid = (Renrafen.ToolBox.Controls.RenrafenDataGridViewWithCheckBox)CommonData.ToolView.GetCurrentDisplayView().Controls.Find("dgvOrderList", true)[0];
            grid.ClearSelection();
            grid.Rows[0].Selected = true;
            Assert.Equal(new object[] { "5001", true, "1/2" }, new object[] { ((Bill_order)grid.Rows[1].Tag).Ordercode, grid.Rows[0].Cells["checkBox"].Value, grid.TopLeftHeaderCell.Value });
            grid.Rows[1].Selected = true;
            System.Drawing.Rectangle cell = grid.GetCellDisplayRectangle(grid.Columns["orderCode"].Index, 0, false);
            typeof(System.Windows.Forms.Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, new object[] { new System.Windows.Forms.MouseEventArgs(System.Windows.Forms.MouseButtons.Right, 1, cell.X + 2, cell.Y + 2, 0) });
            Assert.Equal(new object[] { 2, "2/2" }, new object[] { grid.SelectedRows.Count, grid.TopLeftHeaderCell.Value });

            // in the shell's tool page (of the default window and of the maximised one), the detail's 保存 and 重新下载该订单 lie whole in the page
            System.Windows.Forms.Form shell = new System.Windows.Forms.Form();
            DevExpress.XtraTab.XtraTabControl tabs = new DevExpress.XtraTab.XtraTabControl { Dock = System.Windows.Forms.DockStyle.Fill };
            DevExpress.XtraTab.XtraTabPage page = new DevExpress.XtraTab.XtraTabPage();
            page.Controls.Add(CommonData.ToolView);
            CommonData.ToolView.Dock = System.Windows.Forms.DockStyle.Fill;
            tabs.TabPages.Add(page);
            shell.Controls.Add(tabs);
            shell.Show();
            foreach (System.Drawing.Size size in new[] { new System.Drawing.Size(1125, 647), new System.Drawing.Size(1271, 864) })
            {
                shell.ClientSize = size;
                System.Windows.Forms.Application.DoEvents();
                foreach (string name in new[] { "btnSave", "btnRedownloadOrder" })
                {
                    System.Windows.Forms.Control button = CommonData.ToolView.Controls.Find(name, true)[0];
                    Assert.True(page.RectangleToScreen(page.ClientRectangle).Contains(button.Parent.RectangleToScreen(button.Bounds)), name + " lies outside the page at " + size);
                }
            }
            shell.Close();
        }

        [Fact]
        public void Ship_SendsTheWaybillToKuaishou_WhichMarksTheOrderShipped_AndTheOrderIsShippedHere()
        {
            Assert.True(DownloadByCreateTime("3").IsOk);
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
            Assert.Equal((int)OrderStateEnum.已发货, _db.GetEntityByKey<Bill_order>(order.Id).State);
            Newtonsoft.Json.Linq.JToken shipped = Newtonsoft.Json.Linq.JArray.Parse(_market.Read("ks", "orders")).Single(o => (string)o["orderBaseInfo"]["oid"] == "5001");
            Assert.Equal("40", (string)shipped["orderBaseInfo"]["status"]);
            Assert.Equal("STO0001", (string)shipped["orderLogisticsInfo"][0]["expressNo"]);
        }

        [Fact]
        public void SellerNote_IsSavedWithItsFlag_AndDelete_RemovesTheOrderWithItsProducts()
        {
            Assert.True(DownloadByCreateTime("3").IsOk);
            Bill_order order = _db.GetEntityListByWhere<Bill_order>("1=1").Single();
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

            Assert.Empty(_db.GetEntityListByWhere<Bill_order>("1=1"));
            Assert.Empty(_db.GetEntityListByWhere<Bill_orderProduct>("1=1"));
        }

        [Fact]
        public void Export_WritesTheChosenOrdersFieldsByTheirNames()
        {
            Assert.True(DownloadByCreateTime("3").IsOk);
            Bill_order order = _db.GetEntityListByWhere<Bill_order>("1=1").Single();

            // as the list's 导出订单 hands the chosen orders to the export presenter (part 222)
            jalrero.KSOrderPrint.IPresenter.IExportOrderPresenter export = ObjectGetter.GetPresenter<jalrero.KSOrderPrint.IPresenter.IExportOrderPresenter>();
            export.ExportOrderIdList = new[] { order.Id };
            System.Data.DataTable table = export.GetExportOrderTable();

            System.Data.DataRow row = table.Rows.Cast<System.Data.DataRow>().Single();
            Assert.Equal("5001", row["订单编号"]);
            Assert.Equal("浙江省 杭州市 西湖区", row["收货人所在地区"]);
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
        public void PrintDelivery_ThroughThePresentersDeliveryService_WritesTheDownloadedOrdersFields()
        {
            Assert.True(DownloadByCreateTime("3").IsOk);
            Bill_order order = _db.GetEntityListByWhere<Bill_order>("1=1").Single();
            WriteTemplate("快手发货单", "receiverName", "ordernos", "itemName", "shopName");
            var orders = new Dictionary<string, IList<Bill_order>> { { "1", new List<Bill_order> { order } } };

            string text = PrintedBy(() => ObjectGetter.GetService<IOrdersPrintDeliveryService>().DeliveryPrinted(orders, "打印机1", "快手发货单"));

            Assert.Contains("Printer: 打印机1", text);
            Assert.Contains("receiverName = 张三", text);
            Assert.Contains("ordernos = 5001", text);
            Assert.Contains("itemName = 保温杯", text);
            Assert.Contains("shopName = 快手一号", text);
        }

        [Fact]
        public void PrintExpressSlip_ThroughThePresentersSingleService_WritesTheReceiverOfTheDownloadedOrder()
        {
            ContainerBuilderFactory.GetContainerBuilderFromAssebly(typeof(Jalrero.OrderCommon.DzmdInfo.IService.ICaiNiaoPrintSetService).Assembly).Build(ObjectGetter.Container);
            Assert.True(DownloadByCreateTime("3").IsOk);
            Bill_order order = _db.GetEntityListByWhere<Bill_order>("1=1").Single();
            order.Logisticsprinter = "打印机2";
            WriteTemplate("快手快递单", "receiverName", "receiverAddress", "receiverMobile");
            var orders = new Dictionary<string, IList<Bill_order>> { { "1", new List<Bill_order> { order } } };
            var template = new Jalrero.OrderCommon.Common.DbEntity.Sys_shipTemplate { Id = 1, ShipTemplateName = "快手快递单", Width = 2300, Height = 1270 };
            string message = string.Empty;

            string text = PrintedBy(() => ObjectGetter.GetService<IOrdersPrintLogisticsSingleService>().LogisticsPrinted(orders, template, false, null, ref message));

            Assert.Contains("Printer: 打印机2", text);
            Assert.Contains("receiverName = 张三", text);
            Assert.Contains("文三路100号", text);
            Assert.Contains("receiverMobile = 13800000000", text);
        }

        [Fact]
        public void PrintSettings_SavedThroughThePrintSetPresenter_AreThePrinterAndTemplateTheExpressSlipPrintsWith()
        {
            ContainerBuilderFactory.GetContainerBuilderFromAssebly(typeof(Jalrero.OrderCommon.DzmdInfo.IService.ICaiNiaoPrintSetService).Assembly).Build(ObjectGetter.Container);
            Assert.True(DownloadByCreateTime("3").IsOk);
            Bill_order order = _db.GetEntityListByWhere<Bill_order>("1=1").Single();
            IPresenter.IPrintSetPresenter printSet = ObjectGetter.GetPresenter<IPresenter.IPrintSetPresenter>();
            int templateId = printSet.GetUserShipTemplate().First().Id;

            printSet.SavePrintSet(new Bill_printSet { Usemultiprinter = false, Logisticsprinters = "PrintToFile", Defaultlogisticsid = templateId, Modifytime = DateTime.Now });

            IPresenter.IShipTmpAndLogisticNoPresenter printView = ObjectGetter.GetPresenter<IPresenter.IShipTmpAndLogisticNoPresenter>();
            Bill_printSet saved = printView.GetPrintSet();
            Assert.False(saved.Usemultiprinter);
            var template = printView.GetShipTemplateById(saved.Defaultlogisticsid);
            order.Logisticsprinter = saved.Logisticsprinters;
            WriteTemplate(template.ShipTemplateName, "receiverName");
            var orders = new Dictionary<string, IList<Bill_order>> { { "1", new List<Bill_order> { order } } };
            string message = string.Empty;

            string text = PrintedBy(() => ObjectGetter.GetService<IOrdersPrintLogisticsSingleService>().LogisticsPrinted(orders, template, false, null, ref message));

            Assert.Contains("Printer: PrintToFile", text);
            Assert.Contains("receiverName = 张三", text);
        }

        [Fact]
        public void SortSetting_SavedThroughItsPresenter_ComesBackAsTheChosenColumns_WhichLeaveTheAvailableOnes()
        {
            IPresenter.IBillOrderSortSettingPresenter sortSetting = ObjectGetter.GetPresenter<IPresenter.IBillOrderSortSettingPresenter>();
            IList<Bill_column> available;
            string sortType;
            sortSetting.GetColumns(out available, out sortType);
            string[] codes = available.Take(2).Select(c => c.Columncode).ToArray();

            sortSetting.SaveColumns(string.Join(",", codes) + ",", "desc");

            Dictionary<string, string> chosen = sortSetting.GetColumns(out available, out sortType);
            Assert.Equal(codes, chosen.Keys.ToArray());
            Assert.Equal("desc", sortType);
            Assert.DoesNotContain(available, c => codes.Contains(c.Columncode));
        }

        [Fact]
        public void BillOfLoading_SumsTheChosenOrdersProducts_AndPrintMarksTheOrdersPrinted()
        {
            Assert.True(DownloadByCreateTime("3").IsOk);
            Bill_order order = _db.GetEntityListByWhere<Bill_order>("1=1").Single();
            IPresenter.IBillOfLoadingPresenter billOfLoading = ObjectGetter.GetPresenter<IPresenter.IBillOfLoadingPresenter>();

            WriteTemplate("提货单", "itemName", "nums");
            IList<Bill_orderProduct> products = ObjectGetter.GetService<IBillOfLoadingService>().GetBillProdect(new List<Bill_order> { order });

            string text = PrintedBy(() => billOfLoading.Print(products, "PrintToFile"));

            Assert.Contains("Printer: PrintToFile", text);
            Assert.Contains("保温杯", text);
            Assert.Equal(1, _db.GetEntityByKey<Bill_order>(order.Id).IsBillOfLoadingPrinted);
        }

        [Fact]
        public void ShortTitle_SavedForAProduct_GoesToEveryLineOfItsMerchantCode_AndIntoTheShortTitleLibrary()
        {
            Assert.True(DownloadByCreateTime("3").IsOk);
            Bill_orderProduct product = _db.GetEntityListByWhere<Bill_orderProduct>("1=1").Single();
            product.Shorttitle = "杯子";

            ObjectGetter.GetService<IManageShortTitleService>().Update(product);

            Assert.Equal("杯子", _db.GetEntityByKey<Bill_orderProduct>(product.Id).Shorttitle);
            Assert.Equal("杯子", _db.GetEntityListByWhere<Bill_itemShortName>("code={0}", "BWB-1").Single().Itemshortname);
        }

        [Fact]
        public void DeliveryNoteSettings_WrittenThroughThePresenter_AreReadBack()
        {
            IPresenter.IDeleverBillSetCntPresenter presenter = ObjectGetter.GetPresenter<IPresenter.IDeleverBillSetCntPresenter>();
            LogisiticsBillPrintSettingDTO dto;
            Exception error;
            presenter.OnGetSettings(out dto, out error);
            Assert.Null(error);
            dto.titlecCntent = "快手发货单";
            dto.showPage = false;

            presenter.WritePrintCnt(dto);

            presenter.OnGetSettings(out dto, out error);
            Assert.Equal("快手发货单", dto.titlecCntent);
            Assert.False(dto.showPage);
        }

        [Fact]
        public void BatchDeleteList_DeletesTheGivenOrders_AndReportsTheCount()
        {
            _market.Put("ks", "orders", "[" + Order("5001", "30", 30) + "," + Order("5004", "30", 40) + "]");
            Assert.True(DownloadByCreateTime("3").IsOk);
            IList<Bill_order> orders = _db.GetEntityListByWhere<Bill_order>("1=1");
            Assert.Equal(2, orders.Count);
            IBatchDeleteOrderListService delete = ObjectGetter.GetService<IBatchDeleteOrderListService>();
            int deleted = -1;
            System.Threading.ManualResetEvent finished = new System.Threading.ManualResetEvent(false);
            delete.UpdateFinished += (count, text) => { deleted = count; finished.Set(); };

            delete.DeleteOrderList(orders);

            Pump(finished);
            Assert.Equal(2, deleted);
            Assert.Empty(_db.GetEntityListByWhere<Bill_order>("1=1"));
        }

        [Fact]
        public void ExpressSearch_AsksTheCourierForTheWaybillsTrace_AndGivesItsStateAndNewestStepFirst()
        {
            _market.Put("kdniao", "traces", "[{\"LogisticCode\":\"TT900\",\"State\":\"3\",\"Traces\":[{\"Time\":\"2026-12-01 10:00:00\",\"Context\":\"揽件\"},{\"Time\":\"2026-12-02 09:00:00\",\"Context\":\"已签收\"}]}]");
            Assert.True(DownloadByCreateTime("3").IsOk);
            Bill_order order = _db.GetEntityListByWhere<Bill_order>("1=1").Single();
            order.Logisticscompany = "天天快递";
            order.Logisticscompanyid = 8;
            order.Logisticsno = "TT900";
            string message = string.Empty;

            ExpressMessageData data = ObjectGetter.GetService<IBillOrderExpressSearchService>().SearchExpressMessage(new List<Bill_order> { order }, 24, 72, 24, ref message).Single();

            Assert.Equal((int)LogisticsStateEnum.签收, data.ExpressState);
            Assert.Equal("2026-12-02 09:00:00 已签收", data.MessageList[0]);
        }

        [Fact]
        public void ExpressCheck_SavesTheWaybillsStateAndNewestStepOnTheOrder()
        {
            _market.Put("kdniao", "traces", "[{\"LogisticCode\":\"TT900\",\"State\":\"3\",\"Traces\":[{\"Time\":\"2026-12-01 10:00:00\",\"Context\":\"揽件\"},{\"Time\":\"2026-12-02 09:00:00\",\"Context\":\"已签收\"}]}]");
            Assert.True(DownloadByCreateTime("3").IsOk);
            Bill_order order = _db.GetEntityListByWhere<Bill_order>("1=1").Single();
            order.Logisticscompany = "天天快递";
            order.Logisticscompanyid = 8;
            order.Logisticsno = "TT900";
            _db.UpdateByKey(order);
            string message = string.Empty;

            ObjectGetter.GetService<IBillOrderExpressCheckService>().UpdateLogisticsMessage(new List<Bill_order> { order }, ref message);

            Bill_order saved = _db.GetEntityByKey<Bill_order>(order.Id);
            Assert.Equal((int)LogisticsStateEnum.签收, saved.ExpressState);
            Assert.StartsWith("2026-12-0", saved.ExpressMessage);
        }

        [Fact]
        public void BatchTradeRate_RatesWithASavedTemplate_FirstMarkingTheOrderSellerRated_ThenBothRated()
        {
            Assert.True(DownloadByCreateTime("3").IsOk);
            Bill_order order = _db.GetEntityListByWhere<Bill_order>("1=1").Single();
            IBatchTradeRateService rating = ObjectGetter.GetService<IBatchTradeRateService>();
            rating.SaveTemplate(new Bill_appraiseTemplate { Appraiselevel = 5, Appraisecontent = "好评", IsDefault = true });
            Bill_appraiseTemplate template = rating.GetAppraiseTemplate().Single();
            Assert.Equal("好评", template.Appraisecontent);
            List<TradeRateStateEntity> states = null;
            rating.TradeRateFinished += list => states = new List<TradeRateStateEntity>(list);

            foreach (AppraiseStateEnum expected in new[] { AppraiseStateEnum.RATE_SELLER, AppraiseStateEnum.RATE_BUYER_SELLER })
            {
                states = null;
                rating.TradeRate(new List<Bill_order> { order }, (AppraiseLevelEnum)template.Appraiselevel, template.Appraisecontent);
                DateTime deadline = DateTime.Now.AddSeconds(20);
                while (states == null && DateTime.Now < deadline)
                {
                    System.Windows.Forms.Application.DoEvents();
                    System.Threading.Thread.Sleep(20);
                }

                Assert.True(states.Single().Success, states.Single().Errors);
                Assert.Equal((int)expected, _db.GetEntityByKey<Bill_order>(order.Id).Appraisestate);
            }
            Assert.Equal("已评价", rating.GetListBatchTradeRateViewEntity(new List<int> { order.Id }).Single().appraiseName);
        }

        [Fact]
        public void PrintInfo_OffersTheUnshippedOrders_AndSavesThePrinterTemplateAndWaybillOnThem()
        {
            Assert.True(DownloadByCreateTime("3").IsOk);
            Bill_order order = _db.GetEntityListByWhere<Bill_order>("1=1").Single();
            IBatchEditPrintInfoService printInfo = ObjectGetter.GetService<IBatchEditPrintInfoService>();
            Dictionary<int, string> notes;

            Bill_order offered = printInfo.GetBillOrders(new List<int> { order.Id }, out notes).Single();
            offered.Logisticsprinter = "PrintToFile";
            offered.Logisticsno = "KS0001";
            ObjectGetter.GetPresenter<IPresenter.IBatchEditPrintInfoPresenter>().OnUpdateBill(new List<Bill_order> { offered });

            Bill_order saved = _db.GetEntityByKey<Bill_order>(order.Id);
            Assert.Equal("PrintToFile", saved.Logisticsprinter);
            Assert.Equal("KS0001", saved.Logisticsno);
            _db.ExecuteNonQuery("update bill_order set state=" + (int)OrderStateEnum.已发货);
            Assert.Empty(printInfo.GetBillOrders(new List<int> { order.Id }, out notes) ?? new List<Bill_order>());
        }

        /// <summary>
        /// The Cainiao TMS waybill call (ITmsWaybillCodeGetPresenter): a new number made from the order code.
        /// </summary>
        private class TmsWaybill : Jalrero.OrderCommon.DzmdInfo.IPresenter.ITmsWaybillCodeGetPresenter
        {
            public void TMSPrint(Dictionary<string, IList<Jalrero.OrderCommon.Common.DbEntity.Bill_orders>> dicPrintNoAndOrderList, bool isCaiNiaoTool, int sysId, bool isSplit, Dictionary<string, bool> isPrintDic) { }
            public string tmsWaybillDiscard(string cpCode, string waybillCode) { return string.Empty; }
            public Jalrero.OrderCommon.Common.DbEntity.Bill_orders tmsNewWaybillGet(Jalrero.OrderCommon.Common.DbEntity.Bill_orders order, int sysId)
            {
                order.Logisticsno = "TMS" + order.Ordercode;
                return order;
            }
        }

        /// <summary>
        /// 获取新单号 (TMS) for two orders without a waybill number, as after a discard: each gets and keeps its own number.
        /// </summary>
        [Fact]
        public void TmsNewWaybill_ForTwoOrdersWithoutNumber_GivesEachItsOwnNumber()
        {
            ContainerBuilderFactory.GetContainerBuilderFromAssebly(typeof(Jalrero.OrderCommon.DzmdInfo.IService.ICaiNiaoPrintSetService).Assembly).Build(ObjectGetter.Container);
            _market.Put("ks", "orders", "[" + Order("5001", "30", 30) + "," + Order("5004", "30", 10) + "]");
            Assert.True(DownloadByCreateTime("3").IsOk);
            IPresenter.IOrdersPrintPresenter presenter = ObjectGetter.GetPresenter<IPresenter.IOrdersPrintPresenter>();
            presenter.GetType().GetField("_tmsWaybillCodeGetPresenter", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(presenter, new TmsWaybill());
            IList<Bill_order> updated = new List<Bill_order>();

            Assert.Equal(string.Empty, presenter.TMSNewWaybillCodeGet(_db.GetEntityListByWhere<Bill_order>("1=1"), ref updated));

            Assert.Equal(new[] { "TMS5001", "TMS5004" }, _db.GetEntityListByWhere<Bill_order>("1=1").OrderBy(o => o.Ordercode).Select(o => o.Logisticsno).ToArray());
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
