using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Newtonsoft.Json.Linq;
using jalrero.DYDDOrderPrint.DbEntity;
using jalrero.DYDDOrderPrint.DbEntity.ViewEntity;
using jalrero.DYDDOrderPrint.Common;
using jalrero.DYDDOrderPrint.IService;
using Renrafen.CommonUtil;
using Renrafen.Tests;
using Renrafen.ToolBox.Common;
using Xunit;

// The tool's CommonData, the shell's settings and container are shared: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace jalrero.DYDDOrderPrint.Tests
{
    public partial class DyddJobTests
    {
        private const string Shops = "[{\"shop_id\":\"9001\",\"shop_name\":\"厂家一号\",\"access_token\":\"AT-9001\",\"refresh_token\":\"RT-9001\"}]";

        private static string Order(string id, int status, long updated)
        {
            return "{\"shop_id\":\"9001\",\"distr_order_id\":\"" + id + "\",\"user_id\":7001,\"user_name\":\"抖店甲\",\"distr_time\":" + (updated - 100) + ",\"update_time\":" + updated
                + ",\"distr_status\":" + status + ",\"product_name\":\"保温杯\",\"product_count\":2,\"product_id\":\"77\",\"product_price\":1990,\"sku_spec\":\"白色\",\"out_sku_id\":\"BWB-1\","
                + "\"receiver_id\":\"R1\",\"province\":\"浙江省\",\"city\":\"杭州市\",\"district\":\"西湖区\",\"street\":\"文三路\"}";
        }

        private static DateTime Local(long unixSeconds)
        {
            return TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1)).AddSeconds(unixSeconds);
        }

        private static Bill_order Download(ToolSite site, string state, long start, long end)
        {
            DownloadMessage message = ObjectGetter.GetService<IDownloadBaseService>().GetOrderTotalResults(new OrderConditionEntity
            {
                ShopId = site.ShopId, State = state, StartTime = Local(start), EndTime = Local(end), CreateOrUpdate = "Update"
            });
            Assert.True(message.IsOk, "download: " + message.ErrorMessage);
            return site.Db.GetEntityListByWhere<Bill_order>("1=1").SingleOrDefault();
        }

        [Fact]
        public void DownloadBySpan_SavesTheAskedStateOfTheSpan_AndTheListCountsIt()
        {
            using (ToolSite site = new ToolSite())
            using (MarketSite market = new MarketSite())
            {
                market.Put("douyin", "shops", Shops);
                market.Put("douyin", "distr_orders", "[" + Order("5001", 1, 1765000000) + "," + Order("5002", 2, 1765000000) + "," + Order("5003", 1, 1700000000) + "]");

                Bill_order order = Download(site, "1", 1764999000, 1765001000);

                Assert.Equal("5001", order.Ordercode);
                Assert.Equal((int)OrderStateEnum.等待发货, order.State);
                Assert.Equal("7001", order.Buyercustom1);
                // its product's 退款状态 as the list's product grid shows it: the platform's data carries no refund
                Assert.Equal("无退款", DbEntity.Enum.RefundStateGetter.GetRefundStateNameByState(site.Db.GetEntityListByWhere<Bill_orderProduct>("bill_order_id={0}", order.Id).Single().Refundstate));
                // the list's 待回传订单 (1): unprinted orders of distr_status 1, all couriers (-1)
                int count;
                ObjectGetter.GetService<IOrderListService>().GetTotalPageCount(new OrderListSearchConditionEntity { shopId = site.ShopId, orderState = 1, printState = 0, shipCompanyId = -1 }, out count);
                Assert.Equal(1, count);
            }
        }

        /// <summary>
        /// 下载订单 by an order code that the platform does not hold (the dialog as its presenter's Start fills it, shown, its 代打店铺 chosen):
        /// the code is kept as failed and 下载失败订单 turns on; once the platform holds the order, 下载失败订单 saves it and turns off.
        /// </summary>
        [Fact]
        public void DownloadByCode_OfAnOrderThePlatformLacks_TurnsOnTheFailedOrdersRetry_WhichSavesItOnceThePlatformHasIt()
        {
            using (ToolSite site = new ToolSite())
            using (MarketSite market = new MarketSite())
            {
                market.Put("douyin", "shops", Shops);
                market.Put("douyin", "distr_orders", "[]");
                // the 代打店铺 that a by-code download asks for (a download by span keeps each one it meets)
                site.Db.ExecuteNonQuery("insert into bill_MallMaskShop (shopId, mallMaskId, mallMaskName) values (" + site.ShopId + ", '7001', '抖店甲')");
                IPresenter.IDownloadOfOrderDetailPresenter presenter = ObjectGetter.GetPresenter<IPresenter.IDownloadOfOrderDetailPresenter>();
                View.DownloadOfOrderDetailView view = presenter.View;
                view.InitialView(ObjectGetter.GetService<IDownloadOfOrderDetailService>().GetShop(), presenter.OrderConditionPrensernter.DisplayDistrView, site.ShopId, null);
                view.InitOrderCodes("5009", false);
                System.Windows.Forms.Button retry = (System.Windows.Forms.Button)view.Controls.Find("btnDownFailOrder", true).Single();
                System.Windows.Forms.Control bar = view.Controls.Find("renrafenProgressBarByDistr", true).Single();
                // a run ends with its download thread, which sets the retry and the counts after it gives 开始下载 back, and then reports
                // the counts: the dialog is closed only after that
                System.Reflection.FieldInfo thread = typeof(View.DownloadOfOrderDetailView).GetField("thread", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                Func<bool> ended = () => !((Thread)thread.GetValue(view)).IsAlive;

                // its Load starts the download of the typed code
                view.Show();
                Pump(ended);

                Assert.True(retry.Enabled);
                Assert.Empty(site.Db.GetEntityListByWhere<Bill_order>("1=1"));
                market.Put("douyin", "distr_orders", "[" + Order("5009", 1, 1765000000) + "]");
                retry.PerformClick();
                Pump(ended);
                // reported as saved (the count by which the list refreshes)
                Assert.Contains(bar.Controls.Cast<System.Windows.Forms.Control>(), c => c.Text.Contains("1条成功，0条失败"));
                view.Close();

                Assert.Equal("5009", site.Db.GetEntityListByWhere<Bill_order>("1=1").Single().Ordercode);
                Assert.False(retry.Enabled);
            }
        }

        /// <summary>
        /// 下载失败订单 of a code the platform still lacks, then 开始下载 of another typed code: the start downloads the typed code,
        /// not the failed one again.
        /// </summary>
        [Fact]
        public void DownloadByCode_AfterTheFailedOrdersRetry_StartTakesTheTypedCode()
        {
            using (ToolSite site = new ToolSite())
            using (MarketSite market = new MarketSite())
            {
                market.Put("douyin", "shops", Shops);
                market.Put("douyin", "distr_orders", "[" + Order("5010", 1, 1765000000) + "]");
                site.Db.ExecuteNonQuery("insert into bill_MallMaskShop (shopId, mallMaskId, mallMaskName) values (" + site.ShopId + ", '7001', '抖店甲')");
                IPresenter.IDownloadOfOrderDetailPresenter presenter = ObjectGetter.GetPresenter<IPresenter.IDownloadOfOrderDetailPresenter>();
                View.DownloadOfOrderDetailView view = presenter.View;
                view.InitialView(ObjectGetter.GetService<IDownloadOfOrderDetailService>().GetShop(), presenter.OrderConditionPrensernter.DisplayDistrView, site.ShopId, null);
                view.InitOrderCodes("5009", false);
                System.Windows.Forms.Button retry = (System.Windows.Forms.Button)view.Controls.Find("btnDownFailOrder", true).Single();
                System.Reflection.FieldInfo thread = typeof(View.DownloadOfOrderDetailView).GetField("thread", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                Func<bool> ended = () => !((Thread)thread.GetValue(view)).IsAlive;
                view.Show();
                Pump(ended);
                retry.PerformClick();
                Pump(ended);

                view.Controls.Find("txtOrderCodesByDistrOrder", true).Single().Text = "5010";
                ((System.Windows.Forms.Button)view.Controls.Find("btnStart", true).Single()).PerformClick();
                Pump(ended);
                view.Close();

                Assert.Equal("5010", site.Db.GetEntityListByWhere<Bill_order>("1=1").Single().Ordercode);
            }
        }

        /// <summary>
        /// A dialog's download runs on its own thread: its messages are pumped until it is done, for at most 20 s.
        /// </summary>
        private static void Pump(Func<bool> done)
        {
            for (int i = 0; i < 400 && !done(); i++)
            {
                System.Windows.Forms.Application.DoEvents();
                Thread.Sleep(50);
            }
        }

        [Fact]
        public void SendItem_ReturnsTheWaybillToThePlatform_AndMarksTheOrderShipped()
        {
            using (ToolSite site = new ToolSite())
            using (MarketSite market = new MarketSite())
            {
                market.Put("douyin", "shops", Shops);
                market.Put("douyin", "distr_orders", "[" + Order("5001", 1, 1765000000) + "]");
                Bill_order order = Download(site, "1", 1764999000, 1765001000);
                order.Logisticsno = "YT100200300";
                // the courier id whose platform code (yuantong) the order module's getter gives
                order.Logisticscompanyid = 3;

                IBatchSendItemService service = ObjectGetter.GetService<IBatchSendItemService>();
                List<SendItemStateEntity> states = null;
                ManualResetEvent done = new ManualResetEvent(false);
                service.SendItemFinished += delegate (List<SendItemStateEntity> list) { states = list; done.Set(); };
                service.SendItem(new List<Bill_order> { order });

                // the service reports on the UI thread: pump its messages while waiting, for at most 30 s
                for (int i = 0; i < 600 && !done.WaitOne(50); i++)
                {
                    System.Windows.Forms.Application.DoEvents();
                }
                Assert.True(done.WaitOne(0));
                Assert.True(states.Single().Success, states.Single().Errors);
                JObject shipped = JArray.Parse(market.Read("douyin", "distr_orders")).OfType<JObject>().Single();
                Assert.Equal(2, (int)shipped["distr_status"]);
                Assert.Equal("YT100200300", (string)shipped["track_no"]);
                Assert.Equal("yuantong", (string)shipped["company_code"]);
                Assert.Equal((int)OrderStateEnum.发货成功, site.Db.GetEntityByKey<Bill_order>(order.Id).State);
            }
        }
            [Fact]
        public void ShortTitle_EditedByProduct_ReachesTheDownloadedOrderLines()
        {
            using (ToolSite site = new ToolSite())
            using (MarketSite market = new MarketSite())
            {
                market.Put("douyin", "shops", Shops);
                market.Put("douyin", "distr_orders", "[" + Order("5001", 1, 1765000000) + "]");
                Bill_order order = Download(site, "1", 1764999000, 1765001000);
                site.Db.Insert(new Bill_itemShortName { Itemname = "保温杯", productId = "77", Shopid = site.ShopId });

                IManageShortTitleService service = ObjectGetter.GetService<IManageShortTitleService>();
                service.Update(new Bill_itemShortName { Itemname = "保温杯", productId = "77", itemMainShortName = "杯" }, "byname");

                Assert.Equal("杯", service.GetItemList("byname", "保温", site.ShopId, 1, 100).Single().itemMainShortName);
                Assert.Equal("杯", site.Db.GetEntityListByWhere<Bill_orderProduct>("bill_order_id={0}", order.Id).Single().Shorttitle);
            }
        }
        [Fact]
        public void SenderAddress_SavedAndMadeDefault_IsTheOneDefault_AndTheToolsShopsAreOffered()
        {
            using (ToolSite site = new ToolSite())
            {
                IManageDeleveryService service = ObjectGetter.GetService<IManageDeleveryService>();
                service.UpdateOrInsertDeliveryAddresses(new Bill_deliveryAddress { Deliveryname = "张三", Province = "浙江省", City = "杭州市", Shopid = site.ShopId });
                service.UpdateOrInsertDeliveryAddresses(new Bill_deliveryAddress { Deliveryname = "李四", Province = "江苏省", City = "南京市", Shopid = site.ShopId });
                int second = service.GetBillDeliveryAddressesList().Single(a => a.Deliveryname == "李四").Id;

                service.SetDefult(second);

                Assert.Equal("李四", service.GetBillDeliveryAddressesList().Single(a => a.Isdefault).Deliveryname);
                Assert.Equal(site.ShopId.ToString(), service.GetSysShop().Single().Value);
            }
        }
            [Fact]
        public void BillOfLoading_SumsTheChosenOrdersProducts_AndPrintMarksTheOrdersPrinted()
        {
            using (ToolSite site = new ToolSite())
            using (MarketSite market = new MarketSite())
            {
                market.Put("douyin", "shops", Shops);
                market.Put("douyin", "distr_orders", "[" + Order("5001", 1, 1765000000) + "]");
                Bill_order order = Download(site, "1", 1764999000, 1765001000);
                string report = Path.Combine(AppConfig.CurrentDomainDirectory, "Tool", "ORDERCOMMON", "Report");
                Directory.CreateDirectory(report);
                File.WriteAllText(Path.Combine(report, "提货单.grf"), "<Report><DetailGrid><Field Name=\"itemName\" DBFieldName=\"itemName\"/><Field Name=\"nums\" DBFieldName=\"nums\"/></DetailGrid></Report>");
                string print = Path.Combine(AppConfig.CurrentDomainDirectory, "Print");
                Directory.CreateDirectory(print);
                string[] before = Directory.GetFiles(print);

                IList<Bill_orderProduct> products = ObjectGetter.GetService<IBillOfLoadingService>().GetBillProdect(new List<Bill_order> { order });
                ObjectGetter.GetPresenter<IPresenter.IBillOfLoadingPresenter>().Print(products, "PrintToFile");

                string text = File.ReadAllText(Directory.GetFiles(print).Except(before).Single());
                Assert.Contains("itemName = 保温杯", text);
                Assert.Contains("nums = 2", text);
                Assert.Equal(1, site.Db.GetEntityByKey<Bill_order>(order.Id).IsBillOfLoadingPrinted);
            }
        }

        /// <summary>
        /// The one file that a print job added to the program folder's Print/, printed with a Grid++Report template of the order modules' folder.
        /// </summary>
        private static string PrintedBy(string template, string[] fields, Action job)
        {
            string report = Path.Combine(AppConfig.CurrentDomainDirectory, "Tool", "ORDERCOMMON", "Report");
            Directory.CreateDirectory(report);
            File.WriteAllText(Path.Combine(report, template + ".grf"), "<Report><DetailGrid>" + string.Concat(fields.Select(f => "<Field Name=\"" + f + "\" DBFieldName=\"" + f + "\"/>")) + "</DetailGrid></Report>");
            string print = Path.Combine(AppConfig.CurrentDomainDirectory, "Print");
            Directory.CreateDirectory(print);
            string[] before = Directory.GetFiles(print);
            job();
            return File.ReadAllText(Directory.GetFiles(print).Except(before).Single());
        }

        [Fact]
        public void PrintDelivery_ThroughThePresentersDeliveryService_WritesTheDownloadedOrdersFields()
        {
            using (ToolSite site = new ToolSite())
            using (MarketSite market = new MarketSite())
            {
                market.Put("douyin", "shops", Shops);
                market.Put("douyin", "distr_orders", "[" + Order("5001", 1, 1765000000) + "]");
                Bill_order order = Download(site, "1", 1764999000, 1765001000);
                var orders = new Dictionary<string, IList<Bill_order>> { { "1", new List<Bill_order> { order } } };

                string text = PrintedBy("厂家发货单", new[] { "ordernos", "itemName", "nums" },
                    () => ObjectGetter.GetService<IOrdersPrintDeliveryService>().DeliveryPrinted(orders, "PrintToFile", "厂家发货单"));

                Assert.Contains("Printer: PrintToFile", text);
                Assert.Contains("ordernos = 5001", text);
                Assert.Contains("itemName = 保温杯", text);
            }
        }

        [Fact]
        public void PrintExpressSlip_ThroughThePresentersSingleService_WritesTheReceiverAddressOfTheDownloadedOrder()
        {
            using (ToolSite site = new ToolSite())
            using (MarketSite market = new MarketSite())
            {
                ContainerBuilderFactory.GetContainerBuilderFromAssebly(typeof(Jalrero.OrderCommon.DzmdInfo.IService.ICaiNiaoPrintSetService).Assembly).Build(ObjectGetter.Container);
                // the express-template module's tables (its labels), which the tool's start makes in the order database
                Jalrero.OrderCommon.Common.ModuleTables.Apply(site.Db, typeof(Jalrero.OrderCommon.LogisticsTmp.Dao.ShipTemplateDao).Assembly, "logisticstmp.sql");
                market.Put("douyin", "shops", Shops);
                market.Put("douyin", "distr_orders", "[" + Order("5001", 1, 1765000000) + "]");
                Bill_order order = Download(site, "1", 1764999000, 1765001000);
                order.Logisticsprinter = "PrintToFile";
                var orders = new Dictionary<string, IList<Bill_order>> { { "1", new List<Bill_order> { order } } };
                var template = new Jalrero.OrderCommon.Common.DbEntity.Sys_shipTemplate { Id = 1, ShipTemplateName = "厂家快递单", Width = 2300, Height = 1270 };
                string message = string.Empty;

                string text = PrintedBy("厂家快递单", new[] { "receiverAddress" },
                    () => ObjectGetter.GetService<IOrdersPrintLogisticsSingleService>().LogisticsPrinted(orders, template, false, null, ref message));

                Assert.Contains("Printer: PrintToFile", text);
                Assert.Contains("文三路", text);
            }
        }

        [Fact]
        public void FactoryWaybill_GotForTheShop_IsCancelledThroughThePrintPresenter_AndLeavesTheOrder()
        {
            using (ToolSite site = new ToolSite())
            using (MarketSite market = new MarketSite())
            {
                market.Put("douyin", "shops", Shops);
                market.Put("douyin", "distr_orders", "[" + Order("5001", 1, 1765000000) + "]");
                ContainerBuilderFactory.GetContainerBuilderFromAssebly(typeof(Jalrero.OrderCommon.DzmdInfo.IService.ICaiNiaoPrintSetService).Assembly).Build(ObjectGetter.Container);
                // the order modules' tables that their starts make in the order database: the common module's (waybill records) and the e-waybill module's
                typeof(Jalrero.OrderCommon.Common.CommonData).Assembly.GetType("Jalrero.OrderCommon.Common.UpdateDbSql").GetMethod("UpdataDBStructure").Invoke(null, new object[] { site.Db });
                Jalrero.OrderCommon.Common.ModuleTables.Apply(site.Db, typeof(Jalrero.OrderCommon.DzmdInfo.Presenter.NewDYDDWaybillAndPrintPresenter).Assembly, "dzmdinfo.sql");
                market.Put("douyin", "accounts", "[{\"ShipperCode\":\"shunfeng\",\"CustomerName\":\"9001\"}]");
                Bill_order order = Download(site, "1", 1764999000, 1765001000);
                Jalrero.OrderCommon.Common.DbEntity.Bill_orders got = new Jalrero.OrderCommon.DzmdInfo.Presenter.NewDYDDWaybillAndPrintPresenter()
                    .DYDDNewWaybillGet(new Jalrero.OrderCommon.Common.DbEntity.Bill_orders { Shopid = order.Shopid, Ordercode = order.Ordercode, Logisticscompanyid = 10 }, 1066);
                Assert.True(string.IsNullOrEmpty(got.ErrorMsg), got.ErrorMsg);
                order.Logisticsno = got.Logisticsno;
                order.Logisticscompanyid = 10;
                site.Db.UpdateByKey(order, order.Id);
                IList<Bill_order> updated = new List<Bill_order>();

                string message = ObjectGetter.GetPresenter<IPresenter.IOrdersPrintPresenter>().CancelDYDDWaybill(new List<Bill_order> { order }, ref updated);

                Assert.Equal(string.Empty, message);
                Assert.Equal(string.Empty, site.Db.GetEntityByKey<Bill_order>(order.Id).Logisticsno ?? string.Empty);
                JObject number = JObject.Parse(market.Read("douyin", "waybills"))["numbers"].OfType<JObject>().Single();
                Assert.Equal(got.Logisticsno, (string)number["LogisticCode"]);
                Assert.True((bool)number["Cancelled"]);
            }
        }

        [Fact]
        public void DeliveryNoteCopies_WrittenThroughThePresenter_AreReadBack()
        {
            using (new ToolSite())
            {
                IPresenter.IDeleverBillSetCntPresenter presenter = ObjectGetter.GetPresenter<IPresenter.IDeleverBillSetCntPresenter>();
                LogisiticsBillPrintSettingDTO dto;
                Exception error;
                presenter.OnGetSettings(out dto, out error);
                Assert.Null(error);
                dto.titlecCntent = "厂家发货单";
                dto.showPage = false;

                presenter.WritePrintCnt(dto);

                presenter.OnGetSettings(out dto, out error);
                Assert.Equal("厂家发货单", dto.titlecCntent);
                Assert.False(dto.showPage);
            }
        }
            [Fact]
        public void Decrypt_OfADownloadedOrderWithNoCipherText_AsksNothingOfThePlatform_AndCountsItDecrypted()
        {
            using (ToolSite site = new ToolSite())
            using (MarketSite market = new MarketSite())
            {
                market.Put("douyin", "shops", Shops);
                market.Put("douyin", "distr_orders", "[" + Order("5001", 1, 1765000000) + "]");
                Bill_order order = Download(site, "1", 1764999000, 1765001000);
                string error = string.Empty;

                bool done = ObjectGetter.GetPresenter<IPresenter.IDecryptAndEncryptMsgPresenter>().GetOneOrderDecryptMsg(order, ref error);

                Assert.True(done, error);
                Assert.True(order.IsDecrypt);
            }
        }
        /// <summary>
        /// The detail's 保存 of a changed receiver (after 展示信息): the tool has the platform encrypt name, phone and address (order.batchEncrypt)
        /// and keeps the cipher texts and their index on the order, which the platform then decrypts back to what was typed.
        /// </summary>
        [Fact]
        public void ReceiverSave_EncryptsTheChangedAddress_WhichDecryptsBack()
        {
            using (ToolSite site = new ToolSite())
            using (MarketSite market = new MarketSite())
            {
                market.Put("douyin", "shops", Shops);
                market.Put("douyin", "distr_orders", "[" + Order("5001", 1, 1765000000) + "]");
                Bill_order order = Download(site, "1", 1764999000, 1765001000);
                string error = string.Empty;

                Assert.True(ObjectGetter.GetService<IOrderListService>().UpdateReceiverMsg(ref order, "王五", "13900000000", "文三路100号", ref error), error);

                Assert.Equal(TextHelper.GetIndexMsg(order.EncryptReceiverAddress, "address"), order.IndexReceiverAddress);
                // shown masked again, as the list keeps them
                order.Receivername = "王*";
                order.Receivermobile = "139****0000";
                order.Receiverstreetaddress = "文***";
                Assert.True(ObjectGetter.GetPresenter<IPresenter.IDecryptAndEncryptMsgPresenter>().GetOneOrderDecryptMsg(order, ref error), error);
                Assert.Equal("王五 13900000000 " + order.ReceiverStreeName + "文三路100号", order.Receivername + " " + order.Receivermobile + " " + order.Receiverstreetaddress);
            }
        }
            [Fact]
        public void PrintSet_SavedThroughThePresenter_IsTheToolsPrintSet_AndItsDefaultSender()
        {
            using (ToolSite site = new ToolSite())
            {
                IManageDeleveryService senders = ObjectGetter.GetService<IManageDeleveryService>();
                senders.UpdateOrInsertDeliveryAddresses(new Bill_deliveryAddress { Deliveryname = "张三", Shopid = site.ShopId });
                int sender = senders.GetBillDeliveryAddressesList().Single().Id;
                IPresenter.IPrintSetPresenter presenter = ObjectGetter.GetPresenter<IPresenter.IPrintSetPresenter>();

                presenter.SavePrintSet(new Bill_printSet { Usemultiprinter = false, Logisticsprinters = "打印机1", Invoicetmpprinter = "打印机2", Defaultlogisticsid = 1, Modifytime = DateTime.Now });
                presenter.SaveDefaultDeliver(sender);

                Bill_printSet saved = ObjectGetter.GetService<IPrintSetService>().GetPrintSet();
                Assert.Equal("打印机1", saved.Logisticsprinters);
                Assert.Equal("打印机2", saved.Invoicetmpprinter);
                Assert.True(presenter.GetDelivers().Single().Isdefault);
            }
        }
            [Fact]
        public void RatingTemplates_SavedThroughThePresenter_AreListed_AndDeleted()
        {
            using (new ToolSite())
            {
                IPresenter.IBatchTradeRatePresenter presenter = ObjectGetter.GetPresenter<IPresenter.IBatchTradeRatePresenter>();

                presenter.SaveTemplate(new Bill_appraiseTemplate { Appraiselevel = (int)AppraiseLevelEnum.five, Appraisecontent = "合作愉快", IsDefault = true, Modifytime = DateTime.Now });

                Bill_appraiseTemplate saved = presenter.GetAllTemplate().Single(t => t.Appraisecontent == "合作愉快");
                Assert.True(saved.IsDefault);
                presenter.DeleteTemplateById(saved.Id);
                Assert.DoesNotContain(presenter.GetAllTemplate(), t => t.Appraisecontent == "合作愉快");
            }
        }
            [Fact]
        public void ProductShip_SendsTheProductsOfOneWaybill_AsOnePackageOfTheirShopOrder()
        {
            using (ToolSite site = new ToolSite())
            using (MarketSite market = new MarketSite())
            {
                market.Put("douyin", "shops", Shops);
                market.Put("douyin", "distr_orders", "[" + Order("5001", 1, 1765000000) + "]");
                // the shop order of the same id that the first commit's sub-order ship (the shop calls) sends the package for
                market.Put("douyin", "orders", "[{\"shop_id\":\"9001\",\"order_id\":\"5001\",\"order_status\":2}]");
                Bill_order order = Download(site, "1", 1764999000, 1765001000);
                Bill_orderProduct product = site.Db.GetEntityListByWhere<Bill_orderProduct>("bill_order_id={0}", order.Id).Single();
                product.logistics_code = "SF1001";
                product.logistics_companyId = "1";
                product.Shopid = order.Shopid;
                product.Ordercode = order.Ordercode;

                IBatchProductSendItemService service = ObjectGetter.GetService<IBatchProductSendItemService>();
                List<SendItemStateEntity> states = null;
                ManualResetEvent done = new ManualResetEvent(false);
                service.SendItemFinished += delegate (List<SendItemStateEntity> list) { states = list; done.Set(); };
                service.SendItem(new List<Bill_orderProduct> { product });
                for (int i = 0; i < 600 && !done.WaitOne(50); i++)
                {
                    System.Windows.Forms.Application.DoEvents();
                }
                // the service then marks the order shipped under its own wait window (更新主订单状态, on its thread), which closes before the test ends
                for (int i = 0; i < 600 && (System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().Any(f => f.GetType().Name == "ProgressForm")
                    || site.Db.GetEntityByKey<Bill_order>(order.Id).State != 2); i++)
                {
                    Thread.Sleep(50);
                }

                Assert.True(states.Single().Success, states.Single().Errors);
                Assert.Equal(2, site.Db.GetEntityByKey<Bill_order>(order.Id).State);
                JObject shipped = JArray.Parse(market.Read("douyin", "orders")).OfType<JObject>().Single();
                Assert.Equal(3, (int)shipped["order_status"]);
                Assert.Equal("SF1001", (string)shipped["logistics_info"][0]["tracking_no"]);
            }
        }
    }
}
