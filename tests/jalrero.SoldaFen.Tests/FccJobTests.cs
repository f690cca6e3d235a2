using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using jalrero.SoldaFen.Common;
using jalrero.SoldaFen.DbEntity;
using jalrero.SoldaFen.DbEntity.ViewEntity;
using jalrero.SoldaFen.IPresenter;
using jalrero.SoldaFen.IService;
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

namespace jalrero.SoldaFen.Tests
{
    /// <summary>
    /// The tool's jobs through its services and presenters as its registers join them in the shell's container, over the tool database that
    /// its script makes (CommonData.Initial with DB/soldafen.sql), for an FCC account (shop) of the shell, against the marketplace stand-in.
    /// The database is where the order modules open the tool's by its system id 31 (SessionHelper: FCCORDER/DB/nsdata.sdf beside their folder).
    /// </summary>
    public sealed class FccJobTests : IDisposable
    {
        private readonly string _dir;
        private readonly string _conn;
        private readonly MarketSite _market = new MarketSite();
        private readonly Session _db;
        private readonly int _shopId;

        private class FccToolView : ToolViewBase
        {
            public override void InitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList) { needUpdateBaseDataTypeList = null; }
            public override void OpenTool() { }
            public override void CloseTool(bool beforeAppExit, out bool cancelClose, params string[] parms) { cancelClose = false; }
        }

        public FccJobTests()
        {
            ShellDatabase.Renew();
            ObjectGetter.Container = Renrafen.ToolBox.Program.BuildContainer();
            Renrafen.ToolBox.Presenter.ProgramPresenter.SetupDatabase();
            Renrafen.ToolBox.Presenter.ProgramPresenter.InitialToolServer();
            // the tool and the order modules it ships, registered as the shell registers the assemblies of its folder
            foreach (string file in new[] { "jalrero.SoldaFen" }.Concat(Directory.GetFiles(AppConfig.CurrentDomainDirectory, "Jalrero.OrderCommon.*.dll").Select(Path.GetFileNameWithoutExtension)))
            {
                ContainerBuilderFactory.GetContainerBuilderFromAssebly(Assembly.Load(file)).Build(ObjectGetter.Container);
            }
            _dir = Path.Combine(Path.GetDirectoryName(Path.GetDirectoryName(typeof(Jalrero.OrderCommon.Common.SessionHelper).Assembly.Location)), "FCCORDER", "DB");
            System.Data.SQLite.SQLiteConnection.ClearAllPools();
            if (Directory.Exists(_dir))
            {
                Directory.Delete(_dir, true);
            }
            Directory.CreateDirectory(_dir);
            _conn = "Data Source=" + Path.Combine(_dir, "nsdata.sdf");
            _db = new Session(DbTypeEnum.Sqlite, _conn);
            CommonData.Initial(new FccToolView { Code = "FCCORDER" }, _conn);
            // the order modules' own tables are in the tool's database here (in the program: the same DB/nsdata.sdf beside them)
            typeof(Jalrero.OrderCommon.Common.CommonData).GetField("_commonToolCode", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, "FCCORDER");
            Type commonScript = typeof(Jalrero.OrderCommon.Common.CommonData).Assembly.GetType("Jalrero.OrderCommon.Common.UpdateDbSql");
            ToolServer.UpgradeToolDb.UpgardeToolDb("ORDERCOMMON", _conn, (string)commonScript.GetMethod("GetUpdateSql").Invoke(null, null));
            commonScript.GetMethod("UpdataDBStructure").Invoke(null, new object[] { _db });
            // and the column the common module's start adds to it (CommonDao.CreateSplitRecordTable)
            _db.ExecuteNonQuery("alter table bill_SplitRecord add column waybillCode nvarchar(100)");
            Sys_shop shop = new Sys_shop();
            shop.Sysid = 31;
            shop.Name = "非常采购一号";
            shop.Sszgusername = "fccuser";
            shop.Password = RijndaelCrypt.EncryptTo("fccpwd");
            shop.OrderDeadLine = DateTime.Now.AddDays(30);
            Session shellDb = new Session();
            shellDb.Insert(shop);
            _shopId = shellDb.GetFristEntityByWhere<Sys_shop>("sszgusername={0}", "fccuser").Id;
            _market.Put("fcc", "shops", "[{\"username\":\"fccuser\",\"password\":\"fccpwd\"},{\"username\":\"other\",\"password\":\"x\"}]");
            _market.Put("fcc", "orders", "[" + Order("fccuser", "FCC1001", "1", 60) + "," + Order("fccuser", "FCC1002", "3", 120) + "," + Order("other", "FCC9001", "1", 30) + "," +
                                         Order("fccuser", "FCC1003", "2", 90) + "]");
        }

        private static string Order(string user, string sn, string state, int minutesAgo)
        {
            string time = DateTime.Now.AddMinutes(-minutesAgo).ToString("yyyy-MM-dd HH:mm:ss");
            return "{\"username\":\"" + user + "\",\"SN\":\"" + sn + "\",\"OrderState\":\"" + state + "\",\"CreateTime\":\"" + time + "\",\"Consignee\":\"张三\"," +
                   "\"Province\":\"浙江省\",\"City\":\"杭州市\",\"District\":\"西湖区\",\"Street\":\"文三路100号\",\"Tel\":\"13800000000\",\"UserNickName\":\"买家甲\"," +
                   "\"UserRemark\":\"尽快发货\",\"ShippingType\":\"\",\"ShippingFee\":\"5.00\",\"GoodsAmount\":\"29.90\",\"GoodsList\":[{\"SN\":\"BWB-1\",\"Name\":\"保温杯\"," +
                   "\"Price\":\"12.50\",\"Count\":\"2\",\"SalesPropertys\":\"白色\",\"ImageUrl\":\"\",\"Url\":\"\"}]}";
        }

        private static IDownloadOfOrderDetailService Service()
        {
            return ObjectGetter.GetService<IDownloadOfOrderDetailService>();
        }

        [Fact]
        public void DownloadByOrderCode_SavesThatOrderWithItsGoods()
        {
            DownloadMessage message = Service().Download(new OrderConditionEntity { ShopId = _shopId, IsSearchByCode = true, OrderCodes = "FCC1001" });

            Assert.True(message.IsOk, message.ErrorMessage);
            Bill_order order = _db.GetEntityListByWhere<Bill_order>("orderCode={0}", "FCC1001").Single();
            Assert.Equal(0, order.State);
            Assert.Equal("张三", order.Receivername);
            Assert.Equal(29.9m, order.Payment);
            Assert.Equal(5m, order.Postfee);
            Bill_orderProduct product = _db.GetEntityListByWhere<Bill_orderProduct>("ordercode={0}", "FCC1001").Single();
            Assert.Equal(2, product.Nums);
            Assert.Equal(25m, product.Totalprice);
            Assert.Equal("BWB-1", product.Outercode);
        }

        [Fact]
        public void DownloadByOrderCode_WhoseGoodsTheDatabaseRefuses_IsKeptAsFailed_FirstAndAgain()
        {
            // the tool's database refuses the order's goods: on the first save of the order and on its save again
            _db.ExecuteNonQuery("create trigger refuseGoods before insert on bill_orderProduct begin select raise(abort, 'insert refused'); end");
            OrderConditionEntity byCode = new OrderConditionEntity { ShopId = _shopId, IsSearchByCode = true, OrderCodes = "FCC1001" };

            Assert.Equal(0, DataConvert.ToInt(Service().Download(byCode).TotalResults));
            Assert.Equal(0, DataConvert.ToInt(Service().Download(byCode).TotalResults));
            Assert.Equal("FCC1001", ToolServer.ConfigData.GetUserConfig("AppConfig", "SuningFailCode", "SuningCode", ""));
        }

        [Fact]
        public void DownloadByCreationTime_SavesTheAccountsOrdersOfThePeriodOnly()
        {
            DownloadMessage message = Service().Download(new OrderConditionEntity
            {
                ShopId = _shopId,
                StartTime = DateTime.Now.AddDays(-1),
                EndTime = DateTime.Now,
                CreateOrUpdate = jalrero.SoldaFen.DbEntity.Enum.DownloadTypeEnum.创建时间.ToString()
            });

            Assert.True(message.IsOk, message.ErrorMessage);
            Assert.Equal(new[] { "FCC1001", "FCC1002", "FCC1003" }, _db.GetEntityListByWhere<Bill_order>("1=1").Select(o => o.Ordercode).OrderBy(c => c).ToArray());
        }

        [Fact]
        public void DownloadWithAWrongPassword_SavesNothing()
        {
            _market.Put("fcc", "shops", "[{\"username\":\"fccuser\",\"password\":\"changed\"}]");

            DownloadMessage message = Service().Download(new OrderConditionEntity { ShopId = _shopId, IsSearchByCode = true, OrderCodes = "FCC1001" });

            Assert.Equal(0, DataConvert.ToInt(message.TotalResults));
            Assert.Empty(_db.GetEntityListByWhere<Bill_order>("1=1"));
        }

        /// <summary>The order the stand-in holds to send (FCC state "2"), downloaded by its number.</summary>
        private Bill_order ToSend()
        {
            Assert.True(Service().Download(new OrderConditionEntity { ShopId = _shopId, IsSearchByCode = true, OrderCodes = "FCC1003" }).IsOk);
            return _db.GetEntityListByWhere<Bill_order>("orderCode={0}", "FCC1003").Single();
        }

        private JObject AtFcc(string sn)
        {
            return JArray.Parse(_market.Read("fcc", "orders")).OfType<JObject>().Single(o => (string)o["SN"] == sn);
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

        /// <summary>
        /// The FCC states as the download stores them (1 待付款 0, 2 待发货 1, 3 已发货 2) and the list's state filter: 待发货订单 (1) lists the
        /// order to send, 待付款订单 (0) the unpaid one, 所有订单 (-1) both.
        /// </summary>
        [Fact]
        public void List_ShowsTheDownloadedOrdersByTheirFccState()
        {
            Assert.True(Service().Download(new OrderConditionEntity { ShopId = _shopId, IsSearchByCode = true, OrderCodes = "FCC1001;FCC1002;FCC1003" }).IsOk);
            IOrderListService list = ObjectGetter.GetService<IOrderListService>();

            Func<int, string[]> listed = state => list.GetOrderListColumnAndData(0, state, -1, "", -1, 0, 0).billOrderList.Select(o => o.Ordercode).OrderBy(c => c).ToArray();

            Assert.Equal(new[] { "FCC1003" }, listed(1));
            Assert.Equal(new[] { "FCC1001" }, listed(0));
            Assert.Equal(new[] { "FCC1002" }, listed(2));
            Assert.Equal(new[] { "FCC1001", "FCC1002", "FCC1003" }, listed(-1));
        }

        /// <summary>高级查询 with what this tool's HighSearchView fills (no pay type, pay time or rating state) finds the order by its number.</summary>
        [Fact]
        public void HighSearch_ByOrderCode_FindsTheOrder()
        {
            ToSend();
            var condition = new OrderListHighSearchConditionEntity { orderState = -1, expressPrintState = -1, sendPrintState = -1, billOfLoading = -1, orderTimeState = -1, sendtTimeState = -1, printTimeState = -1, orderCode = "FCC1003" };

            IList<Bill_order> found = ObjectGetter.GetService<IOrderListService>().GetOrderListColumnAndDataByHighCondition(condition);

            Assert.Equal("FCC1003", found.Single().Ordercode);
        }

        [Fact]
        public void Ship_SendsCourierAndWaybill_TheStandInMarksTheOrderShipped_AndItIsShippedHere()
        {
            Bill_order order = ToSend();
            order.Logisticscompany = "顺丰速运";
            order.Logisticsno = "SF100000001";
            _db.UpdateByKey(order);

            SendItemStateEntity failed = Ship(_db.GetEntityByKey<Bill_order>(order.Id));

            Assert.Null(failed);
            Assert.Equal("3", (string)AtFcc("FCC1003")["OrderState"]);
            Assert.Equal("SF100000001", (string)AtFcc("FCC1003")["CourierNumber"]);
            Assert.Equal("顺丰速运", (string)AtFcc("FCC1003")["ShippingType"]);
            Assert.Equal(2, _db.GetEntityByKey<Bill_order>(order.Id).State);
        }

        /// <summary>An order FCC no longer holds to send is refused with FCC's reason and stays unshipped here.</summary>
        [Fact]
        public void Ship_OfAnOrderFccHoldsShipped_FailsWithTheReason()
        {
            Bill_order order = ToSend();
            order.Logisticscompany = "顺丰速运";
            order.Logisticsno = "SF100000001";
            _db.UpdateByKey(order);
            JArray orders = JArray.Parse(_market.Read("fcc", "orders"));
            orders.OfType<JObject>().Single(o => (string)o["SN"] == "FCC1003")["OrderState"] = "3";
            _market.Put("fcc", "orders", orders.ToString());

            SendItemStateEntity failed = Ship(_db.GetEntityByKey<Bill_order>(order.Id));

            Assert.Equal("订单状态不允许发货", failed.Errors);
            Assert.Equal(1, _db.GetEntityByKey<Bill_order>(order.Id).State);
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

        /// <summary>卖家备注 and its flag are kept here (FCC takes no memo); 导出订单 writes them; 删除订单 removes the order with its goods.</summary>
        [Fact]
        public void SellerNote_IsSavedWithItsFlag_Exported_AndDelete_RemovesTheOrderWithItsGoods()
        {
            Bill_order order = ToSend();
            IBatchEditSellerNoteService note = ObjectGetter.GetService<IBatchEditSellerNoteService>();
            Bill_order edited = note.GetBillOrders(new[] { order.Id }).Single();
            edited.Orderremark = "送小礼品";
            edited.Orderremarkflag = 2;
            System.Threading.ManualResetEvent finished = new System.Threading.ManualResetEvent(false);
            note.UpdateFinished += () => finished.Set();

            note.Update(new List<Bill_order> { edited });

            Pump(finished);
            Assert.Equal("送小礼品", _db.GetEntityByKey<Bill_order>(order.Id).Orderremark);
            Assert.Equal(2, _db.GetEntityByKey<Bill_order>(order.Id).Orderremarkflag);
            System.Data.DataRow row = ObjectGetter.GetService<IExportOrderService>().GetExportOrderTable(new[] { order.Id }).Rows.Cast<System.Data.DataRow>().Single();
            Assert.Equal("FCC1003", row["订单编号"]);
            Assert.Equal("送小礼品", row["卖家发货留言"]);

            ObjectGetter.GetService<IBatchDeleteOrderService>().Delete(new[] { order.Id });

            Assert.Empty(_db.GetEntityListByWhere<Bill_order>("1=1"));
            Assert.Empty(_db.GetEntityListByWhere<Bill_orderProduct>("1=1"));
        }

        /// <summary>作废订单 moves the order to 已作废订单 (5) and out of 待发货; 恢复订单 brings it back.</summary>
        [Fact]
        public void AbandonAndRecover_MoveTheOrderToAndFromTheAbandonedList()
        {
            Bill_order order = ToSend();
            IOrderListService list = ObjectGetter.GetService<IOrderListService>();

            list.AbandonOrder(new[] { order.Id });
            Assert.Equal("FCC1003", list.GetOrderListColumnAndData(0, 5, -1, "", -1, 0, 0).billOrderList.Single().Ordercode);
            Assert.Empty(list.GetOrderListColumnAndData(0, 1, -1, "", -1, 0, 0).billOrderList);

            list.RecoveryOrder(new[] { order.Id });
            Assert.Equal("FCC1003", list.GetOrderListColumnAndData(0, 1, -1, "", -1, 0, 0).billOrderList.Single().Ordercode);
        }

        [Fact]
        public void PrintDelivery_WritesTheDownloadedOrdersFields()
        {
            Bill_order order = ToSend();
            string dir = Path.Combine(AppConfig.CurrentDomainDirectory, "Tool", "ORDERCOMMON", "Report");
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "非常采购发货单.grf"), "<Report><DetailGrid>" + string.Concat(new[] { "receiverName", "ordernos", "itemName" }.Select(f => "<Field Name=\"" + f + "\" DBFieldName=\"" + f + "\"/>")) + "</DetailGrid></Report>");

            string text = NewPrintFile(() => ObjectGetter.GetService<IOrdersPrintDeliveryService>().DeliveryPrinted(new Dictionary<string, IList<Bill_order>> { { "1", new List<Bill_order> { order } } }, "打印机1", "非常采购发货单"));

            Assert.Contains("Printer: 打印机1", text);
            Assert.Contains("receiverName = 张三", text);
            Assert.Contains("ordernos = FCC1003", text);
            Assert.Contains("itemName = 保温杯", text);
        }

        /// <summary>打印提货单: the goods of the chosen orders summed by name and sale property, printed with the shipped 提货单 template; the orders are marked.</summary>
        [Fact]
        public void PrintBillOfLoading_SumsTheGoods_PrintsThem_AndMarksTheOrders()
        {
            Assert.True(Service().Download(new OrderConditionEntity { ShopId = _shopId, IsSearchByCode = true, OrderCodes = "FCC1001;FCC1003" }).IsOk);
            IList<Bill_order> orders = _db.GetEntityListByWhere<Bill_order>("1=1");
            IList<Bill_orderProduct> goods = ObjectGetter.GetService<IBillOfLoadingService>().GetBillProdect(orders);

            string text = NewPrintFile(() => ObjectGetter.GetPresenter<IBillOfLoadingPresenter>().Print(goods, "打印机1"));

            Assert.Equal(4, goods.Single().Nums);
            Assert.Contains("itemName = 保温杯(白色)", text);
            Assert.Contains("nums = 4", text);
            Assert.All(_db.GetEntityListByWhere<Bill_order>("1=1"), o => Assert.Equal(1, o.IsBillOfLoadingPrinted));
        }

        /// <summary>
        /// 获取新的运单号 of an order printed with a branch-account (网点账号) template: a new number (order code + E000n) from the courier stand-in with
        /// the sender and receiver the order modules read from this tool's database (system id 31) and is kept on the order.
        /// </summary>
        [Fact]
        public void BranchAccountWaybill_IsFetchedFromTheCourier_AndKeptOnTheOrder()
        {
            Bill_order order = ToSend();
            Bill_deliveryAddress sender = new Bill_deliveryAddress { Shopid = _shopId, Contact = "李发货", Province = "浙江省", City = "杭州市", District = "西湖区", Streetaddress = "文一路1号", Mobile = "13900000000" };
            _db.Insert(sender);
            order.Deliveryaddressid = _db.GetEntityListByWhere<Bill_deliveryAddress>("1=1").Single().Id;
            order.Logisticsprinttmpname = "系统-电子面单-韵达快递(网点账号)";
            order.Logisticsno = "";
            _db.UpdateByKey(order);
            _market.Put("yunda", "accounts", "[{\"ShipperCode\":\"YUNDA\",\"CustomerName\":\"yd-fcc\",\"CustomerPwd\":\"ydpwd\"}]");
            ToolServer.ConfigData.SetUserConfig("AppConfig", "kdInfo", "ydAccount", "yd-fcc");
            ToolServer.ConfigData.SetUserConfig("AppConfig", "kdInfo", "ydPassword", "ydpwd");
            IList<Bill_order> updated = new List<Bill_order>();

            string errors = ObjectGetter.GetPresenter<IOrdersPrintPresenter>().GetNewDzmdCodeLogic(new List<Bill_order> { _db.GetEntityByKey<Bill_order>(order.Id) }, ref updated);

            Assert.Equal("", errors);
            JObject number = (JObject)JObject.Parse(_market.Read("yunda", "waybills"))["numbers"].Single();
            Assert.Equal("FCC1003E0001", (string)number["OrderCode"]);
            Assert.Equal("张三", (string)number["Receiver"]["name"]);
            Assert.Equal((string)number["LogisticCode"], _db.GetEntityByKey<Bill_order>(order.Id).Logisticsno);
        }

        /// <summary>列表显示设置 hides a column of a list; the tool's script, applied at each start, leaves it hidden.</summary>
        [Fact]
        public void HiddenColumn_StaysHiddenAfterTheNextStart()
        {
            IColumnShowsSetService columns = ObjectGetter.GetService<IColumnShowsSetService>();
            IList<Bill_gridColumn> shown;
            columns.GetColumns("DFH", out shown);
            columns.InsertOrUpdateOrDelete(shown.Where(c => c.Columnname != "手机").ToList(), "DFH");

            CommonData.Initial(new FccToolView { Code = "FCCORDER" }, _conn);

            columns.GetColumns("DFH", out shown);
            Assert.DoesNotContain(shown, c => c.Columnname == "手机");
            Assert.Contains(shown, c => c.Columnname == "电话");
        }

        public void Dispose()
        {
            _market.Dispose();
            System.Data.SQLite.SQLiteConnection.ClearAllPools();
        }
    }
}
