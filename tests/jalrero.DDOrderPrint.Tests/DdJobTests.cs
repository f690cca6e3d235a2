using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using jalrero.DDOrderPrint.Common;
using jalrero.DDOrderPrint.DbEntity;
using jalrero.DDOrderPrint.DbEntity.Enum;
using jalrero.DDOrderPrint.DbEntity.ViewEntity;
using jalrero.DDOrderPrint.IService;
using jalrero.DDOrderPrint.Service;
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

namespace jalrero.DDOrderPrint.Tests
{
    /// <summary>
    /// The tool's jobs through its services as its registers join them in the shell's container (with the order modules' its folder
    /// ships), over the tool database that its script makes (CommonData.Initial with DB/ddorder.sql) where the order modules find it, for a
    /// Dangdang shop (shop_id 8001) of the shell, against the marketplace stand-in.
    /// </summary>
    public sealed partial class DdJobTests : IDisposable
    {
        private const string Token = "DD-TOKEN-1";
        /// <summary>
        /// The tool's database folder where the order modules look for platform 13's orders: DANGDANGORDER/DB beside the modules' folder.
        /// </summary>
        private readonly string _dir = Path.Combine(Path.GetDirectoryName(Path.GetDirectoryName(typeof(Jalrero.OrderCommon.Common.SessionHelper).Assembly.Location)), "DANGDANGORDER", "DB");
        private readonly MarketSite _market = new MarketSite();
        private readonly Session _db;
        private readonly Sys_shop _shop;

        private class DdToolView : ToolViewBase
        {
            public override void InitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList) { needUpdateBaseDataTypeList = null; }
            public override void OpenTool() { }
            public override void CloseTool(bool beforeAppExit, out bool cancelClose, params string[] parms) { cancelClose = false; }
        }

        public DdJobTests()
        {
            ShellDatabase.Renew();
            ObjectGetter.Container = Renrafen.ToolBox.Program.BuildContainer();
            Renrafen.ToolBox.Presenter.ProgramPresenter.SetupDatabase();
            Renrafen.ToolBox.Presenter.ProgramPresenter.InitialToolServer();
            // the tool's registers and those of the order modules shipped in its folder, as the shell loads the folder
            foreach (Assembly assembly in new[] { typeof(CommonData).Assembly, typeof(Jalrero.OrderCommon.DzmdInfo.IPresenter.IKdnWaybillCodeGetPresenter).Assembly,
                typeof(Jalrero.OrderCommon.LogisticsTmp.Dao.ShipTemplateDao).Assembly, typeof(Jalrero.OrderCommon.DeliveryTmp.Dao.InvoiceTmpDao).Assembly })
            {
                ContainerBuilderFactory.GetContainerBuilderFromAssebly(assembly).Build(ObjectGetter.Container);
            }
            Directory.CreateDirectory(_dir);
            CommonData.Initial(new DdToolView { Code = "DANGDANGORDER" }, "Data Source=" + Path.Combine(_dir, "nsdata.sdf"));
            typeof(Jalrero.OrderCommon.Common.CommonData).GetField("_commonToolCode", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, "DANGDANGORDER");
            _db = new Session(DbTypeEnum.Sqlite, CommonData.ConnString);
            // the shop as the shell keeps it: the access token encrypted, valid for a week
            Sys_shop shop = new Sys_shop();
            shop.Sysid = 13;
            shop.Name = "当当一号";
            shop.Authcode = RijndaelCrypt.EncryptTo(Token);
            shop.W2_expires_in = DateTime.Now.AddDays(7);
            shop.OrderDeadLine = DateTime.Now.AddDays(30);
            Session shellDb = new Session();
            shellDb.Insert(shop);
            _shop = shellDb.GetFristEntityByWhere<Sys_shop>("name={0}", "当当一号");
            _market.Put("dangdang", "shops", "[{\"shop_id\":\"8001\",\"name\":\"当当一号\",\"access_token\":\"" + Token + "\"}]");
            _market.Put("dangdang", "orders", "[" + Order("D3001", "101", 30) + "," + Order("D3002", "300", 20) + "," + Order("D3003", "101", 60 * 24 * 3) + "]");
        }

        private static string Order(string orderId, string state, int minutesAgo)
        {
            string time = DateTime.Now.AddMinutes(-minutesAgo).ToString("yyyy-MM-dd HH:mm:ss");
            return "{\"shop_id\":\"8001\",\"OrderId\":\"" + orderId + "\",\"OrderState\":\"" + state + "\",\"OrderTime\":\"" + time + "\",\"PaymentTime\":\"" + time +
                   "\",\"LastModifyTime\":\"" + time + "\",\"BuyerNick\":\"读者" + orderId + "\",\"Message\":\"请包好\",\"Remark\":\"\",\"RealPaidAmount\":45.5,\"PostFee\":5," +
                   "\"SendGoodsInfo\":{\"ConsigneeName\":\"王五\",\"ConsigneeMobileTel\":\"13600000000\",\"ConsigneeAddr_Province\":\"北京\",\"ConsigneeAddr_City\":\"北京市\",\"ConsigneeAddr_Area\":\"海淀区\",\"ConsigneeAddr\":\"学院路2号\"}," +
                   "\"ItemsList\":[{\"ItemId\":9001,\"ProductItemId\":\"" + orderId + "-1\",\"ItemName\":\"算法导论\",\"SpecialAttribute\":\"平装\",\"OuterItemId\":\"BK-1\",\"UnitPrice\":40.5,\"OrderCount\":1}]}";
        }

        private DownloadMessage DownloadByCreateTime(string state)
        {
            return ObjectGetter.GetService<IDownloadOfOrderDetailService>().DownloadOrderDetail(new OrderConditionEntity
            {
                ShopId = _shop.Id,
                State = state,
                StartTime = DateTime.Now.AddDays(-1),
                EndTime = DateTime.Now,
                CreateOrUpdate = DownloadTypeEnum.Create.ToString(),
                IsCoverProperty = true
            });
        }

        private JToken MarketOrder(string orderId)
        {
            return JArray.Parse(_market.Read("dangdang", "orders")).Single(o => (string)o["OrderId"] == orderId);
        }

        [Fact]
        public void DownloadByCreateTime_SavesTheShopsOrdersOfTheAskedStateInTheSpan_WithTheirItems()
        {
            DownloadMessage message = DownloadByCreateTime("101");

            Assert.True(message.IsOk, message.ErrorMessage);
            Bill_order order = _db.GetEntityListByWhere<Bill_order>("1=1").Single();
            Assert.Equal("D3001", order.Ordercode);
            Assert.Equal(101, order.State);
            Assert.Equal("王五", order.Receivername);
            Assert.Equal("北京 北京市 海淀区", order.Receiverdistrict);
            Assert.Equal(45.5m, order.Payment);
            Assert.Equal("请包好", order.Buyermessage);
            Bill_orderProduct product = _db.GetEntityListByWhere<Bill_orderProduct>("bill_order_id={0}", order.Id).Single();
            Assert.Equal("算法导论", product.Productname);
            Assert.Equal("9001", product.Skuoutercode);
            Assert.Equal(40.5m, product.Price);
        }

        [Fact]
        public void Ship_SendsTheWaybillToDangdang_WhichMarksTheOrderShipped_AndAShippedOrderIsRefusedWithTheReason()
        {
            Assert.True(DownloadByCreateTime("9999").IsOk);
            Bill_order order = _db.GetFristEntityByWhere<Bill_order>("orderCode={0}", "D3001");
            order.Logisticscompanyid = 2;
            order.Logisticsno = "YT0001";
            DDApiService ship = new DDApiService(ObjectGetter.GetService<IOrderListService>());

            Assert.Equal("", ship.DealItem(_shop, order, 1));

            Assert.Equal("300", (string)MarketOrder("D3001")["OrderState"]);
            Assert.Equal("YT0001", (string)MarketOrder("D3001")["Logistics"]["LogisticsOrderID"]);
            Assert.False(string.IsNullOrEmpty((string)MarketOrder("D3001")["Logistics"]["LogisticsName"]));
            Bill_order shipped = _db.GetFristEntityByWhere<Bill_order>("orderCode={0}", "D3002");
            shipped.Logisticscompanyid = 2;
            shipped.Logisticsno = "YT0002";
            Assert.Equal("订单当前状态不能发货", ship.DealItem(_shop, shipped, 1));
        }

        [Fact]
        public void DangdangDeliveredShip_MarksTheOrderShipped_AndFailsForAShippedOrder()
        {
            Assert.True(DownloadByCreateTime("9999").IsOk);
            DDApiService ship = new DDApiService(ObjectGetter.GetService<IOrderListService>());

            Assert.Equal("", ship.DealItem(_shop, _db.GetFristEntityByWhere<Bill_order>("orderCode={0}", "D3001"), 2));

            Assert.Equal("300", (string)MarketOrder("D3001")["OrderState"]);
            Assert.Equal("发货失败", ship.DealItem(_shop, _db.GetFristEntityByWhere<Bill_order>("orderCode={0}", "D3002"), 2));
        }

        [Fact]
        public void SellerNote_IsSavedWithItsFlag()
        {
            Assert.True(DownloadByCreateTime("101").IsOk);
            Bill_order order = _db.GetEntityListByWhere<Bill_order>("1=1").Single();
            IBatchEditSellerNoteService note = ObjectGetter.GetService<IBatchEditSellerNoteService>();
            Bill_order edited = note.GetBillOrders(new[] { order.Id }).Single();
            edited.Orderremark = "加急";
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
            Assert.Equal("加急", saved.Orderremark);
            Assert.Equal(1, saved.Orderremarkflag);
        }

        [Fact]
        public void DownloadWithAnUnknownToken_ReportsDangdangsRefusal_AndSavesNothing()
        {
            _market.Put("dangdang", "shops", "[]");

            DownloadMessage message = DownloadByCreateTime("101");

            Assert.Equal("session 无效或已过期", message.ErrorMessage);
            Assert.Empty(_db.GetEntityListByWhere<Bill_order>("1=1"));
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
