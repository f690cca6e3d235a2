using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using jalrero.BBOrderPrint.Common;
using jalrero.BBOrderPrint.DbEntity;
using jalrero.BBOrderPrint.DbEntity.Enum;
using jalrero.BBOrderPrint.DbEntity.ViewEntity;
using jalrero.BBOrderPrint.IPresenter;
using jalrero.BBOrderPrint.IService;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.Tests;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Xunit;

// The tool's CommonData, the shell's settings and container are shared: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace jalrero.BBOrderPrint.Tests
{
    /// <summary>
    /// The tool's jobs through its services and presenters as its registers join them in the shell's container, over the tool database that
    /// DB/bborder.sql makes, for a Beibei shop (sysid 38) of the shell whose app key the stand-in knows. The database lies where the order
    /// modules open the orders of platform 38 (&lt;the folder above theirs&gt;/BBORDER/DB/nsdata.sdf, by the setting AppConfig/Basic/38).
    /// </summary>
    public sealed partial class BbJobTests : IDisposable
    {
        private const string AppKey = "BB-APP-1";
        private readonly string _dbFile = Path.Combine(Path.GetDirectoryName(Path.GetDirectoryName(typeof(Jalrero.OrderCommon.Common.SessionHelper).Assembly.Location)), "BBORDER", "DB", "nsdata.sdf");
        private readonly MarketSite _market = new MarketSite();
        private readonly Session _db;
        private readonly int _shopId;

        private class BbToolView : ToolViewBase
        {
            public override void InitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList) { needUpdateBaseDataTypeList = null; }
            public override void OpenTool() { }
            public override void CloseTool(bool beforeAppExit, out bool cancelClose, params string[] parms) { cancelClose = false; }
        }

        public BbJobTests()
        {
            ShellDatabase.Renew();
            ObjectGetter.Container = Renrafen.ToolBox.Program.BuildContainer();
            Renrafen.ToolBox.Presenter.ProgramPresenter.SetupDatabase();
            Renrafen.ToolBox.Presenter.ProgramPresenter.InitialToolServer();
            ContainerBuilderFactory.GetContainerBuilderFromAssebly(typeof(CommonData).Assembly).Build(ObjectGetter.Container);
            // the app key that the shell's sign-in sets (LoginService)
            typeof(Renrafen.ToolBox.Program).Assembly.GetType("Renrafen.ToolBox.Business.Service.Cache.BBAppInfo")
                .GetProperty("BBAppKey", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, AppKey);
            System.Data.SQLite.SQLiteConnection.ClearAllPools();
            Directory.CreateDirectory(Path.GetDirectoryName(_dbFile));
            File.Delete(_dbFile);
            CommonData.Initial(new BbToolView { Code = "BBORDER" }, "Data Source=" + _dbFile);
            typeof(Jalrero.OrderCommon.Common.CommonData).GetField("_commonToolCode", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, "BBORDER");
            _db = new Session(DbTypeEnum.Sqlite, CommonData.ConnString);
            Sys_shop shop = new Sys_shop();
            shop.Sysid = 38;
            shop.Name = "贝贝一号";
            shop.Authcode = RijndaelCrypt.EncryptTo("BB-SESSION-1");
            shop.W2_expires_in = DateTime.Now.AddDays(7);
            shop.OrderDeadLine = DateTime.Now.AddDays(30);
            Session shellDb = new Session();
            shellDb.Insert(shop);
            _shopId = shellDb.GetFristEntityByWhere<Sys_shop>("name={0}", "贝贝一号").Id;
            _market.Put("beibei", "shops", "[{\"app_key\":\"" + AppKey + "\",\"name\":\"贝贝一号\"}]");
            _market.Put("beibei", "orders", "[" + Order("B7001", 2, 30) + "," + Order("B7002", 3, 20) + "," + Order("B7003", 2, 60 * 24 * 3) + "]");
        }

        private static string Order(string oid, int status, int minutesAgo)
        {
            string time = DateTime.Now.AddMinutes(-minutesAgo).ToString("yyyy-MM-dd HH:mm:ss");
            return "{\"app_key\":\"" + AppKey + "\",\"oid\":\"" + oid + "\",\"status\":" + status + ",\"create_time\":\"" + time + "\",\"pay_time\":\"" + time +
                   "\",\"nick\":\"buyer" + oid + "\",\"receiver_name\":\"李四\",\"receiver_phone\":\"13900000000\",\"province\":\"浙江省\",\"city\":\"杭州市\",\"county\":\"西湖区\"," +
                   "\"address\":\"文三路1号\",\"remark\":\"快些\",\"seller_remark\":\"\",\"total_fee\":59.8,\"shipping_fee\":6," +
                   "\"item\":[{\"iid\":\"66\",\"sku_id\":\"661\",\"outer_id\":\"TX-1\",\"title\":\"童鞋\",\"sku_properties\":\"红色;30码\",\"num\":2,\"price\":26.9}]}";
        }

        private DownloadMessage Download(string state, bool byCode, string codes)
        {
            return ObjectGetter.GetService<IDownloadBaseService>().Download(new OrderConditionEntity
            {
                ShopId = _shopId,
                State = state,
                StartTime = DateTime.Now.AddDays(-1),
                EndTime = DateTime.Now,
                IsSearchByCode = byCode,
                OrderCodes = codes,
                CreateOrUpdate = DownloadTypeEnum.Create.ToString()
            });
        }

        [Fact]
        public void DownloadByPayTime_SavesTheShopsOrdersOfTheAskedStatusInTheSpan_WithTheirLines()
        {
            DownloadMessage message = Download("2", false, null);

            Assert.True(message.IsOk, message.ErrorMessage);
            Bill_order order = _db.GetEntityListByWhere<Bill_order>("1=1").Single();
            Assert.Equal("B7001", order.Ordercode);
            Assert.Equal((int)OrderStateEnum.等待发货, order.State);
            Assert.Equal("李四", order.Receivername);
            Assert.Equal(59.8m, order.Payment);
            Assert.Equal(53.8m, order.Totalfee);
            Bill_orderProduct product = _db.GetEntityListByWhere<Bill_orderProduct>("bill_order_id={0}", order.Id).Single();
            Assert.Equal("童鞋", product.Productname);
            Assert.Equal("661", product.Skuonlinekey);
        }

        [Fact]
        public void DownloadByCode_FetchesThatOrder_AndMapsBeibeisShippedStatus_OnceWhenFetchedAgain()
        {
            Assert.True(Download(null, true, "B7002").IsOk);
            Assert.True(Download(null, true, "B7002").IsOk);

            Bill_order order = _db.GetEntityListByWhere<Bill_order>("1=1").Single();
            Assert.Equal("B7002", order.Ordercode);
            Assert.Equal((int)OrderStateEnum.等待确认收货, order.State);
            Assert.Single(_db.GetEntityListByWhere<Bill_orderProduct>("bill_order_id={0}", order.Id));
        }

        [Fact]
        public void Download_ForAnAppKeyTheMarketplaceRefuses_SavesNothing()
        {
            _market.Put("beibei", "shops", "[{\"app_key\":\"OTHER\",\"name\":\"贝贝一号\"}]");

            Download("2", false, null);

            Assert.Empty(_db.GetEntityListByWhere<Bill_order>("1=1"));
        }

        /// <summary>B7001 (待发货) and B7002 (已发货, fetched by its code) as the download stores them, by order code.</summary>
        private IList<Bill_order> DownloadTwo()
        {
            Assert.True(Download("2", false, null).IsOk);
            Assert.True(Download(null, true, "B7002").IsOk);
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

        private IList<string> Listed(int orderState, string keyWord)
        {
            OrderGridColumnAndDataEntity grid = ObjectGetter.GetService<IOrderListService>().GetOrderListColumnAndData(new OrderListSearchConditionEntity
            {
                orderState = orderState, printState = -1, keyWord = keyWord, orderTimeValue = -1, combinationSort = "0", shipCompanyId = -1, pageNum = 1, unite = -1
            });
            return grid.billOrderList.Select(o => o.Ordercode).OrderBy(c => c).ToList();
        }

        [Fact]
        public void List_ShowsTheOrdersOfTheChosenState_AndOfTheKeyword()
        {
            DownloadTwo();

            Assert.Equal(new[] { "B7001" }, Listed((int)OrderStats.待打印, ""));
            Assert.Equal(new[] { "B7002" }, Listed((int)OrderStats.已发货, ""));
            Assert.Equal(new[] { "B7001", "B7002" }, Listed((int)OrderStats.全部订单, ""));
            Assert.Equal(new[] { "B7002" }, Listed((int)OrderStats.全部订单, "buyerB7002"));
            Assert.Empty(Listed((int)OrderStats.交易成功, ""));
        }

        [Fact]
        public void SellerNote_IsSavedWithItsFlag()
        {
            Bill_order order = DownloadTwo()[0];
            IBatchEditSellerNoteService note = ObjectGetter.GetService<IBatchEditSellerNoteService>();
            Bill_order edited = note.GetBillOrders(new[] { order.Id }).Single();
            edited.Orderremark = "送小礼品";
            edited.Orderremarkflag = 3;
            System.Threading.ManualResetEvent finished = new System.Threading.ManualResetEvent(false);
            note.UpdateFinished += () => finished.Set();

            note.Update(new List<Bill_order> { edited });

            Pump(finished);
            Bill_order saved = _db.GetEntityByKey<Bill_order>(order.Id);
            Assert.Equal("送小礼品", saved.Orderremark);
            Assert.Equal(3, saved.Orderremarkflag);
        }

        private List<SendItemStateEntity> Ship(Bill_order order)
        {
            IBatchSendItemService ship = ObjectGetter.GetService<IBatchSendItemService>();
            List<SendItemStateEntity> result = null;
            System.Threading.ManualResetEvent finished = new System.Threading.ManualResetEvent(false);
            ship.SendItemFinished += states => { result = states; finished.Set(); };
            ship.SendItem(new List<Bill_order> { order });
            Pump(finished);
            Assert.NotNull(result);
            return result;
        }

        [Fact]
        public void Ship_SendsTheShipWindowsCourierAndWaybillToBeibei_WhichMarksTheOrderShipped_AndTheOrderIsShippedHere()
        {
            Bill_order order = DownloadTwo()[0];
            // the courier and number as the ship window's grid hands them (圆通速递, sys_shipCompany 3, code YTO)
            order.Logisticscompanyid = 3;
            order.Logisticsno = "YT10001";

            SendItemStateEntity state = Ship(order).Single();

            Assert.True(state.Success, state.Errors);
            Bill_order saved = _db.GetEntityByKey<Bill_order>(order.Id);
            Assert.Equal((int)OrderStateEnum.等待确认收货, saved.State);
            Assert.Equal("YT10001", saved.Logisticsno);
            Assert.Equal("圆通速递", saved.Logisticscompany);
            Newtonsoft.Json.Linq.JToken shipped = Newtonsoft.Json.Linq.JArray.Parse(_market.Read("beibei", "orders")).Single(o => (string)o["oid"] == "B7001");
            Assert.Equal(3, (int)shipped["status"]);
            Assert.Equal("YTO", (string)shipped["company"]);
            Assert.Equal("YT10001", (string)shipped["out_sid"]);
        }

        [Fact]
        public void Ship_OfAnOrderBeibeiHasShipped_ShowsBeibeisRefusal_AndLeavesTheOrder()
        {
            Bill_order order = DownloadTwo()[1];
            order.Logisticscompanyid = 3;
            order.Logisticsno = "YT10002";

            SendItemStateEntity state = Ship(order).Single();

            Assert.False(state.Success);
            Assert.Contains("不能发货", state.Errors);
            Assert.Equal("", _db.GetEntityByKey<Bill_order>(order.Id).Logisticsno ?? "");
        }

        [Fact]
        public void Export_WritesTheChosenOrdersFieldsByTheirNames()
        {
            Bill_order order = DownloadTwo()[0];
            IExportOrderPresenter export = ObjectGetter.GetPresenter<IExportOrderPresenter>();
            export.ExportOrderIdList = new[] { order.Id };

            System.Data.DataRow row = export.GetExportOrderTable().Rows.Cast<System.Data.DataRow>().Single();

            Assert.Equal("B7001", row["订单编号"]);
            Assert.Equal("buyerB7001", row["买家昵称"]);
        }

        [Fact]
        public void Delete_RemovesTheChosenOrderWithItsLines_AndDeleteHistory_TheOrdersBeforeTheTime()
        {
            IList<Bill_order> orders = DownloadTwo();

            ObjectGetter.GetService<IBatchDeleteOrderService>().Delete(new[] { orders[1].Id });

            Assert.Equal(new[] { "B7001" }, _db.GetEntityListByWhere<Bill_order>("1=1").Select(o => o.Ordercode));
            Assert.Single(_db.GetEntityListByWhere<Bill_orderProduct>("1=1"));

            // 删除历史订单: the orders placed before the chosen time (B7001, 30 minutes ago)
            Assert.True(Download(null, true, "B7002").IsOk);
            IBatchDeleteOrderListService history = ObjectGetter.GetService<IBatchDeleteOrderListService>();
            string before = DateTime.Now.AddMinutes(-25).ToString("yyyy-MM-dd HH:mm:ss");
            Assert.Equal(1, history.GetOrderListCount(before, _shopId));
            System.Threading.ManualResetEvent finished = new System.Threading.ManualResetEvent(false);
            history.UpdateFinished += (count, info) => finished.Set();

            history.DeleteOrderList(before, _shopId);

            Pump(finished);
            // The worker raises its finish once more on its way out (through InvokeLabel): pump until it has ended, so no call of it outlives the test.
            Dictionary<int, System.Threading.Thread> workers = (Dictionary<int, System.Threading.Thread>)typeof(jalrero.BBOrderPrint.Service.BatchDeleteOrderListService)
                .GetField("_threadList", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            for (int i = 0; i < 300 && workers.Values.Any(t => t.IsAlive); i++)
            {
                System.Windows.Forms.Application.DoEvents();
                System.Threading.Thread.Sleep(100);
            }
            Assert.Equal(new[] { "B7002" }, _db.GetEntityListByWhere<Bill_order>("1=1").Select(o => o.Ordercode));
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
            Bill_order order = DownloadTwo()[0];
            WriteTemplate("贝贝发货单", "receiverName", "ordernos", "itemName", "shopName");
            var orders = new Dictionary<string, IList<Bill_order>> { { "1", new List<Bill_order> { order } } };

            string text = PrintedBy(() => ObjectGetter.GetService<IOrdersPrintDeliveryService>().DeliveryPrinted(orders, "打印机1", "贝贝发货单"));

            Assert.Contains("Printer: 打印机1", text);
            Assert.Contains("receiverName = 李四", text);
            Assert.Contains("ordernos = B7001", text);
            Assert.Contains("itemName = 童鞋(红色;30码)", text);
            Assert.Contains("shopName = 贝贝一号", text);
        }

        [Fact]
        public void PrintExpressSlip_WritesTheReceiverOfTheDownloadedOrder()
        {
            ContainerBuilderFactory.GetContainerBuilderFromAssebly(typeof(Jalrero.OrderCommon.DzmdInfo.IService.ICaiNiaoPrintSetService).Assembly).Build(ObjectGetter.Container);
            Bill_order order = DownloadTwo()[0];
            order.Logisticsprinter = "打印机2";
            WriteTemplate("贝贝快递单", "receiverName", "receiverAddress", "receiverMobile");
            var orders = new Dictionary<string, IList<Bill_order>> { { "1", new List<Bill_order> { order } } };
            var template = new Jalrero.OrderCommon.Common.DbEntity.Sys_shipTemplate { Id = 1, ShipTemplateName = "贝贝快递单", Width = 2300, Height = 1270 };
            string message = string.Empty;

            string text = PrintedBy(() => ObjectGetter.GetService<IOrdersPrintLogisticsSingleService>().LogisticsPrinted(orders, template, false, null, ref message));

            Assert.Contains("Printer: 打印机2", text);
            Assert.Contains("receiverName = 李四", text);
            Assert.Contains("文三路1号", text);
            Assert.Contains("receiverMobile = 13900000000", text);
        }

        /// <summary>
        /// An e-waybill template first asks whether the print component runs: with none here (no Windows loader, no component)
        /// the answer is no, and the print view shows the tool's own component message instead of failing.
        /// </summary>
        [Fact]
        public void EwaybillPrint_FindsNoPrintComponentHere()
        {
            ContainerBuilderFactory.GetContainerBuilderFromAssebly(typeof(Jalrero.OrderCommon.DzmdInfo.IService.ICaiNiaoPrintSetService).Assembly).Build(ObjectGetter.Container);
            Assert.False(ObjectGetter.GetPresenter<IOrdersPrintPresenter>().CheckIsExit("pddtool"));
        }

        [Fact]
        public void PickList_PrintsTheChosenOrdersProductsMerged_AndMarksTheOrdersPrinted()
        {
            IList<Bill_order> orders = DownloadTwo();
            WriteTemplate("提货单", "itemName", "nums");
            IList<Bill_orderProduct> products = ObjectGetter.GetService<IBillOfLoadingService>().GetBillProdect(orders);

            string text = PrintedBy(() => ObjectGetter.GetPresenter<IBillOfLoadingPresenter>().Print(products, "打印机1"));

            // the same product and sales properties of both orders are one line of 4
            Assert.Contains("nums = 4", text);
            Assert.All(_db.GetEntityListByWhere<Bill_order>("1=1"), o => Assert.Equal(1, o.IsBillOfLoadingPrinted));
        }

        [Fact]
        public void BatchPrintInfo_SavesTheCourierAndWaybillOfTheChosenOrders()
        {
            Bill_order order = DownloadTwo()[0];
            IBatchEditPrintInfoService printInfo = ObjectGetter.GetService<IBatchEditPrintInfoService>();
            Dictionary<int, string> info;
            Bill_order edited = printInfo.GetBillOrders(new[] { order.Id }, out info).Single();
            edited.Logisticscompanyid = 10;
            edited.Logisticscompany = "顺丰速运";
            edited.Logisticsno = "123456789012";

            printInfo.UpdateBill(new List<Bill_order> { edited });

            Bill_order saved = _db.GetEntityByKey<Bill_order>(order.Id);
            Assert.Equal("顺丰速运", saved.Logisticscompany);
            Assert.Equal("123456789012", saved.Logisticsno);
        }

        [Fact]
        public void EWaybill_OfTheYtoBranchAccount_ComesBackIntoTheOrder_WhichTheOrderModulesFindAsPlatform38s()
        {
            ContainerBuilderFactory.GetContainerBuilderFromAssebly(typeof(Jalrero.OrderCommon.DzmdInfo.IService.ICaiNiaoPrintSetService).Assembly).Build(ObjectGetter.Container);
            Bill_order order = DownloadTwo()[0];
            _db.Insert(new Bill_deliveryAddress { Shopid = _shopId, Contact = "张三", Deliveryname = "张三", Province = "浙江省", City = "杭州市", District = "西湖区", Streetaddress = "文三路99号", Mobile = "13800000001", Isdefault = true });
            order.Deliveryaddressid = _db.GetEntityListByWhere<Bill_deliveryAddress>("1=1").Single().Id;
            order.Logisticsprinttmpname = "系统-电子面单-圆通速递(网点账号)";
            _db.UpdateByKey(order);
            _market.Put("yto", "accounts", "[{\"ShipperCode\":\"YTO\",\"CustomerName\":\"K21000119\",\"CustomerPwd\":\"u2Z1F7Fh\"}]");
            // the account as 快递账号设置 keeps it (first slot)
            ToolServer.ConfigData.SetUserConfig("AppConfig", "kdDefaultInfo", "ytAccount", "1");
            ToolServer.ConfigData.SetUserConfig("AppConfig", "kdInfo", "ytAccount", "K21000119");
            ToolServer.ConfigData.SetUserConfig("AppConfig", "kdInfo", "ytPassword", "u2Z1F7Fh");
            // the order as the order modules open platform 38's orders, handed on as 打印快递单 → 仅获取单号 hands it
            Session modules = Jalrero.OrderCommon.Common.SessionHelper.GetSessionBySysId(38);
            var orders = new Dictionary<string, IList<Jalrero.OrderCommon.Common.DbEntity.Bill_orders>>
            {
                { "1", new List<Jalrero.OrderCommon.Common.DbEntity.Bill_orders> { modules.GetFristEntityByWhere<Jalrero.OrderCommon.Common.DbEntity.Bill_orders>("ordercode={0}", "B7001") } }
            };

            ObjectGetter.GetPresenter<Jalrero.OrderCommon.DzmdInfo.IPresenter.IWdWaybillCodeGetPresenter>().LogisticsPrintedViewDzmd("圆通", false, false, orders, 38, false, false);

            Assert.Equal("100000000001", _db.GetEntityByKey<Bill_order>(order.Id).Logisticsno);
        }

        /// <summary>
        /// 多物流打印 → 立即打印 of an order whose print settings name no printer, the sender chosen: the dialog asks for the printer and
        /// prints nothing.
        /// </summary>
        [Fact]
        public void PluralityPrint_OfAnOrderWithNoPrinter_AsksForThePrinterAndPrintsNothing()
        {
            ContainerBuilderFactory.GetContainerBuilderFromAssebly(typeof(Jalrero.OrderCommon.DzmdInfo.IService.ICaiNiaoPrintSetService).Assembly).Build(ObjectGetter.Container);
            Bill_order order = DownloadTwo()[0];
            _db.Insert(new Bill_deliveryAddress { Shopid = _shopId, Contact = "张三", Deliveryname = "张三", Province = "浙江省", City = "杭州市", District = "西湖区", Streetaddress = "文三路99号", Mobile = "13800000001", Isdefault = true });
            _db.Insert(new Sys_ShopDefault { Shopid = _shopId, Shopname = "贝贝一号", deliveryAddressId = _db.GetEntityListByWhere<Bill_deliveryAddress>("1=1").Single().Id, Peopleinfo = "张三" });
            order.Logisticsprinttmpname = "圆通快递";
            order.Deliveryprintno = "1";
            _db.UpdateByKey(order);
            string answer = null;
            Exception thrown = null;
            System.Windows.Forms.Timer box = new System.Windows.Forms.Timer { Interval = 100 };
            box.Tick += delegate
            {
                System.Windows.Forms.Form shown = System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
                if (shown == null) return;
                box.Stop();
                answer = (string)shown.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(shown);
                shown.Close();
            };
            System.Windows.Forms.Timer user = new System.Windows.Forms.Timer { Interval = 100 };
            user.Tick += delegate
            {
                System.Windows.Forms.Form view = System.Windows.Forms.Application.OpenForms.OfType<View.LogisticsPluralityPrintView>().FirstOrDefault(f => f.Visible);
                if (view == null) return;
                user.Stop();
                box.Start();
                try
                {
                    view.GetType().GetMethod("btnPrint_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(view, new object[] { null, EventArgs.Empty });
                }
                catch (TargetInvocationException e)
                {
                    thrown = e.InnerException;
                }
                box.Stop();
                view.Close();
            };
            user.Start();
            ObjectGetter.GetPresenter<IOrdersPrintPresenter>().StartLogisticsPluralityView(new List<Bill_order> { order });

            Assert.Null(thrown);
            Assert.Contains("打印机不能为空", answer);
            Assert.Equal(0, _db.GetEntityByKey<Bill_order>(order.Id).Islogisticsprinted);
        }

        public void Dispose()
        {
            _market.Dispose();
            System.Data.SQLite.SQLiteConnection.ClearAllPools();
        }
    }
}
