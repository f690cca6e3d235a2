using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using jalrero.SnOrderPrint.Common;
using jalrero.SnOrderPrint.DbEntity;
using jalrero.SnOrderPrint.DbEntity.Enum;
using jalrero.SnOrderPrint.DbEntity.ViewEntity;
using jalrero.SnOrderPrint.IService;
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

namespace jalrero.SnOrderPrint.Tests
{
    /// <summary>
    /// The tool's jobs through its services as its registers join them in the shell's container, over the tool database that its start
    /// makes (CommonData.Initial with DB/snorder.sql), for a Suning shop of the shell, against the marketplace stand-in.
    /// </summary>
    public sealed partial class SnJobTests : IDisposable
    {
        private const string Token = "SN-TOKEN-1";
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "sn-" + Guid.NewGuid().ToString("N"));
        private readonly MarketSite _market = new MarketSite();
        private readonly Session _db;
        private readonly int _shopId;

        private class SnToolView : ToolViewBase
        {
            public override void InitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList) { needUpdateBaseDataTypeList = null; }
            public override void OpenTool() { }
            public override void CloseTool(bool beforeAppExit, out bool cancelClose, params string[] parms) { cancelClose = false; }
        }

        public SnJobTests()
        {
            ShellDatabase.Renew();
            ObjectGetter.Container = Renrafen.ToolBox.Program.BuildContainer();
            Renrafen.ToolBox.Presenter.ProgramPresenter.SetupDatabase();
            Renrafen.ToolBox.Presenter.ProgramPresenter.InitialToolServer();
            ContainerBuilderFactory.GetContainerBuilderFromAssebly(typeof(CommonData).Assembly).Build(ObjectGetter.Container);
            Directory.CreateDirectory(_dir);
            CommonData.Initial(new SnToolView { Code = "SUNINGORDER" }, "Data Source=" + Path.Combine(_dir, "nsdata.db"));
            typeof(Jalrero.OrderCommon.Common.CommonData).GetField("_commonToolCode", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, "SUNINGORDER");
            _db = new Session(DbTypeEnum.Sqlite, CommonData.ConnString);
            Sys_shop shop = new Sys_shop();
            shop.Sysid = 12;
            shop.Name = "苏宁一号";
            shop.Username = "sn1001";
            shop.Authcode = RijndaelCrypt.EncryptTo(Token);
            shop.R2_expires_in = DateTime.Now.AddDays(7);
            Session shellDb = new Session();
            shellDb.Insert(shop);
            _shopId = shellDb.GetFristEntityByWhere<Sys_shop>("username={0}", "sn1001").Id;
            _market.Put("suning", "shops", "[{\"sellerId\":\"sn1001\",\"name\":\"苏宁一号\",\"access_token\":\"" + Token + "\"}]");
            _market.Put("suning", "orders", "[" + Order("SN1", "10", 2, "张三") + "," + Order("SN2", "20", 3, "李四") + "," + Order("SN3", "5", 4, "王五") + ","
                                                + Order("SN4", "30", 5, "赵六") + "," + Order("SN5", "40", 6, "钱七") + "]");
        }

        /// <summary>
        /// A Suning order as the order queries answer it: the receiver masked, the plain receiver only behind the decryption.
        /// </summary>
        private static string Order(string code, string status, int hoursAgo, string receiver)
        {
            JObject order = new JObject
            {
                ["sellerId"] = "sn1001",
                ["orderCode"] = code,
                ["orderTotalStatus"] = status,
                ["orderSaleTime"] = DateTime.Now.AddHours(-hoursAgo).ToString("yyyy-MM-dd HH:mm:ss"),
                ["userName"] = "buyer-" + code,
                ["provinceName"] = "江苏省",
                ["cityName"] = "南京市",
                ["districtName"] = "玄武区",
                ["customerName"] = receiver.Substring(0, 1) + "**",
                ["mobNum"] = "138****0000",
                ["customerAddress"] = "****",
                ["sid"] = "SID-" + code,
                ["buyerOrdRemark"] = "尽快发货",
                ["orderDetail"] = new JArray(new JObject
                {
                    ["orderLineNumber"] = code + "-1",
                    ["orderLineStatus"] = status,
                    ["productCode"] = "P100",
                    ["itemCode"] = "I100",
                    ["productName"] = "保温杯",
                    ["saleNum"] = "2",
                    ["unitPrice"] = "24.90",
                    ["payAmount"] = "49.80",
                    ["transportFee"] = "5",
                    ["returnOrderFlag"] = "0",
                    ["paymentList"] = new JArray(new JObject { ["paycode"] = "0" })
                }),
                ["receiver"] = new JObject { ["customerName"] = receiver, ["mobNum"] = "13800000000", ["customerAddress"] = "江苏省南京市玄武区中山路100号" }
            };
            return order.ToString();
        }

        private DownloadMessage Download(string states)
        {
            return ObjectGetter.GetService<IDownloadOfOrderDetailService>().DownloadOrderDetail(new OrderConditionEntity
            {
                ShopId = _shopId,
                State = states,
                StartTime = DateTime.Now.AddDays(-1),
                EndTime = DateTime.Now,
                CreateOrUpdate = DownloadTypeEnum.CreateTypeDownload.ToString()
            });
        }

        private Bill_order Saved(string code)
        {
            return _db.GetFristEntityByWhere<Bill_order>("ordercode={0}", code);
        }

        private JToken AtSuning(string code)
        {
            return JArray.Parse(_market.Read("suning", "orders")).Single(o => (string)o["orderCode"] == code);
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
        public void Download_SavesTheOrdersOfTheAskedState_WithTheDecryptedReceiver_AndTheListShowsThemByState()
        {
            DownloadMessage message = Download("10;");

            Assert.True(message.IsOk, message.ErrorMessage);
            Bill_order order = _db.GetEntityListByWhere<Bill_order>("1=1").Single();
            Assert.Equal("SN1", order.Ordercode);
            Assert.Equal("张三", order.Receivername);
            Assert.Equal("13800000000", order.Receivermobile);
            Assert.Equal("中山路100号", order.Receiverstreetaddress);
            Assert.Equal(49.80m, order.Payment);
            Bill_orderProduct product = _db.GetEntityListByWhere<Bill_orderProduct>("ordercode={0}", "SN1").Single();
            Assert.Equal("保温杯", product.Productname);
            Assert.Equal(2, product.Nums);
            Assert.Equal("SN1-1", product.OrderLineNumber);

            // the list's 待发货订单 (1) shows it, its 已发货订单 (2) does not
            IOrderListService list = ObjectGetter.GetService<IOrderListService>();
            Assert.Equal(new[] { "SN1" }, list.GetOrderListColumnAndData(0, 1, -1, "", -1, 0, 0, 1, -1, -1).billOrderList.Select(o => o.Ordercode).ToArray());
            Assert.Empty(list.GetOrderListColumnAndData(0, 2, -1, "", -1, 0, 0, 1, -1, -1).billOrderList);
        }

        [Fact]
        public void List_OfVoidedOrders_WithTheLogisticsPrintedFilter_ShowsThem()
        {
            Assert.True(Download(null).IsOk);
            Bill_order order = Saved("SN5");
            order.Islogisticsprinted = 1;
            _db.UpdateByKey(order);

            // 作废 (4) with 已打印物流 (1)
            IOrderListService list = ObjectGetter.GetService<IOrderListService>();
            Assert.Equal(new[] { "SN5" }, list.GetOrderListColumnAndData(0, 4, 1, "", -1, 0, 0, 1, -1, -1).billOrderList.Select(o => o.Ordercode).ToArray());
        }

        [Fact]
        public void Download_MapsSuningsOrderStatesToTheListsStates()
        {
            Assert.True(Download(null).IsOk);

            Assert.Equal((int)OrderState.WaitSendGoods, Saved("SN1").State);
            Assert.Equal((int)OrderState.WaitBuyerReceive, Saved("SN2").State);
            Assert.Equal((int)OrderState.WaitBuyerPay, Saved("SN3").State);
            Assert.Equal((int)OrderState.Success, Saved("SN4").State);
            Assert.Equal((int)OrderState.Closed, Saved("SN5").State);
            Assert.Equal("待发货", OrderStateGetter.GetGetOrderStateByState(Saved("SN1").State));
            Assert.Equal("已发货", OrderStateGetter.GetGetOrderStateByState(Saved("SN2").State));
        }

        /// <summary>
        /// 下载订单 by code of an order that Suning does not hold: the dialog offers 下载失败订单; once Suning holds it, that retry saves it and
        /// turns itself off.
        /// </summary>
        [Fact]
        public void DownloadByCode_OfAnOrderSuningLacks_OffersTheRetry_WhichSavesItOnceSuningHoldsIt()
        {
            bool? offered = null, leftOn = null;
            System.Windows.Forms.Timer user = new System.Windows.Forms.Timer { Interval = 100 };
            user.Tick += delegate
            {
                System.Windows.Forms.Form dialog = System.Windows.Forms.Application.OpenForms.OfType<View.DownloadOfOrderDetailView>().FirstOrDefault(f => f.Visible);
                System.Threading.Thread download = dialog == null ? null
                    : (System.Threading.Thread)typeof(View.DownloadOfOrderDetailView).GetField("thread", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog);
                if (download == null || download.IsAlive) return;
                System.Windows.Forms.Button retry = (System.Windows.Forms.Button)dialog.Controls.Find("btnDownFailOrder", true)[0];
                if (offered == null)
                {
                    offered = retry.Enabled;
                    _market.Put("suning", "orders", "[" + Order("SN7", "10", 1, "周七") + "]");
                    if (retry.Enabled)
                    {
                        retry.PerformClick();
                        return;
                    }
                }
                leftOn = retry.Enabled;
                user.Stop();
                dialog.Close();
            };
            user.Start();
            int downloaded;

            ObjectGetter.GetPresenter<IPresenter.IDownloadOfOrderDetailPresenter>().Start("SN7", _shopId, false, out downloaded);

            Assert.True(offered);
            Assert.Equal("周七", Saved("SN7").Receivername);
            Assert.False(leftOn);
        }

        [Fact]
        public void SellerNote_IsSentToSuningAndSavedHere()
        {
            Assert.True(Download("10;").IsOk);
            IBatchEditSellerNoteService note = ObjectGetter.GetService<IBatchEditSellerNoteService>();
            Bill_order edited = note.GetBillOrders(new[] { Saved("SN1").Id }).Single();
            edited.Orderremark = "送小礼品";
            edited.Orderremarkflag = 1;
            System.Threading.ManualResetEvent finished = new System.Threading.ManualResetEvent(false);
            note.UpdateFinished += () => finished.Set();

            note.Update(new List<Bill_order> { edited });

            Pump(finished);
            Assert.Equal("送小礼品", Saved("SN1").Orderremark);
            Assert.Equal("送小礼品", (string)AtSuning("SN1")["sellerOrdRemark"]);
            Assert.Equal("1", (string)AtSuning("SN1")["colorMarkFlag"]);
        }

        private List<SendItemStateEntity> Ship(Bill_order order)
        {
            IBatchSendItemService ship = ObjectGetter.GetService<IBatchSendItemService>();
            List<SendItemStateEntity> result = null;
            System.Threading.ManualResetEvent finished = new System.Threading.ManualResetEvent(false);
            ship.SendItemFinished += states => { result = states; finished.Set(); };
            ship.SendItem(new List<Bill_order> { order }, 1);
            Pump(finished);
            Assert.NotNull(result);
            return result;
        }

        [Fact]
        public void Ship_SendsTheWaybillToSuning_WhichMarksTheOrderShipped_AndTheOrderIsShippedHere()
        {
            Assert.True(Download("10;").IsOk);
            Bill_order order = Saved("SN1");
            order.Logisticsno = "STO0001";
            _db.UpdateByKey(order);

            SendItemStateEntity state = Ship(Saved("SN1")).Single();

            Assert.True(state.Success, state.Errors);
            Assert.Equal((int)OrderState.WaitBuyerReceive, Saved("SN1").State);
            Assert.Equal("20", (string)AtSuning("SN1")["orderTotalStatus"]);
            Assert.Equal("STO0001", (string)AtSuning("SN1")["orderDetail"][0]["expressno"]);
        }

        [Fact]
        public void UpdateLogistics_OfAShippedOrder_SendsTheNewWaybillToSuning_AndSavesItHere()
        {
            Assert.NotNull(ObjectGetter.GetPresenter<jalrero.SnOrderPrint.IPresenter.IBatchUpdateLogisticsInfoPresenter>());
            Assert.True(Download("20;").IsOk);
            Bill_order edited = new Bill_order { Id = Saved("SN2").Id, Ordercode = "SN2", Shopid = _shopId, Logisticsno = "YTO0002" };
            IBatchUpdateLogisticsInfoService update = ObjectGetter.GetService<IBatchUpdateLogisticsInfoService>();
            List<SendItemStateEntity> result = null;
            System.Threading.ManualResetEvent finished = new System.Threading.ManualResetEvent(false);
            update.UpdateItemFinished += states => { result = states; finished.Set(); };

            update.UpdateLogisticsInfo(new List<Bill_order> { edited });

            Pump(finished);
            Assert.True(result.Single().Success, result.Single().Errors);
            Assert.Equal("YTO0002", Saved("SN2").Logisticsno);
            Assert.Equal("李四", Saved("SN2").Receivername);
            Assert.Equal("YTO0002", (string)AtSuning("SN2")["orderDetail"][0]["expressno"]);
        }

        [Fact]
        public void ShortTitle_SetThroughItsPresenter_GoesToEveryLineOfThatItem_AndIntoTheShortNameLibrary()
        {
            Assert.True(Download(null).IsOk);
            jalrero.SnOrderPrint.IPresenter.IManageShortTitlePresenter titles = ObjectGetter.GetPresenter<jalrero.SnOrderPrint.IPresenter.IManageShortTitlePresenter>();
            Dictionary<string, string> shops;
            Bill_orderProduct product = titles.GetBillOrderProducts(_shopId, "保温", out shops).Single();
            Assert.Equal("苏宁一号", shops[product.Productonlinekey]);
            product.Shorttitle = "杯子";

            titles.Update(product);

            Assert.Equal(5, _db.GetEntityListByWhere<Bill_orderProduct>("shortTitle={0}", "杯子").Count);
            Assert.Equal("杯子", _db.GetFristEntityByWhere<Bill_itemShortName>("itemname={0}", "保温杯").Itemshortname);
            Assert.Empty(titles.GetBillOrderProducts(_shopId, "手机", out shops));
        }

        [Fact]
        public void SplitWaybillQuery_ReadsTheWaybillNumbersThatTheEWaybillModuleKeepsForSuning()
        {
            ContainerBuilderFactory.GetContainerBuilderFromAssebly(typeof(Jalrero.OrderCommon.DzmdInfo.IPresenter.IKdnWaybillCodeGetPresenter).Assembly).Build(ObjectGetter.Container);
            // the e-waybill module reads Suning's database, DB/nsdata.db in the tool folder beside its own (SessionHelper)
            string toolDir = Path.Combine(Path.GetDirectoryName(Path.GetDirectoryName(typeof(Jalrero.OrderCommon.Common.SessionHelper).Assembly.Location)), "SUNINGORDER");
            string dbFile = Path.Combine(toolDir, "DB", "nsdata.db");
            Directory.CreateDirectory(Path.GetDirectoryName(dbFile));
            try
            {
                Session moduleDb = Jalrero.OrderCommon.Common.ModuleTables.Apply(new Session(DbTypeEnum.SqLite, "Data Source=" + dbFile), typeof(Jalrero.OrderCommon.DzmdInfo.Dao.LogisticsNoCountDao).Assembly, "dzmdinfo.sql");
                moduleDb.ExecuteNonQuery("insert into bill_LogisticsNoCount (shopId, shopName, orderCode, logisticsNo) values ({0}, '苏宁一号', 'SN1', 'SF01,SF02')", _shopId);
                int count;

                ObjectGetter.GetPresenter<Jalrero.OrderCommon.DzmdInfo.IPresenter.ILogisticsNoCountPresenter>().GetTotalPageCount((int)LogisticsType.Abnormal, out count);

                Assert.Equal(1, count);
            }
            finally
            {
                Directory.Delete(toolDir, true);
            }
        }

        [Fact]
        public void Ship_OfAnOrderThatSuningNoLongerHoldsWaiting_FailsWithTheReason_AndTheOrderStaysUnshipped()
        {
            Assert.True(Download("10;").IsOk);
            Bill_order order = Saved("SN1");
            order.Logisticsno = "STO0001";
            _db.UpdateByKey(order);
            JArray orders = JArray.Parse(_market.Read("suning", "orders"));
            orders.Single(o => (string)o["orderCode"] == "SN1")["orderTotalStatus"] = "40";
            _market.Put("suning", "orders", orders.ToString());

            SendItemStateEntity state = Ship(Saved("SN1")).Single();

            Assert.False(state.Success);
            Assert.False(string.IsNullOrEmpty(state.Errors));
            Assert.Equal((int)OrderState.WaitSendGoods, Saved("SN1").State);
        }

        [Fact]
        public void Export_WritesTheChosenOrdersFieldsByTheirNames()
        {
            Assert.True(Download("10;").IsOk);

            System.Data.DataTable table = ObjectGetter.GetService<IExportOrderService>().GetExportOrderTable(new[] { Saved("SN1").Id });

            System.Data.DataRow row = table.Rows.Cast<System.Data.DataRow>().Single();
            Assert.Equal("SN1", row["订单编号"]);
            Assert.Equal("保温杯", row["商品名称"]);
        }

        [Fact]
        public void DeleteOrderList_RemovesTheOrders()
        {
            Assert.True(Download("10;").IsOk);
            IBatchDeleteOrderListService delete = ObjectGetter.GetService<IBatchDeleteOrderListService>();
            System.Threading.ManualResetEvent finished = new System.Threading.ManualResetEvent(false);
            delete.UpdateFinished += (count, info) => finished.Set();

            delete.DeleteOrderList(new List<Bill_order> { Saved("SN1") });

            Pump(finished);
            Assert.Null(Saved("SN1"));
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

        private static string[] PrintedFiles(Action print)
        {
            string dir = Path.Combine(AppConfig.CurrentDomainDirectory, "Print");
            Directory.CreateDirectory(dir);
            string[] before = Directory.GetFiles(dir);
            print();
            return Directory.GetFiles(dir).Except(before).OrderBy(f => f).Select(File.ReadAllText).ToArray();
        }

        [Fact]
        public void PrintDelivery_WritesTheDownloadedOrdersFieldsAndGoods()
        {
            Assert.True(Download("10;").IsOk);
            WriteTemplate("苏宁发货单", "receiverName", "ordernos", "itemName");
            var orders = new Dictionary<string, IList<Bill_order>> { { "1", new List<Bill_order> { Saved("SN1") } } };

            string text = PrintedFiles(() => ObjectGetter.GetService<IOrdersPrintDeliveryService>().DeliveryPrinted(orders, "打印机1", "苏宁发货单")).Single();

            Assert.Contains("Printer: 打印机1", text);
            Assert.Contains("receiverName = 张三", text);
            Assert.Contains("ordernos = SN1", text);
            Assert.Contains("itemName = 保温杯", text);
        }

        /// <summary>
        /// The express-slip print as its dialog runs it: the sender and template choosers started on the dialog's own controls (the default
        /// sender, the print settings' template with its next waybill number), then the print through the tool's print presenter.
        /// </summary>
        [Fact]
        public void ExpressSlips_TakeTheTemplatesNextWaybillNumbers_WithTheDefaultSender()
        {
            Assert.True(Download("10;20;").IsOk);
            IList<Bill_order> orders = new List<Bill_order> { Saved("SN1"), Saved("SN2") };
            // the e-waybill module the tool folder holds, registered as the shell registers the folder's assemblies
            ContainerBuilderFactory.GetContainerBuilderFromAssebly(typeof(Jalrero.OrderCommon.DzmdInfo.IPresenter.IKdnWaybillCodeGetPresenter).Assembly).Build(ObjectGetter.Container);
            _db.Insert(new Bill_deliveryAddress { Contact = "张发货", Mobile = "13900000000", Province = "浙江省", City = "杭州市", District = "西湖区", Streetaddress = "文三路99号", Isdefault = true, Modifytime = DateTime.Now });
            IPresenter.IShipTmpAndLogisticNoPresenter shipTemplates = ObjectGetter.GetPresenter<IPresenter.IShipTmpAndLogisticNoPresenter>();
            Jalrero.OrderCommon.Common.DbEntity.Sys_shipTemplate template = shipTemplates.GetAllShipTemplate(true).First(t => !t.IsDzmd);
            string printer = ObjectGetter.GetService<IPrintSetService>().GetCurrentPrinters().FirstOrDefault() ?? string.Empty;
            ObjectGetter.GetService<IPrintSetService>().SavePrintSet(new Bill_printSet { Logisticsprinters = printer, Defaultlogisticsid = template.Id, Modifytime = DateTime.Now });
            shipTemplates.SaveShipTmpLogisticNo(new Jalrero.OrderCommon.Common.DbEntity.Bill_logisticsNo { Logisticstmpid = template.Id, Logisticstmpname = template.ShipTemplateName, Printers = printer, Curlogisticsno = "SF0009", Autoadd = 1, Modifytime = DateTime.Now });
            WriteTemplate(template.ShipTemplateName, "receiverName", "senderName", "logisticsNo");
            Presenter.OrdersPrintPresenter print = (Presenter.OrdersPrintPresenter)ObjectGetter.GetPresenter<IPresenter.IOrdersPrintPresenter>();
            View.LogisticsSinglePrintView dialog = new View.LogisticsSinglePrintView { Presenter = print };
            print.ChooseSalerPresenter.Start(dialog.ChooseSalerView1, orders.Select(o => o.Shopid).ToList());
            print.ShipTmpAndLogisticNoPresenter.Start(dialog.ShipTmpAndLogisticNoView, true, false, false);
            string error = null;

            string text = PrintedFiles(() => error = print.LogisticsPrinted(orders, false)).Single();

            Assert.Empty(error);
            Assert.Contains("senderName = 张发货", text);
            Assert.Equal(new[] { "SF0009", "SF0010" }, _db.GetEntityListByWhere<Bill_order>("islogisticsprinted = 1 order by ordercode").Select(o => o.Logisticsno).ToArray());
            Assert.Contains("logisticsNo = SF0010", text);
        }

        [Fact]
        public void PrintBottomSheet_PrintsTheOrderAgainOnTheTemplateItWasPrintedWith()
        {
            Assert.True(Download("20;").IsOk);
            ContainerBuilderFactory.GetContainerBuilderFromAssebly(typeof(Jalrero.OrderCommon.DzmdInfo.IPresenter.IKdnWaybillCodeGetPresenter).Assembly).Build(ObjectGetter.Container);
            Jalrero.OrderCommon.Common.DbEntity.Sys_shipTemplate template = ObjectGetter.GetPresenter<IPresenter.IShipTmpAndLogisticNoPresenter>().GetAllShipTemplate(true).First(t => !t.IsDzmd);
            Bill_order order = Saved("SN2");
            order.Logisticsprinttmpid = template.Id;
            order.Logisticsprinttmpname = template.ShipTemplateName;
            order.Logisticsprinter = string.Empty;
            _db.UpdateByKey(order);
            WriteTemplate(template.ShipTemplateName, "receiverName", "billNo");

            string text = PrintedFiles(() => ObjectGetter.GetPresenter<IPresenter.IOrdersPrintPresenter>().RepeatPrint(Saved("SN2"))).Single();

            Assert.Contains("receiverName = 李四", text);
            Assert.Contains("billNo = SN2", text);
        }

        [Fact]
        public void BillOfLoading_PrintsTheChosenOrdersGoodsSummed()
        {
            Assert.True(Download("10;20;").IsOk);
            WriteTemplate("提货单", "itemName", "nums");
            IList<Bill_orderProduct> products = ObjectGetter.GetService<IBillOfLoadingService>().GetBillProdect(new List<Bill_order> { Saved("SN1"), Saved("SN2") });

            string text = PrintedFiles(() => ObjectGetter.GetPresenter<IPresenter.IBillOfLoadingPresenter>().Print(products, "打印机1")).Single();

            Assert.Contains("itemName = 保温杯", text);
            Assert.Contains("nums = 4", text);
        }

        [Fact]
        public void DeleteSelectedOrders_RemovesOnlyThoseOrders()
        {
            Assert.True(Download("10;20;").IsOk);

            ObjectGetter.GetService<IBatchDeleteOrderService>().Delete(new List<int> { Saved("SN1").Id });

            Assert.Null(Saved("SN1"));
            Assert.NotNull(Saved("SN2"));
        }

        [Fact]
        public void BackUp_ThroughItsPresenter_WritesTheOldShippedOrdersToAFile_AndRemovesThemHere()
        {
            Assert.True(Download("10;20;").IsOk);
            _db.ExecuteNonQuery("update bill_order set state=2, tradetime='2020-01-01 10:00:00' where ordercode='SN1'");
            string folder = Path.Combine(_dir, "backup");
            Directory.CreateDirectory(folder);
            ToolServer.ConfigData.SetUserConfig("AppConfig", "DataBackUpDate", "PDDDataBackUpOutTime", "60");
            ToolServer.ConfigData.SetUserConfig("AppConfig", "DataBackUpDate", "PDDDataBackUpPath", folder);

            string error = ObjectGetter.GetPresenter<IPresenter.IBackUpOrderDataPresenter>().BackUpOrderData();

            Assert.Equal(string.Empty, error);
            Assert.Single(Directory.GetFiles(folder, "*.xls"));
            Assert.Null(Saved("SN1"));
            Assert.NotNull(Saved("SN2"));
        }

        [Fact]
        public void ExportDialog_LeavesOutTheFieldsSetHidden()
        {
            Assert.True(Download("10;").IsOk);
            IPresenter.IExportOrderPresenter export = ObjectGetter.GetPresenter<IPresenter.IExportOrderPresenter>();
            export.ExportOrderIdList = new List<int> { Saved("SN1").Id };
            IList<Bill_exportField> fields = ObjectGetter.GetService<IExportOrderService>().GetAllExportField();

            export.SaveExportField(fields.Where(f => f.Fieldname == "买家昵称").ToList(), fields.Where(f => f.Fieldname != "买家昵称").ToList());

            System.Data.DataTable table = export.GetExportOrderTable();
            Assert.Equal("SN1", table.Rows.Cast<System.Data.DataRow>().Single()["订单编号"]);
            Assert.False(table.Columns.Contains("买家昵称"));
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
