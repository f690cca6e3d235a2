using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using jalrero.AliC2MOrderPrint.Common;
using jalrero.AliC2MOrderPrint.DbEntity;
using jalrero.AliC2MOrderPrint.DbEntity.ViewEntity;
using jalrero.AliC2MOrderPrint.IDao;
using jalrero.AliC2MOrderPrint.IService;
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

namespace jalrero.AliC2MOrderPrint.Tests
{
    /// <summary>
    /// The tool's jobs through its services as its registers join them in the shell's container, over the tool database that its start
    /// makes (CommonData.Initial with DB/c2morder.sql), for a 1688 C2M (淘工厂) shop (member M-1) of the shell, against the marketplace stand-in.
    /// </summary>
    public sealed partial class C2MJobTests : IDisposable
    {
        private const string Token = "C2M-TOKEN-1";
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "c2m-" + Guid.NewGuid().ToString("N"));
        private readonly MarketSite _market = new MarketSite();
        private readonly Session _db;
        private readonly int _shopId;

        private class C2MToolView : ToolViewBase
        {
            public override void InitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList) { needUpdateBaseDataTypeList = null; }
            public override void OpenTool() { }
            public override void CloseTool(bool beforeAppExit, out bool cancelClose, params string[] parms) { cancelClose = false; }
        }

        public C2MJobTests()
        {
            ShellDatabase.Renew();
            ObjectGetter.Container = Renrafen.ToolBox.Program.BuildContainer();
            Renrafen.ToolBox.Presenter.ProgramPresenter.SetupDatabase();
            Renrafen.ToolBox.Presenter.ProgramPresenter.InitialToolServer();
            ContainerBuilderFactory.GetContainerBuilderFromAssebly(typeof(CommonData).Assembly).Build(ObjectGetter.Container);
            Directory.CreateDirectory(_dir);
            CommonData.Initial(new C2MToolView { Code = "C2MORDER" }, "Data Source=" + Path.Combine(_dir, "nsdata.db"));
            typeof(Jalrero.OrderCommon.Common.CommonData).GetField("_commonToolCode", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, "C2MORDER");
            _db = new Session(DbTypeEnum.Sqlite, CommonData.ConnString);
            // The order modules' own tables (courier sorting, waybill counts…), which the tool's start has Jalrero.OrderCommon.Common make.
            typeof(Jalrero.OrderCommon.Common.CommonData).Assembly.GetType("Jalrero.OrderCommon.Common.UpdateDbSql").GetMethod("UpdataDBStructure").Invoke(null, new object[] { _db });
            Sys_shop shop = new Sys_shop();
            shop.Sysid = 51;
            shop.Name = "淘工厂一号";
            shop.Username = "M-1";
            shop.Authcode = RijndaelCrypt.EncryptTo(Token);
            shop.R2_expires_in = DateTime.Now.AddDays(7);
            shop.OrderDeadLine = DateTime.Now.AddDays(30);
            Session shellDb = new Session();
            shellDb.Insert(shop);
            _shopId = shellDb.GetFristEntityByWhere<Sys_shop>("username={0}", "M-1").Id;
            _market.Put("ixvonex", "shops", "[{\"memberId\":\"M-1\",\"loginId\":\"阿里一号\",\"access_token\":\"" + Token + "\"}]");
            _market.Put("ixvonex", "c2morders", "[" + Order("7001", "waitsellersend", 30) + "," + Order("7002", "waitbuyerreceive", 20) + "," + Order("7003", "waitsellersend", 60 * 24 * 3) + "]");
        }

        private static string Order(string id, string status, int minutesAgo)
        {
            string time = DateTime.Now.AddMinutes(-minutesAgo).ToString("yyyyMMddHHmmssfff") + "+0800";
            return "{\"sellerMemberId\":\"M-1\",\"baseInfo\":{\"id\":\"" + id + "\",\"status\":\"" + status + "\",\"createTime\":\"" + time + "\",\"modifyTime\":\"" + time + "\",\"payTime\":\"" + time +
                   "\",\"totalAmount\":\"3990\",\"shippingFee\":\"0\",\"remark\":\"工厂直发\",\"buyerContact\":{\"name\":\"李四\",\"mobile\":\"13900000000\",\"province\":\"广东省\",\"city\":\"广州市\",\"area\":\"天河区\",\"address\":\"体育西路1号\",\"zip\":\"510000\"}}," +
                   "\"productItems\":[{\"subItemID\":\"" + id + "01\",\"name\":\"帆布包\",\"itemAmount\":\"3990\",\"quantity\":\"1\",\"skuID\":\"66\",\"cargoNumber\":\"FBB-1\",\"status\":\"" + status + "\"}]}";
        }

        /// <summary>
        /// The download of the dialog's 按修改时间 choice: the shop's orders of the state modified in the last day (amounts in fen).
        /// </summary>
        private DownloadMessage DownloadByModifyTime(string status)
        {
            return ObjectGetter.GetService<IDownloadOfOrderDetailService>().DownloadOrderDetail(new OrderConditionEntity
            {
                ShopId = _shopId,
                State = status,
                StartTime = DateTime.Now.AddDays(-1),
                EndTime = DateTime.Now,
                CreateOrUpdate = DbEntity.Enum.DownloadTypeEnum.Update.ToString()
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
        public void DownloadByModifyTime_SavesTheShopsOrdersOfTheAskedStatusInTheSpan_AndTheListShowsThemByState()
        {
            DownloadMessage message = DownloadByModifyTime("waitsellersend");

            Assert.True(message.IsOk, message.ErrorMessage);
            Bill_order order = _db.GetEntityListByWhere<Bill_order>("1=1").Single();
            Assert.Equal("7001", order.Ordercode);
            Assert.Equal((int)OrderStateEnum.Init, order.State);
            Assert.Equal("李四", order.Receivername);
            Assert.Equal(39.9m, order.Payment);
            Bill_orderProduct product = _db.GetEntityListByWhere<Bill_orderProduct>("bill_order_id={0}", order.Id).Single();
            Assert.Equal("帆布包", product.Productname);
            Assert.Equal("700101", product.ChildOrderCode);

            // the list's 待发货 (0: state 1) shows it, its 已发货 (2: state 2) does not
            IOrderListService list = ObjectGetter.GetService<IOrderListService>();
            OrderListSearchConditionEntity search = new OrderListSearchConditionEntity { shopId = 0, orderState = 0, printState = -1, keyWord = "", orderTimeValue = -1, unite = -1, combinationSort = "0", shipCompanyId = -1 };
            Assert.Equal(new[] { "7001" }, list.GetOrderListColumnAndData(search).billOrderList.Select(o => o.Ordercode).ToArray());
            search.orderState = 2;
            Assert.Empty(list.GetOrderListColumnAndData(search).billOrderList);
        }

        /// <summary>
        /// 每页数量: the list presenter's page-size dialog keeps the number that the list's dao pages by.
        /// </summary>
        [Fact]
        public void PageSizeDialog_SetsThePageSizeTheListPagesBy()
        {
            Assert.True(DownloadByModifyTime("waitsellersend").IsOk);
            Bill_order second = _db.GetEntityListByWhere<Bill_order>("1=1").Single();
            second.Ordercode = "7002";
            _db.Insert(second);
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += delegate
            {
                View.BatchPageSizeSetView view = System.Windows.Forms.Application.OpenForms.OfType<View.BatchPageSizeSetView>().FirstOrDefault();
                if (view == null) return;
                timer.Stop();
                ((System.Windows.Forms.NumericUpDown)view.Controls["numPageSize"]).Value = 1;
                ((System.Windows.Forms.Button)view.Controls["btnOK"]).PerformClick();
            };
            timer.Start();
            try
            {
                Assert.Equal(System.Windows.Forms.DialogResult.OK, ObjectGetter.GetPresenter<IPresenter.IOrderListPresenter>().OnStartPageSizeView());
                int count;
                OrderListSearchConditionEntity search = new OrderListSearchConditionEntity { shopId = 0, orderState = 0, printState = -1, keyWord = "", orderTimeValue = -1, unite = -1, combinationSort = "0", shipCompanyId = -1 };
                Assert.Equal(2, ObjectGetter.GetService<IOrderListService>().GetTotalPageCount(search, out count));
                Assert.Equal(2, count);
            }
            finally
            {
                timer.Stop();
                ToolServer.ConfigData.SetUserConfig("AppConfig", "IxvonexPage", "IxvonexPageCount", "");
            }
        }

        /// <summary>
        /// The tool's start (ToolView.OpenTool) shows its order list in the tool's tab: the 待发货 orders of its shops, each row with the
        /// order's shop, state, masked receiver and goods.
        /// </summary>
        [Fact]
        public void OpeningTheTool_ListsTheShopsWaitingOrders()
        {
            Assert.True(DownloadByModifyTime("waitsellersend").IsOk);
            C2MToolView toolView = (C2MToolView)CommonData.ToolView;

            new View.ToolView().OpenTool();

            View.OrderListView list = toolView.GetCurrentDisplayView().Controls.OfType<View.OrderListView>().Single();
            System.Windows.Forms.DataGridViewRow row = list.dgvOrderList.Rows.Cast<System.Windows.Forms.DataGridViewRow>().Single();
            Assert.Equal("7001", row.Cells["orderCode"].Value);
            Assert.Equal("淘工厂一号", row.Cells["colShop"].Value);
            Assert.Equal("新订单", row.Cells["state"].Value);
            Assert.Equal("李*", row.Cells["receiverName"].Value);
            Assert.Equal("帆布包,", row.Cells["productName"].Value);
            // the start's 20-second timer (the order module's offer window) would fire in a later test
            ((System.Windows.Forms.Timer)typeof(View.OrderListView).GetField("_timerStartPreferential", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(list)).Stop();
        }

        /// <summary>
        /// 开始下载 in the download dialog (DownloadOfOrderDetailPrensenter and its condition view at their defaults: the shop's orders
        /// waiting to be sent, changed in the last three days) stores those orders and not the sent one.
        /// </summary>
        [Fact]
        public void DownloadDialog_StoresTheShopsWaitingOrdersOfTheLastThreeDays()
        {
            IPresenter.IDownloadOfOrderDetailPresenter presenter = ObjectGetter.GetPresenter<IPresenter.IDownloadOfOrderDetailPresenter>();
            View.DownloadOfOrderDetailView view = presenter.View;
            view.Show();
            view.InitialView(ObjectGetter.GetService<IDownloadOfOrderDetailService>().GetShop(), presenter.OrderConditionPrensernter.DisplayView, _shopId);
            view.InitOrderCodes(string.Empty, false);
            System.Windows.Forms.Control start = view.Controls.Find("btnStart", true).Single();

            typeof(View.DownloadOfOrderDetailView).GetMethod("btnStart_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(view, new object[] { start, EventArgs.Empty });

            DateTime deadline = DateTime.Now.AddSeconds(20);
            while (!start.Enabled && DateTime.Now < deadline)
            {
                System.Windows.Forms.Application.DoEvents();
                System.Threading.Thread.Sleep(50);
            }
            view.Close();
            Assert.Equal(new[] { "7001", "7003" }, _db.GetEntityListByWhere<Bill_order>("1=1").Select(o => o.Ordercode).OrderBy(c => c).ToArray());
        }

        [Fact]
        public void Ship_SendsTheWaybillToC2M_WhichMarksTheOrderSent_AndTheOrderIsShippedHere()
        {
            Assert.True(DownloadByModifyTime("waitsellersend").IsOk);
            Bill_order order = _db.GetEntityListByWhere<Bill_order>("1=1").Single();
            order.Logisticscompanyid = 2;
            order.Logisticsno = "YTO0001";
            _db.UpdateByKey(order);
            IBatchSendItemService ship = ObjectGetter.GetService<IBatchSendItemService>();
            List<SendItemStateEntity> result = null;
            System.Threading.ManualResetEvent finished = new System.Threading.ManualResetEvent(false);
            ship.SendItemFinished += states => { result = states; finished.Set(); };

            ship.SendItem(ship.GetNeedSendItemOrderList(new[] { order.Id }));

            Pump(finished);
            Assert.NotNull(result);
            Assert.True(result.Single().Success, result.Single().Errors);
            Assert.Equal((int)OrderStateEnum.Send, _db.GetEntityByKey<Bill_order>(order.Id).State);
            JToken sent = JArray.Parse(_market.Read("ixvonex", "c2morders")).Single(o => (string)o["baseInfo"]["id"] == "7001");
            Assert.Equal("waitbuyerreceive", (string)sent["baseInfo"]["status"]);
            Assert.Equal("YTO0001", (string)sent["logistics"]["mailNo"]);
            // the courier (the shell's 申通快递, id 2) goes as the C2M channel's code, from the shell's rows for sysId 51
            Assert.Equal("STO", (string)sent["logistics"]["cpCode"]);
            Assert.Equal("700101", (string)sent["logistics"]["subItemIds"]);
        }

        /// <summary>
        /// 批量发货 stopped (the dialog's StopSend) after its first order: the orders not reached are left, and the send still ends with
        /// the finished event, which gives the dialog back.
        /// </summary>
        [Fact]
        public void Ship_StoppedAfterTheFirstOrder_StillFinishes_WithTheOrdersReachedSoFar()
        {
            _market.Put("ixvonex", "c2morders", "[" + string.Join(",", new[] { "7001", "7002", "7003", "7004", "7005", "7006" }.Select(id => Order(id, "waitsellersend", 30))) + "]");
            Assert.True(DownloadByModifyTime("waitsellersend").IsOk);
            IList<Bill_order> orders = _db.GetEntityListByWhere<Bill_order>("1=1");
            foreach (Bill_order order in orders)
            {
                order.Logisticscompanyid = 2;
                order.Logisticsno = "YTO" + order.Ordercode;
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
        public void SplitShip_OfAnOrderTheC2MSideHasSentAlready_FailsWithThePlatformsReason_AndTheOrderStaysUnshipped()
        {
            Assert.True(DownloadByModifyTime("waitsellersend").IsOk);
            Bill_order order = _db.GetEntityListByWhere<Bill_order>("1=1").Single();
            order.Logisticsno = "YTO0002";
            _db.UpdateByKey(order);
            JArray orders = JArray.Parse(_market.Read("ixvonex", "c2morders"));
            orders.Single(o => (string)o["baseInfo"]["id"] == "7001")["baseInfo"]["status"] = "waitbuyerreceive";
            _market.Put("ixvonex", "c2morders", orders.ToString());
            IBatchSendSubItemServer ship = ObjectGetter.GetService<IBatchSendSubItemServer>();
            List<SendItemStateEntity> result = null;
            System.Threading.ManualResetEvent finished = new System.Threading.ManualResetEvent(false);
            ship.SendItemFinished += states => { result = states; finished.Set(); };

            ship.SendItem(new List<Bill_order> { _db.GetEntityByKey<Bill_order>(order.Id) });

            Pump(finished);
            Assert.False(result.Single().Success);
            Assert.Contains("订单状态不是等待卖家发货", result.Single().Errors);
            Assert.Equal((int)OrderStateEnum.Init, _db.GetEntityByKey<Bill_order>(order.Id).State);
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
