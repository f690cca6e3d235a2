using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Autofac;
using Autofac.Builder;
using jalrero.Zhe800OrderPrint.Common;
using jalrero.Zhe800OrderPrint.DbEntity;
using jalrero.Zhe800OrderPrint.DbEntity.ViewEntity;
using jalrero.Zhe800OrderPrint.IPresenter;
using jalrero.Zhe800OrderPrint.IService;
using Sys_shipTemplate = Jalrero.OrderCommon.Common.DbEntity.Sys_shipTemplate;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.Tests;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IDao;
using Renrafen.ToolBox.IService;
using Renrafen.ToolBox.Service;
using Renrafen.ToolBox.Tool;
using Xunit;

// The tool's CommonData, the shell's settings and container are shared: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace jalrero.Zhe800OrderPrint.Tests
{
    /// <summary>
    /// The tool's jobs through its start and its services as its registers (and its order modules') join them in the shell's container, over
    /// the tool database that DB/zhe800order.sql makes, for a Zhe800 shop of the shell (session Z-SESSION-1), against the marketplace stand-in.
    /// </summary>
    public sealed class Zhe800JobTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "zhe800-" + Guid.NewGuid().ToString("N"));
        private readonly MarketSite _market = new MarketSite();
        private readonly Session _db;
        private readonly int _shopId;

        private class Zhe800ToolView : ToolViewBase
        {
            public override void InitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList) { needUpdateBaseDataTypeList = null; }
            public override void OpenTool() { }
            public override void CloseTool(bool beforeAppExit, out bool cancelClose, params string[] parms) { cancelClose = false; }
        }

        public Zhe800JobTests()
        {
            ShellDatabase.Renew();
            ObjectGetter.Container = Renrafen.ToolBox.Program.BuildContainer();
            Renrafen.ToolBox.Presenter.ProgramPresenter.SetupDatabase();
            Renrafen.ToolBox.Presenter.ProgramPresenter.InitialToolServer();
            // the tool's registers and those of the order modules shipped in its folder, as the shell loads the folder
            foreach (Assembly assembly in new[] { typeof(CommonData).Assembly, typeof(Jalrero.OrderCommon.DzmdInfo.Dao.LogisticsNoCountDao).Assembly,
                typeof(Jalrero.OrderCommon.LogisticsTmp.Dao.ShipTemplateDao).Assembly, typeof(Jalrero.OrderCommon.DeliveryTmp.Dao.InvoiceTmpDao).Assembly })
            {
                ContainerBuilderFactory.GetContainerBuilderFromAssebly(assembly).Build(ObjectGetter.Container);
            }
            Directory.CreateDirectory(_dir);
            CommonData.Initial(new Zhe800ToolView { Code = "ZHE800ORDER" }, "Data Source=" + Path.Combine(_dir, "nsdata.db"));
            _db = new Session(DbTypeEnum.Sqlite, CommonData.ConnString);
            Sys_shop shop = new Sys_shop();
            shop.Sysid = 21;
            shop.Name = "折800一号";
            shop.Authcode = RijndaelCrypt.EncryptTo("Z-SESSION-1");
            shop.R2_expires_in = DateTime.Now.AddDays(7);
            shop.OrderDeadLine = DateTime.Now.AddDays(30);
            Session shellDb = new Session();
            shellDb.Insert(shop);
            _shopId = shellDb.GetFristEntityByWhere<Sys_shop>("name={0}", "折800一号").Id;
            _market.Put("zhe800", "shops", "[{\"session\":\"Z-SESSION-1\",\"seller_id\":\"S1\",\"name\":\"折800一号\"},{\"session\":\"Z-SESSION-2\",\"seller_id\":\"S2\",\"name\":\"别家\"}]");
            _market.Put("zhe800", "orders", "[" + Order("S1", "8001", 2, 30, "") + "," + Order("S1", "8002", 1, 20, "") + "," + Order("S1", "8003", 2, 60 * 24 * 3, "") + ","
                + Order("S1", "8004", 2, 10, "退款处理中") + "," + Order("S2", "9001", 2, 10, "") + "]");
        }

        private static string Order(string seller, string id, int status, int minutesAgo, string refund)
        {
            string time = DateTime.Now.AddMinutes(-minutesAgo).ToString("yyyy-MM-dd HH:mm:ss");
            return "{\"seller_id\":\"" + seller + "\",\"order_id\":\"" + id + "\",\"status\":" + status + ",\"created_at\":\"" + time + "\",\"pay_time\":\"" + time +
                   "\",\"order_price\":\"29.90\",\"postage\":\"5.00\",\"nickname\":\"买家" + id + "\",\"buyer_comment\":\"尽快发货\",\"seller_comment\":\"\"," +
                   "\"address\":{\"name\":\"张三\",\"phone\":\"13800000000\",\"tel\":\"\",\"postcode\":\"310000\",\"province\":\"浙江省\",\"city\":\"杭州市\",\"county\":\"西湖区\",\"address\":\"文三路100号\"}," +
                   "\"info\":[{\"id\":\"77\",\"name\":\"保温杯\",\"sku_id\":\"771\",\"num\":\"BWB-1\",\"count\":2,\"price\":\"12.45\",\"image\":\"\",\"refund_status\":\"" + refund + "\"," +
                   "\"sku_info\":[{\"name\":\"颜色\",\"value\":\"白\"},{\"name\":\"容量\",\"value\":\"500ml\"}]}]}";
        }

        private DownloadMessage Download(OrderConditionEntity condition)
        {
            condition.ShopId = _shopId;
            return ObjectGetter.GetService<IDownloadBaseService>().Download(condition);
        }

        [Fact]
        public void DownloadByCreateTime_SavesTheShopsOrdersOfTheAskedStateInTheSpan_WithTheirLinesAndReceiver()
        {
            DownloadMessage message = Download(new OrderConditionEntity { State = "1", StartTime = DateTime.Now.AddDays(-1), EndTime = DateTime.Now, CreateOrUpdate = "Create" });

            Assert.True(message.IsOk, message.ErrorMessage);
            // 待发货 (Zhe800 status 2) of this shop in the last day: 8001 and 8004; 8002 waits for payment, 8003 is older, 9001 is another shop's
            IList<Bill_order> orders = _db.GetEntityListByWhere<Bill_order>("1=1").OrderBy(o => o.Ordercode).ToList();
            Assert.Equal(new[] { "8001", "8004" }, orders.Select(o => o.Ordercode).ToArray());
            Bill_order order = orders[0];
            Assert.Equal((int)OrderStateEnum.等待发货, order.State);
            Assert.Equal(29.9m, order.Payment);
            Assert.Equal(5m, order.Postfee);
            Assert.Equal(24.9m, order.Totalfee);
            Assert.Equal(2, order.Nums);
            Assert.Equal("张三", order.Receivername);
            Assert.Equal("13800000000", order.Receivermobile);
            Assert.Equal("文三路100号", order.Receiverstreetaddress);
            Bill_orderProduct line = _db.GetEntityListByWhere<Bill_orderProduct>("bill_order_id={0}", order.Id).Single();
            Assert.Equal("颜色:白,容量:500ml", line.Productsellproperty);
            Assert.Equal("BWB-1", line.Outercode);
            // a line in refund makes the order a refund order
            Assert.Equal(5, orders[1].State);
            Assert.Equal(2, orders[1].Refundstate);
        }

        [Fact]
        public void DownloadByOrderCode_SavesThatOrder_AndADownloadAgainUpdatesIt()
        {
            OrderConditionEntity byCode = new OrderConditionEntity { IsSearchByCode = true, OrderCodes = "8002", IsCoverProperty = true };
            Assert.True(Download(byCode).IsOk);
            Assert.Equal((int)OrderStateEnum.等待付款, _db.GetEntityListByWhere<Bill_order>("1=1").Single().State);

            _market.Put("zhe800", "orders", _market.Read("zhe800", "orders").Replace("\"order_id\":\"8002\",\"status\":1", "\"order_id\":\"8002\",\"status\":2"));
            Assert.True(Download(byCode).IsOk);
            Bill_order order = _db.GetEntityListByWhere<Bill_order>("1=1").Single();
            Assert.Equal((int)OrderStateEnum.等待发货, order.State);
            Assert.Single(_db.GetEntityListByWhere<Bill_orderProduct>("bill_order_id={0}", order.Id));
        }

        /// <summary>
        /// The tool as the shell opens it (the type that derives directly from ToolViewBase, initialised and opened: its database in its folder's
        /// DB/), on its order list; its ToolPresenter, which the list calls.
        /// </summary>
        private IToolPresenter Open()
        {
            string toolDb = Path.Combine(Path.GetDirectoryName(typeof(CommonData).Assembly.Location), "DB", "nsdata.db");
            System.Data.SQLite.SQLiteConnection.ClearAllPools();
            File.Delete(toolDb);
            Type start = typeof(CommonData).Assembly.GetTypes().First(t => t.BaseType == typeof(ToolViewBase));
            ToolViewBase toolView = (ToolViewBase)Activator.CreateInstance(start);
            toolView.Code = "ZHE800ORDER";
            toolView.Caption = "折800订单";
            IList<ToolBaseDataTypeEnum> baseData;
            toolView.InitialTool(out baseData);
            toolView.OpenTool();

            Assert.IsType<View.OrderListView>(toolView.GetCurrentDisplayView());
            Assert.Equal(toolDb, new System.Data.SQLite.SQLiteConnectionStringBuilder(CommonData.ConnString).DataSource);
            return ((View.ToolView)toolView).ToolPresenter;
        }

        /// <summary>
        /// The opened tool with the shop's order 8001 downloaded (by its code) and listed.
        /// </summary>
        private IList<Bill_order> OpenWithOrder8001(out IToolPresenter presenter)
        {
            presenter = Open();
            Assert.True(presenter.DownLoadOfOrderDetail(new OrderConditionEntity { ShopId = _shopId, IsSearchByCode = true, OrderCodes = "8001", IsCoverProperty = true }).IsOk);
            return presenter.GetOrderList(_shopId);
        }

        private static void AddSender(bool isDefault)
        {
            Bill_deliveryAddress sender = new Bill_deliveryAddress { Contact = "李四", Province = "浙江省", City = "杭州市", District = "滨江区", Streetaddress = "江南大道1号", Mobile = "13900000000", Isdefault = isDefault, Modifytime = DateTime.Now };
            new Session(DbTypeEnum.Sqlite, CommonData.ConnString).Insert(sender);
        }

        [Fact]
        public void TheToolOpensOnItsOrderList_WhoseDownloadBringsTheShopsOrdersIntoIt()
        {
            IToolPresenter presenter = Open();

            Assert.Contains(presenter.GetShop(), shop => shop.Value == _shopId.ToString());
            DownloadMessage message = presenter.DownLoadOfOrderDetail(new OrderConditionEntity
            {
                ShopId = _shopId, State = "1", CreateOrUpdate = "Create", StartTime = DateTime.Now.AddDays(-1), EndTime = DateTime.Now
            });
            Assert.True(message.IsOk, message.ErrorMessage);
            // newest first
            Assert.Equal(new[] { "8004", "8001" }, presenter.GetOrderList(_shopId).Select(o => o.Ordercode).ToArray());
            Assert.Empty(presenter.GetOrderList(_shopId + 1));
        }

        [Fact]
        public void SetDefaultSender_WithoutADefaultLeavesTheOrders_WithOneGivesThemItsAddress()
        {
            IToolPresenter presenter;
            IList<Bill_order> orders = OpenWithOrder8001(out presenter);
            AddSender(false);
            Assert.Null(presenter.SetDefaultSaler(orders));
            Assert.Equal(0, presenter.GetOrderList(_shopId).Single().Deliveryaddressid);

            AddSender(true);
            Bill_deliveryAddress sender = presenter.SetDefaultSaler(orders);

            Bill_order order = presenter.GetOrderList(_shopId).Single();
            Assert.Equal(sender.Id, order.Deliveryaddressid);
            Assert.Equal("浙江省杭州市滨江区江南大道1号", order.Deliveryaddress);
        }

        /// <summary>
        /// 打印快递单 on a template of the order modules: one slip per order with its receiver, code and sender (grproLib writes it under
        /// Print/), the order then kept as printed with that template and printer; 预览 prints nothing and marks nothing.
        /// </summary>
        [Fact]
        public void PrintExpressSlip_WritesTheOrdersReceiverCodeAndSender_AndMarksItPrinted()
        {
            IToolPresenter presenter;
            IList<Bill_order> orders = OpenWithOrder8001(out presenter);
            AddSender(true);
            presenter.SetDefaultSaler(orders);
            Sys_shipTemplate template = presenter.GetShipTemplates().First(t => t.ShipTemplateName == "顺丰速运");
            string dir = Path.Combine(AppConfig.CurrentDomainDirectory, "Tool", "ORDERCOMMON", "Report");
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "顺丰速运.grf"), "<Report><DetailGrid>" + string.Concat(new[] { "receiverName", "receiverAddress", "receiverMobile", "billNo", "senderName", "senderAddress" }
                .Select(f => "<Field Name=\"" + f + "\" DBFieldName=\"" + f + "\"/>")) + "</DetailGrid></Report>");
            string printDir = Path.Combine(AppConfig.CurrentDomainDirectory, "Print");
            Directory.CreateDirectory(printDir);
            string[] before = Directory.GetFiles(printDir);

            presenter.PrintLogistics(orders, template, "打印机1", false);

            string text = File.ReadAllText(Directory.GetFiles(printDir).Except(before).Single());
            Assert.Contains("Printer: 打印机1", text);
            Assert.Contains("receiverName = 张三", text);
            Assert.Contains("receiverMobile = 13800000000", text);
            Assert.Contains("billNo = 8001", text);
            Assert.Contains("senderName = 李四", text);
            Assert.Contains("senderAddress = 浙江省杭州市滨江区 江南大道1号", text);
            Bill_order order = presenter.GetOrderList(_shopId).Single();
            Assert.Equal(1, order.Islogisticsprinted);
            Assert.Equal("顺丰速运", order.Logisticsprinttmpname);
            Assert.Equal("打印机1", order.Logisticsprinter);
        }

        /// <summary>
        /// 评价 keeps the rating on the order (the Zhe800 client has no rating call): rated by the seller, by both where the buyer had rated.
        /// </summary>
        [Fact]
        public void TradeRate_MarksTheOrdersRatedByTheSeller_ByBothWhereTheBuyerHadRated()
        {
            IToolPresenter presenter = Open();
            Assert.True(presenter.DownLoadOfOrderDetail(new OrderConditionEntity { ShopId = _shopId, IsSearchByCode = true, OrderCodes = "8001;8003", IsCoverProperty = true }).IsOk);
            Session db = new Session(DbTypeEnum.Sqlite, CommonData.ConnString);
            db.ExecuteNonQuery("update bill_order set appraisestate = 1 where ordercode = {0}", "8003");

            Assert.Equal(2, presenter.TradeRate(presenter.GetOrderList(_shopId).Select(o => o.Id).ToList()));

            Assert.Equal(2, db.GetFristEntityByWhere<Bill_order>("ordercode={0}", "8001").Appraisestate);
            Assert.Equal(3, db.GetFristEntityByWhere<Bill_order>("ordercode={0}", "8003").Appraisestate);
        }

        public void Dispose()
        {
            _market.Dispose();
        }
    }
}
