using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using jalrero.XPOrderPrint.Common;
using jalrero.XPOrderPrint.Dao;
using jalrero.XPOrderPrint.DbEntity;
using jalrero.XPOrderPrint.DbEntity.ViewEntity;
using jalrero.XPOrderPrint.IPresenter;
using jalrero.XPOrderPrint.IService;
using jalrero.XPOrderPrint.Presenter;
using jalrero.XPOrderPrint.Service;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.Tests;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Xunit;

// The tool's CommonData, the shell's settings and container are shared: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace jalrero.XPOrderPrint.Tests
{
    /// <summary>
    /// The tool's jobs through its registered presenters and services (its registers in the shell's container) over the tables of its
    /// script DB/xporder.sql, for a Shopee shop (shopid 5001) of the shell, against the marketplace stand-in.
    /// </summary>
    public sealed class XpJobTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "xp-" + Guid.NewGuid().ToString("N"));
        private readonly MarketSite _market = new MarketSite();
        private readonly Session _db;
        private readonly int _shopId;

        private class XpToolView : ToolViewBase
        {
            public override void InitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList) { needUpdateBaseDataTypeList = null; }
            public override void OpenTool() { }
            public override void CloseTool(bool beforeAppExit, out bool cancelClose, params string[] parms) { cancelClose = false; }
        }

        public XpJobTests()
        {
            ShellDatabase.Renew();
            ObjectGetter.Container = Renrafen.ToolBox.Program.BuildContainer();
            Renrafen.ToolBox.Presenter.ProgramPresenter.SetupDatabase();
            Renrafen.ToolBox.Presenter.ProgramPresenter.InitialToolServer();
            ContainerBuilderFactory.GetContainerBuilderFromAssebly(typeof(Jalrero.OrderCommon.SmsTmp.IService.ISmsSendMessageService).Assembly).Build(ObjectGetter.Container);
            ContainerBuilderFactory.GetContainerBuilderFromAssebly(typeof(OrderListPresenter).Assembly).Build(ObjectGetter.Container);
            Directory.CreateDirectory(_dir);
            string conn = "Data Source=" + Path.Combine(_dir, "nsdata.db");
            _db = new Session(DbTypeEnum.Sqlite, conn);
            CommonData.Initial(new XpToolView { Code = "XPORDER" }, conn);
            // the order modules read their tables from the same database here
            typeof(Jalrero.OrderCommon.Common.CommonData).GetField("_commonToolCode", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, "XPORDER");
            string toolDb = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Tool", "XPORDER", "DB");
            _db.ExecuteNonQuery(File.ReadAllText(Path.Combine(toolDb, "xporder.sql")));
            _db.ExecuteNonQuery(File.ReadAllText(Path.Combine(toolDb, "dzmdinfo.sql")));
            _db.ReloadDbSchema();
            Sys_shop shop = new Sys_shop();
            shop.Sysid = 45;
            shop.Name = "虾皮一号";
            shop.Appkey = "5001";
            shop.R2_expires_in = DateTime.Now.AddDays(7);
            shop.OrderDeadLine = DateTime.Now.AddDays(30);
            Session shellDb = new Session();
            shellDb.Insert(shop);
            _shopId = shellDb.GetFristEntityByWhere<Sys_shop>("appkey={0}", "5001").Id;
            _market.Put("xp", "shops", "[{\"shopid\":\"5001\",\"shop_name\":\"虾皮一号\",\"country\":\"MY\"}]");
            _market.Put("xp", "items", "[{\"shopid\":\"5001\",\"item_id\":\"8801\",\"images\":[\"http://127.0.0.1/cup.jpg\"]}]");
            _market.Put("xp", "orders", "[" + Order("XP1001", "READY_TO_SHIP", 60) + "," + Order("XP1002", "SHIPPED", 120) + "," + Order("XP1003", "READY_TO_SHIP", 90) + "]");
        }

        private static string Order(string sn, string status, int minutesAgo)
        {
            long time = (long)(DateTime.UtcNow.AddMinutes(-minutesAgo) - new DateTime(1970, 1, 1)).TotalSeconds;
            return "{\"shopid\":\"5001\",\"ordersn\":\"" + sn + "\",\"order_status\":\"" + status + "\",\"create_time\":" + time + ",\"update_time\":" + time +
                   ",\"pay_time\":" + time + ",\"total_amount\":\"35.50\",\"actual_shipping_cost\":\"5.50\",\"message_to_seller\":\"please pack well\",\"note\":\"\"," +
                   "\"tracking_no\":\"\",\"shipping_carrier\":\"J&T Express\",\"buyer_username\":\"buyer_a\",\"recipient_address\":{\"name\":\"Ali\",\"phone\":\"60123456789\"," +
                   "\"zipcode\":\"50000\",\"country\":\"MY\",\"state\":\"Selangor\",\"city\":\"Shah Alam\",\"district\":\"Seksyen 7\",\"full_address\":\"No 1, Jalan 7, Shah Alam\"}," +
                   "\"items\":[{\"item_id\":\"8801\",\"item_name\":\"Cup\",\"item_sku\":\"CUP-1\",\"variation_id\":\"V881\",\"variation_name\":\"White\",\"variation_sku\":\"CUP-1-W\"," +
                   "\"variation_quantity_purchased\":\"2\",\"variation_original_price\":\"15.00\"}]}";
        }

        private Bill_order Saved(string orderCode)
        {
            return _db.GetEntityListByWhere<Bill_order>("orderCode={0}", orderCode).Single();
        }

        [Fact]
        public void DownloadUnshipped_SavesTheShopsReadyToShipOrdersWithTheirItems()
        {
            DownloadOfPDDOrderDetailService service = new DownloadOfPDDOrderDetailService(new DownloadOfPDDOrderDetailDao(),
                ObjectGetter.GetService<Jalrero.OrderCommon.SmsTmp.IService.ISmsSendMessageService>());

            DownloadMessage message = service.GetOrderTotalResults(new OrderConditionEntity
            {
                ShopId = _shopId,
                StartTime = DateTime.Now.AddDays(-1),
                EndTime = DateTime.Now,
                CreateOrUpdate = DbEntity.Enum.DownloadTypeEnum.WaitConsignment.ToString()
            });

            Assert.True(message.IsOk, message.ErrorMessage);
            Assert.Equal(new[] { "XP1001", "XP1003" }, _db.GetEntityListByWhere<Bill_order>("1=1").Select(o => o.Ordercode).OrderBy(c => c).ToArray());
            Bill_order order = Saved("XP1001");
            Assert.Equal(1, order.State);
            Assert.Equal("Ali", order.Receivername);
            Assert.Equal("buyer_a", order.Buyernick);
            Assert.Equal("MY Selangor Shah Alam Seksyen 7", order.Receiverdistrict);
            Assert.Equal(35.5m, order.Payment);
            Assert.Equal(5.5m, order.Postfee);
            Assert.Equal("please pack well", order.Buyermessage);
            Bill_orderProduct product = _db.GetEntityListByWhere<Bill_orderProduct>("ordercode={0}", "XP1001").Single();
            Assert.Equal("Cup", product.Productname);
            Assert.Equal("V881", product.Outercode);
            Assert.Equal(2, product.Nums);
            Assert.Equal(15m, product.Price);
            Assert.Equal("http://127.0.0.1/cup.jpg", product.Photo);
        }

        /// <summary>
        /// 下载订单 of all orders of two states: the second state is asked from its first page, though the first took two pages of 100.
        /// </summary>
        [Fact]
        public void DownloadAll_OfTwoStates_SavesTheSecondStatesOrders_AfterAFirstStateOfTwoPages()
        {
            _market.Put("xp", "orders", "[" + string.Join(",", Enumerable.Range(1, 101).Select(n => Order("XP2" + n.ToString("000"), "READY_TO_SHIP", 60))) + "," +
                Order("XP3001", "SHIPPED", 60) + "]");
            DownloadOfPDDOrderDetailService service = new DownloadOfPDDOrderDetailService(new DownloadOfPDDOrderDetailDao(),
                ObjectGetter.GetService<Jalrero.OrderCommon.SmsTmp.IService.ISmsSendMessageService>());

            DownloadMessage message = service.GetOrderTotalResults(new OrderConditionEntity
            {
                ShopId = _shopId,
                StartTime = DateTime.Now.AddDays(-1),
                EndTime = DateTime.Now.AddMinutes(1),
                State = "READY_TO_SHIP;SHIPPED",
                CreateOrUpdate = DbEntity.Enum.DownloadTypeEnum.All.ToString()
            });

            Assert.True(message.IsOk, message.ErrorMessage);
            Assert.Equal(2, Saved("XP3001").State);
        }

        private IOrderListPresenter List
        {
            get { return ObjectGetter.GetPresenter<IOrderListPresenter>(); }
        }

        /// <summary>
        /// 下载订单 as the list gives it (待发货订单 of the chosen shop), through the list's presenter.
        /// </summary>
        private void DownloadWaiting()
        {
            DownloadMessage message = List.DownloadOrder(new OrderConditionEntity
            {
                ShopId = _shopId,
                SysId = 45,
                StartTime = DateTime.Now.AddDays(-1),
                EndTime = DateTime.Now,
                IsCoverProperty = true,
                CreateOrUpdate = DbEntity.Enum.DownloadTypeEnum.WaitConsignment.ToString()
            });
            Assert.True(message.IsOk, message.ErrorMessage);
        }

        private IList<int> Ids(params string[] orderCodes)
        {
            return orderCodes.Select(c => Saved(c).Id).ToList();
        }

        /// <summary>
        /// 查询 (a shop's orders of a state, newest first) and 排序设置 (the chosen column and direction order the list).
        /// </summary>
        [Fact]
        public void OrderList_ListsAShopsOrdersOfAState_InTheOrderOfTheSortSetting()
        {
            DownloadWaiting();

            Assert.Equal(new[] { "XP1001", "XP1003" }, List.GetOrderList(_shopId, 1).Select(o => o.Ordercode).ToArray());
            Assert.Empty(List.GetOrderList(_shopId, 2));
            Assert.Empty(List.GetOrderList(_shopId + 1, -1));

            ObjectGetter.GetPresenter<IBillOrderSortSettingPresenter>().SaveColumns("orderCode", "ASC");
            Assert.Equal(new[] { "XP1001", "XP1003" }, List.GetOrderList(0, -1).Select(o => o.Ordercode).ToArray());
            ObjectGetter.GetPresenter<IBillOrderSortSettingPresenter>().SaveColumns("orderCode", "DESC");
            Assert.Equal(new[] { "XP1003", "XP1001" }, List.GetOrderList(0, -1).Select(o => o.Ordercode).ToArray());
        }

        /// <summary>
        /// 修改备注: the note and flag of the chosen orders are saved (the service saves on its own threads).
        /// </summary>
        [Fact]
        public void SellerNote_SavesTheNoteAndFlagOfTheChosenOrders()
        {
            DownloadWaiting();
            IBatchEditSellerNoteService service = ObjectGetter.GetService<IBatchEditSellerNoteService>();
            IList<Bill_order> orders = service.GetBillOrders(Ids("XP1001", "XP1003"));
            foreach (Bill_order order in orders)
            {
                order.Orderremark = "fragile";
                order.Orderremarkflag = (int)OrderRremark.BLUE;
            }

            service.Update(orders);

            // one thread for each half of the list: both orders are waited for
            for (int i = 0; i < 50 && (Saved("XP1001").Orderremark != "fragile" || Saved("XP1003").Orderremark != "fragile"); i++)
            {
                System.Threading.Thread.Sleep(100);
            }
            Assert.All(new[] { Saved("XP1001"), Saved("XP1003") }, o => Assert.Equal("fragile|" + (int)OrderRremark.BLUE, o.Orderremark + "|" + o.Orderremarkflag));
        }

        /// <summary>
        /// 打印信息 (courier and waybill number) and 发货人 (the default sender; none set is told, not saved).
        /// </summary>
        [Fact]
        public void PrintInfoAndSender_AreSavedOnTheChosenOrders()
        {
            DownloadWaiting();
            IList<Bill_order> orders = List.GetOrderList(_shopId, 1).Where(o => o.Ordercode == "XP1001").ToList();
            orders[0].Logisticscompany = "顺丰速运";
            orders[0].Logisticscompanyid = 10;
            orders[0].Logisticsno = "SF1234567";
            ObjectGetter.GetService<IBatchEditPrintInfoService>().UpdateBill(orders);

            Assert.Equal("没有默认发货人，请先设置默认发货人！", List.SetSaler(Ids("XP1001")));
            Assert.Equal(0, Saved("XP1001").Deliveryaddressid);
            _db.ExecuteNonQuery("insert into bill_deliveryAddress (contact, province, city, district, streetaddress, isdefault) values ('Lee', 'Selangor', 'Klang', 'Port', 'No 9', 1)");
            Assert.Equal("已将发货人（Lee）设置到1个订单", List.SetSaler(Ids("XP1001")));

            Bill_order saved = Saved("XP1001");
            Assert.Equal("顺丰速运|SF1234567", saved.Logisticscompany + "|" + saved.Logisticsno);
            Assert.Equal("Selangor Klang Port No 9", saved.Deliveryaddress);
            Assert.Equal(0, Saved("XP1003").Deliveryaddressid);
        }

        /// <summary>
        /// 发货 goes through the tool's ship service PDDApiService (the Pinduoduo API): a Shopee shop has no client there, so the order is
        /// told as failed and stays waiting.
        /// </summary>
        [Fact]
        public void Ship_OfAShopeeShopThroughThePinduoduoService_IsToldAsFailed_AndTheOrderStaysWaiting()
        {
            DownloadWaiting();

            string message = List.SendItem(Ids("XP1001"));

            Assert.StartsWith("发货成功0个，失败1个", message);
            Assert.Contains("XP1001", message);
            Assert.Equal(1, Saved("XP1001").State);
        }

        /// <summary>
        /// 打印面单 prints through the Cainiao print component (Tool/ORDERCOMMON/PrinterManager.dll): without it the dialog stops.
        /// </summary>
        [Fact]
        public void WaybillPrint_FindsNoPrintComponent_WhereTheToolFolderHoldsNone()
        {
            Assert.False(ObjectGetter.GetPresenter<IOrdersPrintPresenter>().CheckIsExit());
        }

        /// <summary>
        /// Shopee's order_status to the tool's states (0 待付款, 1 待发货, 2 已发货, 3 交易成功, 4 交易关闭, 5 售后; -1 unknown).
        /// </summary>
        [Fact]
        public void ShopeeStatuses_MapToTheToolsStates()
        {
            Assert.Equal(0, OrderStateGetter.GetOrderStateByState("UNPAID"));
            Assert.Equal(1, OrderStateGetter.GetOrderStateByState("READY_TO_SHIP"));
            Assert.Equal(1, OrderStateGetter.GetOrderStateByState("RETRY_SHIP"));
            Assert.Equal(2, OrderStateGetter.GetOrderStateByState("SHIPPED"));
            Assert.Equal(3, OrderStateGetter.GetOrderStateByState("COMPLETED"));
            Assert.Equal(4, OrderStateGetter.GetOrderStateByState("CANCELLED"));
            Assert.Equal(5, OrderStateGetter.GetOrderStateByState("TO_RETURN"));
            Assert.Equal(-1, OrderStateGetter.GetOrderStateByState("SOMETHING_ELSE"));
        }

        public void Dispose()
        {
            _market.Dispose();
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
