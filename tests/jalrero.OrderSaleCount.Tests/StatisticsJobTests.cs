using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Text;
using System.Windows.Forms;
using Autofac;
using jalrero.OrderSaleCount.Common;
using jalrero.OrderSaleCount.DbEntity;
using jalrero.OrderSaleCount.IService;
using jalrero.OrderSaleCount.View;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Xunit;

// The shell's settings and container are static and shared: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace jalrero.OrderSaleCount.Tests
{
    /// <summary>
    /// The shell's shops, settings and base data as the tool reads them through ToolServer: the shops given, every setting at its
    /// default, no district by id (an order's area is then read from its address).
    /// </summary>
    public class ShellData : RealProxy
    {
        private readonly IList<Sys_shop> _shops;

        private ShellData(Type type, IList<Sys_shop> shops) : base(type)
        {
            _shops = shops;
        }

        public static void Start(params Sys_shop[] shops)
        {
            ToolServer.ShopData = (IShopData)new ShellData(typeof(IShopData), shops).GetTransparentProxy();
            ToolServer.ConfigData = (IConfigData)new ShellData(typeof(IConfigData), shops).GetTransparentProxy();
            ToolServer.BaseData = (IBaseData)new ShellData(typeof(IBaseData), shops).GetTransparentProxy();
            ToolServer.RenrafenData = (IRenrafenData)new ShellData(typeof(IRenrafenData), shops).GetTransparentProxy();
        }

        public override IMessage Invoke(IMessage msg)
        {
            IMethodCallMessage call = (IMethodCallMessage)msg;
            object result;
            switch (call.MethodName)
            {
                case "GetShops": result = _shops; break;
                case "GetShopsBySys": result = _shops.Where(s => ((int[])call.Args[0]).Contains(s.Sysid)).ToList(); break;
                case "GetUserConfig": case "GetSysConfig": result = call.Args[3]; break;
                case "GetDistrictById": result = null; break;
                case "GetShopById": result = _shops.FirstOrDefault(s => s.Id == (int)call.Args[0]); break;
                case "SetUserConfig": case "UploadFunDataNum": result = null; break;
                case "GetShipCompanyList": result = new List<Sys_shipCompany>(); break;
                default: throw new NotSupportedException(call.MethodName);
            }
            return new ReturnMessage(result, null, 0, call.LogicalCallContext, call);
        }
    }

    /// <summary>
    /// The tool's jobs through its services as its registers join them: 数据更新 copies the orders that the Taobao order tool downloaded
    /// (Tool/ORDERPRINT/DB/nsdata.sdf, found by the order modules beside the folder they were loaded from) into the tool's own database
    /// (with the tables of its DB/salestatics.sql, as its start makes them), over which the statistics run.
    /// </summary>
    public class StatisticsJobTests : IDisposable
    {
        private readonly string _toolDir;
        private readonly string _ownDir;
        private readonly List<string> _made = new List<string>();

        public StatisticsJobTests()
        {
            _toolDir = Path.GetDirectoryName(Path.GetDirectoryName(typeof(Jalrero.OrderCommon.Common.SessionHelper).Assembly.Location));
            ObjectGetter.Container = new Container();
            ContainerBuilderFactory.GetContainerBuilderFromAssebly(typeof(CommonData).Assembly).Build(ObjectGetter.Container);
            ShellData.Start(new Sys_shop { Id = 7, Sysid = 1, Name = "小店" });
            typeof(ToolServer).GetField("_invokeLabel", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, new Label());
            _ownDir = Path.Combine(Path.GetTempPath(), "salestatics-" + Guid.NewGuid().ToString("N"));
            _made.Add(_ownDir);
            string own = Path.Combine(_ownDir, "nsdata.sdf");
            CommonData.Initial(new ToolView { Code = "SALESTATICS" }, "Data source=" + own);
            MakeDb(own);
        }

        public void Dispose()
        {
            foreach (string dir in _made)
            {
                Directory.Delete(dir, true);
            }
        }

        private Session MakeDb(string file)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            Session session = new Session(DbTypeEnum.Sqlite, "Data Source=" + file);
            string script = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Tool", "SALESTATICS", "DB", "salestatics.sql");
            session.ExecuteNonQuery(File.ReadAllText(script, Encoding.UTF8));
            return session;
        }

        /// <summary>
        /// The Taobao order tool's database with the orders it downloaded: code, state (0 unpaid, 2 shipped, 3 finished), day, payment,
        /// province, and one item line.
        /// </summary>
        private void DownloadedOrders(params object[][] orders)
        {
            DownloadedOrders("ORDERPRINT", "nsdata.sdf", 7, orders);
        }

        private void DownloadedOrders(string tool, string dbFile, int shopId, params object[][] orders)
        {
            string dir = Path.Combine(_toolDir, tool);
            if (!Directory.Exists(dir))
            {
                _made.Add(dir);
            }
            string file = Path.Combine(dir, "DB", dbFile);
            if (File.Exists(file))
            {
                File.Delete(file);
            }
            Session db = MakeDb(file);
            foreach (object[] o in orders)
            {
                db.ExecuteNonQuery("insert into bill_order (shopid, ordercode, state, tradetime, payment, postfee, receiverdistrict, isdelete) values ({5}, {0}, {1}, {2}, {3}, 10, {4}, 0)",
                    o[0], o[1], o[2], o[3], o[4], shopId);
                int id = db.ExecuteScalarToInt("select max(id) from bill_order");
                db.ExecuteNonQuery("insert into bill_orderProduct (bill_order_id, ordercode, productname, nums, price) values ({0}, {1}, {2}, {3}, 10)", id, o[0], o[5], o[6]);
            }
        }

        private void UpdateData()
        {
            IUpdateSysDataService service = ObjectGetter.GetService<IUpdateSysDataService>();
            bool finished = false;
            service.UpdateFiniShed += delegate { finished = true; };
            service.UpdateSysData(service.GetData(), "2026-12-01 00:00:00", "2026-12-20 00:00:00");
            Assert.True(finished);
        }

        [Fact]
        public void UpdateCopiesTheDownloadedOrdersAndTheSalesAreCountedByDayOverShippedAndFinishedOrders()
        {
            DownloadedOrders(new object[] { "T1", 2, "2026-12-10 09:00:00", 59.5m, "江苏 南京 玄武区", "盘子", 1 },
                             new object[] { "T2", 3, "2026-12-11 10:00:00", 46m, "浙江 宁波 海曙区", "碗", 3 },
                             new object[] { "T3", 0, "2026-12-11 11:00:00", 29.5m, "上海 上海 浦东新区", "杯子", 1 });
            UpdateData();

            IList<ScalesStatisticsData> days = ObjectGetter.GetService<IOrderListService>().SearchScalesData("2026-12-10", "2026-12-12", 7);
            Assert.Equal(new[] { "2026-12-10", "2026-12-11", "2026-12-12" }, days.Select(d => d.SearchTime).ToArray());
            Assert.Equal(new long[] { 1, 1, 0 }, days.Select(d => (long)d.OrderCount).ToArray());
            Assert.Equal(new[] { 59.5m, 46m, 0m }, days.Select(d => d.OrderAmount).ToArray());
            // another shop's statistics hold none of them
            Assert.Equal(0, ObjectGetter.GetService<IOrderListService>().SearchScalesData("2026-12-10", "2026-12-12", 8).Sum(d => (long)d.OrderCount));
            // a one-day span is drawn as the list draws it: one point a curve
            IList<CurvePoint> points = new List<CurvePoint>();
            DrawingCurve chart = new DrawingCurve { Width = 965, Heigth = 280, fltYSlice = 25, DataNum1 = new[] { 59.5f }, DataNum2 = new[] { 1f }, XSlice = new[] { "2026-12-10" }, Title = "", Datastr1 = "销售额", Datastr2 = "订单数", Yname1 = "", Yname2 = "" };
            Assert.NotNull(chart.CreatBitmap(0, ref points));
            Assert.Equal(2, points.Count);
        }

        /// <summary>
        /// Two platforms' orders of the same id (each order tool numbers its own): each is copied under a number of the tool's database,
        /// its items relinked to it. Suning's tool keeps its orders in DB/nsdata.db, beside the order modules' own DB/nsdata.sdf.
        /// </summary>
        [Fact]
        public void UpdateCopiesThePlatformsOrdersOfTheSameIdEachUnderItsOwnNumberWithItsItems()
        {
            ShellData.Start(new Sys_shop { Id = 7, Sysid = 1, Name = "小店" }, new Sys_shop { Id = 8, Sysid = 12, Name = "苏宁店" });
            DownloadedOrders(new object[] { "T1", 2, "2026-12-10 09:00:00", 59.5m, "江苏 南京 玄武区", "盘子", 1 });
            DownloadedOrders("SUNINGORDER", "nsdata.db", 8, new object[] { "S1", 2, "2026-12-11 10:00:00", 46m, "浙江 宁波 海曙区", "碗", 3 });
            new Session(DbTypeEnum.Sqlite, "Data Source=" + Path.Combine(_toolDir, "SUNINGORDER", "DB", "nsdata.sdf")).ExecuteNonQuery("create table sys_shipTemplate (id integer primary key autoincrement)");
            UpdateData();

            Session own = new Session(DbTypeEnum.Sqlite, "Data Source=" + Path.Combine(_ownDir, "nsdata.sdf"));
            IList<Bill_order> orders = own.GetEntityListByWhere<Bill_order>("1=1 order by ordercode");
            Assert.Equal(new[] { "S1", "T1" }, orders.Select(o => o.Ordercode).ToArray());
            Assert.NotEqual(orders[0].Id, orders[1].Id);
            Assert.Equal(orders.Select(o => o.Ordercode + ":" + o.Id), own.GetEntityListByWhere<Bill_orderProduct>("1=1 order by ordercode").Select(p => p.Ordercode + ":" + p.Bill_order_id));
        }

        [Fact]
        public void AreasShareTheOrdersOfTheSpanAndTheExportTurnsThemIntoATable()
        {
            DownloadedOrders(new object[] { "T1", 2, "2026-12-10 09:00:00", 59.5m, "江苏 南京 玄武区", "盘子", 1 },
                             new object[] { "T2", 3, "2026-12-11 10:00:00", 46m, "浙江 宁波 海曙区", "碗", 3 },
                             new object[] { "T3", 0, "2026-12-11 11:00:00", 29.5m, "浙江 杭州 西湖区", "杯子", 1 },
                             new object[] { "T4", 2, "2026-12-15 11:00:00", 10m, "上海 上海 浦东新区", "杯子", 1 });
            UpdateData();

            IList<DistrictStatisticsData> areas = ObjectGetter.GetService<ISearchDistrictDataService>().GetDistrictStatisticsData("2026-12-10", "2026-12-12");
            Assert.Equal(new[] { "江苏:1", "浙江:2" }, areas.Select(a => a.DistrictName + ":" + a.BuyerCount).OrderBy(a => a, StringComparer.Ordinal).ToArray());

            DataTable table = ObjectGetter.GetService<IExportOrderService>().GetExportOrderTable(4, areas);
            Assert.Equal(2, table.Rows.Count);
        }

        /// <summary>
        /// 快递统计: a carrier's orders that share a waybill are one shipment, an order without a waybill one of its own.
        /// </summary>
        [Fact]
        public void ExpressCountCountsACarriersOrdersAndTheirShipments()
        {
            Session own = OwnDbWith();
            foreach (string[] o in new[] { new[] { "E1", "YT1" }, new[] { "E2", "YT1" }, new[] { "E3", null } })
            {
                own.ExecuteNonQuery("insert into bill_order (shopid, ordercode, state, tradetime, logisticscompany, logisticsno, isdelete) values (7, {0}, 2, '2026-12-10 09:00:00', '圆通速递', {1}, 0)", o[0], o[1]);
            }
            int orderCount;
            ExpressCountData yto = ObjectGetter.GetService<ISearchExpressCountService>().GetExpressCount(out orderCount, "2026-12-10", "2026-12-11", false).Single();
            Assert.Equal(3, yto.OrderCount);
            Assert.Equal(2, yto.ExpressCount);
        }

        private Session OwnDbWith(params string[][] orders)
        {
            Session own = new Session(DbTypeEnum.Sqlite, "Data Source=" + Path.Combine(_ownDir, "nsdata.sdf"));
            foreach (string[] o in orders)
            {
                own.ExecuteNonQuery("insert into bill_order (shopid, ordercode, tradetime, isdelete) values ({0}, {1}, {2}, 0)", o[0], o[1], o[2]);
                own.ExecuteNonQuery("insert into bill_orderProduct (bill_order_id, ordercode, productname, outercode, nums) values ({0}, {1}, {2}, {3}, 1)",
                    own.ExecuteScalarToInt("select max(id) from bill_order"), o[1], o[3], o[4]);
            }
            return own;
        }

        /// <summary>
        /// 数据更新 → 删除历史数据: the shop's orders made before the deadline go, with their items, on the service's worker, which
        /// reports the end; later orders and other shops' stay.
        /// </summary>
        [Fact]
        public void DeleteHistoryRemovesTheShopsOrdersBeforeTheDeadlineWithTheirItems()
        {
            Session own = OwnDbWith(new[] { "7", "T1", "2026-06-01 09:00:00", "杯子", "A" }, new[] { "7", "T2", "2026-12-10 09:00:00", "碗", "B" },
                                    new[] { "8", "T3", "2026-06-01 09:00:00", "盘子", "C" });
            IBatchDeleteOrderListService service = ObjectGetter.GetService<IBatchDeleteOrderListService>();
            System.Threading.ManualResetEvent finished = new System.Threading.ManualResetEvent(false);
            service.UpdateFinished += delegate { finished.Set(); };

            int count = service.GetOrderListCount("2026-09-01 00:00:00", 7);
            Assert.Equal(1, count);
            service.DeleteOrderList("2026-09-01 00:00:00", 7, count);
            Assert.True(finished.WaitOne(20000));

            Assert.Equal(new[] { "T2", "T3" }, own.GetEntityListByWhere<Bill_order>("1=1").Select(o => o.Ordercode).OrderBy(c => c, StringComparer.Ordinal).ToArray());
            Assert.Equal(new[] { "T2", "T3" }, own.GetEntityListByWhere<Bill_orderProduct>("1=1").Select(p => p.Ordercode).OrderBy(c => c, StringComparer.Ordinal).ToArray());
        }

        /// <summary>
        /// 修改卖家备注: the notes of the chosen orders are saved on the service's workers, and when all are done the window is closed.
        /// </summary>
        [Fact]
        public void SellerNoteSavesTheNotesAndClosesItsWindowWhenDone()
        {
            Session own = OwnDbWith(new[] { "7", "T1", "2026-12-10 09:00:00", "杯子", "A" }, new[] { "7", "T2", "2026-12-10 09:00:00", "碗", "B" });
            IList<Bill_order> orders = own.GetEntityListByWhere<Bill_order>("1=1");
            foreach (Bill_order o in orders)
            {
                o.Orderremark = "加急";
            }
            Presenter.BatchEditSellerNotePresenter presenter = (Presenter.BatchEditSellerNotePresenter)ObjectGetter.GetPresenter<IPresenter.IBatchEditSellerNotePresenter>();

            presenter.OnUpdateRemark(orders);

            Assert.True(System.Threading.SpinWait.SpinUntil(() => !presenter.View.Flag, 20000));
            Assert.All(own.GetEntityListByWhere<Bill_order>("1=1"), o => Assert.Equal("加急", o.Orderremark));
        }

        /// <summary>
        /// 设置 → 关联商品: giving an item the code of another relates them: the order items under the old code take the new one and the
        /// name is kept under the new code.
        /// </summary>
        [Fact]
        public void RelatingItemsGivesTheItemsOfTheOldCodeTheNewCode()
        {
            Session own = OwnDbWith(new[] { "7", "T1", "2026-12-10 09:00:00", "杯子", "SKU-1" }, new[] { "7", "T2", "2026-12-10 09:00:00", "大杯子", "SKU-2" });

            ObjectGetter.GetService<IManageShortTitleService>().Update(
                new Dictionary<string, Bill_itemShortName> { { "SKU-2", new Bill_itemShortName { Code = "SKU-1", Itemname = "大杯子" } } }, new Dictionary<string, string>());

            Assert.Equal(new[] { "大杯子:SKU-1", "杯子:SKU-1" },
                own.GetEntityListByWhere<Bill_orderProduct>("1=1").Select(p => p.Productname + ":" + p.Outercode).OrderBy(c => c, StringComparer.Ordinal).ToArray());
            Assert.Equal("大杯子:SKU-1", own.GetEntityListByWhere<Bill_itemShortName>("1=1").Select(n => n.Itemname + ":" + n.Code).Single());
        }

        /// <summary>
        /// 关联商品 of items without a code, by name: each named item, its short name kept or not, takes its own new code.
        /// </summary>
        [Fact]
        public void RelatingItemsByNameGivesEveryNamedItemItsCode()
        {
            Session own = OwnDbWith(new[] { "7", "T1", "2026-12-10 09:00:00", "杯子", null }, new[] { "7", "T2", "2026-12-10 09:00:00", "碗", null });
            own.ExecuteNonQuery("insert into bill_itemShortName (itemname, itemshortname) values ('杯子', '杯'), ('碗', '碗')");

            ObjectGetter.GetService<IManageShortTitleService>().Update(new Dictionary<string, Bill_itemShortName>(), new Dictionary<string, string> { { "杯子", "SKU-1" }, { "碗", "SKU-2" } });

            Assert.Equal(new[] { "杯子:SKU-1", "碗:SKU-2" },
                own.GetEntityListByWhere<Bill_orderProduct>("1=1").Select(p => p.Productname + ":" + p.Outercode).OrderBy(c => c, StringComparer.Ordinal).ToArray());
            Assert.Equal(new[] { "杯子:SKU-1", "碗:SKU-2" },
                own.GetEntityListByWhere<Bill_itemShortName>("1=1").Select(n => n.Itemname + ":" + n.Code).OrderBy(c => c, StringComparer.Ordinal).ToArray());
        }

        /// <summary>
        /// 关联商品 in its window: a code typed into a row's cell, after another row's code was double-clicked, relates that row's items.
        /// </summary>
        [Fact]
        public void RelatingItemsByTypingACodeRelatesTheTypedRowsItems()
        {
            Session own = OwnDbWith(new[] { "7", "T1", "2026-12-10 09:00:00", "杯子", "SKU-1" }, new[] { "7", "T2", "2026-12-10 09:00:00", "大杯子", "SKU-2" });
            IPresenter.IManageShortTitlePresenter presenter = ObjectGetter.GetPresenter<IPresenter.IManageShortTitlePresenter>();
            ManageShortTitleView view = presenter.View;
            BindingFlags inner = BindingFlags.NonPublic | BindingFlags.Instance;
            DataGridView grid = (DataGridView)typeof(ManageShortTitleView).GetField("dgvShortTitle", inner).GetValue(view);
            try
            {
                view.BindView(own.GetEntityListByWhere<Bill_orderProduct>("1=1 order by id"), new Dictionary<string, string>());
                int code = grid.Columns["outerCode"].Index;
                typeof(ManageShortTitleView).GetMethod("dgvShortTitle_CellDoubleClick", inner).Invoke(view, new object[] { grid, new DataGridViewCellEventArgs(code, 0) });
                grid.CurrentCell = grid[code, 1];
                grid.BeginEdit(true);
                grid.EditingControl.Text = "SKU-1";
                grid.EndEdit();
                presenter.Update((Dictionary<string, Bill_itemShortName>)typeof(ManageShortTitleView).GetField("_dicProductCode", inner).GetValue(view),
                                 (Dictionary<string, string>)typeof(ManageShortTitleView).GetField("_dicproductName", inner).GetValue(view));
            }
            finally
            {
                presenter.Dispose();
            }

            Assert.Equal(new[] { "大杯子:SKU-1", "杯子:SKU-1" },
                own.GetEntityListByWhere<Bill_orderProduct>("1=1").Select(p => p.Productname + ":" + p.Outercode).OrderBy(c => c, StringComparer.Ordinal).ToArray());
        }

        /// <summary>
        /// 不同店铺选择发货人: the sender chosen for a shop is kept as that shop's default sender, under the shop's id and name.
        /// </summary>
        [Fact]
        public void ChoosingSendersKeepsEachShopsSenderUnderThatShop()
        {
            Session own = OwnDbWith();
            own.ExecuteNonQuery("insert into bill_deliveryAddress (shopid, contact, province, city, district, mobile) values (7, '王五', '江苏', '南京', '玄武区', '13800000000')");
            ChooseDiffPeopleView view = ((Presenter.ChooseDiffPeoplePresenter)ObjectGetter.GetPresenter<IPresenter.IChooseDiffPeoplePresenter>()).View;
            using (view)
            {
                view.BindView(null, new List<int> { 7 });
                typeof(ChooseDiffPeopleView).GetMethod("btnOk_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(view, new object[] { null, EventArgs.Empty });
            }

            Assert.Equal("7:小店", own.GetEntityListByWhere<Sys_ShopDefault>("1=1").Select(d => d.Shopid + ":" + d.Shopname).Single());
        }

        /// <summary>
        /// A print layout of the order modules' folder (Tool/ORDERCOMMON/Report) whose detail rows show the given fields.
        /// </summary>
        private static void WriteTemplate(string name, params string[] fields)
        {
            string dir = Path.Combine(AppConfig.CurrentDomainDirectory, "Tool", "ORDERCOMMON", "Report");
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, name + ".grf"), "<Report><DetailGrid>" + string.Concat(fields.Select(f => "<Field Name=\"" + f + "\" DBFieldName=\"" + f + "\"/>")) + "</DetailGrid></Report>");
        }

        /// <summary>
        /// The one file that a print job added to the program folder's Print/ (the print stand-in's output).
        /// </summary>
        private static string PrintedBy(Action job)
        {
            string dir = Path.Combine(AppConfig.CurrentDomainDirectory, "Print");
            Directory.CreateDirectory(dir);
            string[] before = Directory.GetFiles(dir);
            job();
            return File.ReadAllText(Directory.GetFiles(dir).Except(before).Single());
        }

        /// <summary>
        /// 打印发货单: the chosen orders' receiver, codes and items print through the print stand-in with the chosen layout.
        /// </summary>
        [Fact]
        public void DeliveryNotePrintsTheOrdersReceiverAndItemsThroughThePrintStandIn()
        {
            Session own = OwnDbWith(new[] { "7", "T1", "2026-12-10 09:00:00", "杯子", "SKU-1" });
            own.ExecuteNonQuery("update bill_order set receivername = '张三'");
            // an item waiting to ship (refund state -1): items of the other states are not printed
            own.ExecuteNonQuery("update bill_orderProduct set refundstate = -1");
            Bill_order order = own.GetEntityListByWhere<Bill_order>("1=1").Single();
            WriteTemplate("小店发货单", "receiverName", "ordernos", "itemName");

            string text = PrintedBy(() => ObjectGetter.GetService<IOrdersPrintDeliveryService>().DeliveryPrinted(
                new Dictionary<string, IList<Bill_order>> { { "000000001", new List<Bill_order> { order } } }, "PrintToFile", "小店发货单"));

            Assert.Contains("Printer: PrintToFile", text);
            Assert.Contains("receiverName = 张三", text);
            Assert.Contains("ordernos = T1", text);
            Assert.Contains("itemName = 杯子", text);
        }

        /// <summary>
        /// 打印提货单: the chosen orders' items summed by code print through the print stand-in (Print/) with the order modules' 提货单
        /// layout, and the orders are marked printed.
        /// </summary>
        [Fact]
        public void BillOfLoadingPrintsTheChosenOrdersItemsAndMarksTheOrdersPrinted()
        {
            Session own = OwnDbWith(new[] { "7", "T1", "2026-12-10 09:00:00", "杯子", "SKU-1" }, new[] { "7", "T2", "2026-12-10 09:00:00", "杯子", "SKU-1" });
            IList<Bill_order> orders = own.GetEntityListByWhere<Bill_order>("1=1");
            WriteTemplate("提货单", "itemName", "nums");
            IList<Bill_orderProduct> products = ObjectGetter.GetService<IBillOfLoadingService>().GetBillProdect(orders);

            string text = PrintedBy(() => ObjectGetter.GetPresenter<IPresenter.IBillOfLoadingPresenter>().Print(products, "PrintToFile"));

            Assert.Contains("Printer: PrintToFile", text);
            Assert.Contains("itemName = 杯子", text);
            Assert.Contains("nums = 2", text);
            Assert.All(own.GetEntityListByWhere<Bill_order>("1=1"), o => Assert.Equal(1, o.IsBillOfLoadingPrinted));
        }

        /// <summary>
        /// The order modules' registers, which the shell runs with the tool's (the print presenter and services take their classes), and
        /// their tables in the tool's database, as ToolPresenter.OnInitialTool sets them ("ORDERCOMMON", in the tool's folder).
        /// </summary>
        private void WithOrderModules()
        {
            foreach (string module in new[] { "Common", "PrintInfo", "SmsTmp", "DeliveryTmp", "LogisticsTmp", "DzmdInfo", "SubPlatformModule" })
            {
                ContainerBuilderFactory.GetContainerBuilderFromAssebly(Assembly.Load("Jalrero.OrderCommon." + module)).Build(ObjectGetter.Container);
            }
            typeof(Jalrero.OrderCommon.Common.CommonData).GetField("_commonToolCode", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, "ORDERCOMMON");
            ToolServer.SetDdConnString("ORDERCOMMON", "Data Source=" + Path.Combine(_ownDir, "nsdata.sdf"));
        }

        /// <summary>
        /// 打印快递单 (the statistics view's order menu → OrderListPresenter.PrintLogistics → OrdersPrintPresenter), one printer: the window
        /// as StartLogisticsSingleView fills it (the shop's sender, the print settings' printer and template), then 立即打印: each order's
        /// receiver, the sender and the waybill number print through the print stand-in with the template, and the order is marked printed.
        /// </summary>
        [Fact]
        public void ExpressSlipPrintsTheReceiverAndSenderWithThePrintSettingsTemplateAndMarksTheOrderPrinted()
        {
            Session own = OwnDbWith(new[] { "0", "SD1", "2026-12-10 09:00:00", "杯子", "SKU-1" });
            own.ExecuteNonQuery("update bill_order set receivername = '李雷', receiverdistrict = '江苏省 南京市 玄武区', logisticsno = 'SF1', state = 2");
            own.ExecuteNonQuery("insert into bill_deliveryAddress (shopid, contact, province, city, district, streetaddress, mobile, isdefault) values (0, '王发货', '浙江省', '杭州市', '余杭区', '文一西路1号', '13800000000', 1)");
            own.ExecuteNonQuery("insert into sys_ShopDefault (shopid, shopname, deliveryAddressId) values (0, '本地发货人', 1)");
            // the express templates of the LogisticsTmp module, whose tables the tool's start makes beside its own
            own.ExecuteNonQuery(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Tool", "SALESTATICS", "DB", "logisticstmp.sql"), Encoding.UTF8));
            own.ExecuteNonQuery("insert into bill_printSet (usemultiprinter, defaultlogisticsid) values (0, {0})",
                own.ExecuteScalarToInt("select id from sys_shipTemplate where shipTemplateName = '顺丰速运'"));
            WriteTemplate("顺丰速运", "receiverName", "senderName", "billNo");
            WithOrderModules();
            IList<Bill_order> orders = ObjectGetter.GetPresenter<IPresenter.IOrderListPresenter>().GetSaleOrders("2026-12-10 00:00:00", "2026-12-11 00:00:00", 0);
            IPresenter.IOrdersPrintPresenter presenter = ObjectGetter.GetPresenter<IPresenter.IOrdersPrintPresenter>();
            LogisticsSinglePrintView view = (LogisticsSinglePrintView)presenter.GetType().GetProperty("LogisticsSinglePrintView").GetValue(presenter, null);
            view.InitView(orders);
            presenter._ChooseSalerPresenter.Start(view.ChooseSalerView1, new List<int> { 0 });
            presenter.ShipTmpAndLogisticNoPresenter.Start(view.ShipTmpAndLogisticNoView, true, false, false);
            Assert.Equal(string.Empty, presenter.CheckSaler());

            // (the printer is the window's choice among the installed ones: none where no print queue is set up)
            string text = PrintedBy(() => presenter.LogisticsPrinted(orders, true));

            Assert.Contains("receiverName = 李雷", text);
            Assert.Contains("senderName = 王发货", text);
            Assert.Contains("billNo = SD1", text);
            Assert.Equal(1, own.GetEntityListByWhere<Bill_order>("1=1").Single().Islogisticsprinted);
        }

        /// <summary>
        /// 菜鸟电子面单 preview (the order modules' cainiao print, as the tool's e-waybill print calls it) of an order whose template name
        /// finds no template: the job is laid out with no offsets and goes to the print component.
        /// </summary>
        [Fact]
        public void CainiaoPreviewOfAnOrderWhoseTemplateIsNotFoundStillGoesToThePrintComponent()
        {
            OwnDbWith().ExecuteNonQuery(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Tool", "SALESTATICS", "DB", "logisticstmp.sql"), Encoding.UTF8));
            WithOrderModules();
            var orders = new Dictionary<string, IList<Jalrero.OrderCommon.Common.DbEntity.Bill_orders>>
            {
                { "1", new List<Jalrero.OrderCommon.Common.DbEntity.Bill_orders> { new Jalrero.OrderCommon.Common.DbEntity.Bill_orders { Logisticsprinttmpname = "无此模板" } } }
            };

            string text = PrintedBy(() => ObjectGetter.GetService<Jalrero.OrderCommon.DzmdInfo.IService.ICaiNiaoPrintSetService>().CaiNiaoPrint(orders, false, "PrintToFile", 1));

            Assert.Contains("offset 0mm,0mm", text);
        }

        /// <summary>
        /// 打印快递单 merged (合并): two orders of one receiver at another district than the first order's both stay, in one group.
        /// </summary>
        [Fact]
        public void MergedExpressSlipsKeepEveryOrderOfAReceiverAtASecondAddress()
        {
            Func<string, Bill_order> order = d => new Bill_order { Shopid = 7, Receivermobile = "139", Receivername = "李雷", Receiverdistrict = d, Receiverstreetaddress = "中山路1号" };

            Dictionary<string, List<Bill_order>> groups = ObjectGetter.GetPresenter<IPresenter.IShipTmpAndLogisticNoPresenter>()
                .UniteOrder(new List<Bill_order> { order("江苏省 南京市 玄武区"), order("浙江省 杭州市 余杭区"), order("浙江省 杭州市 余杭区") });

            Assert.Equal(new[] { 1, 2 }, groups.Values.Select(g => g.Count).OrderBy(c => c));
        }

        /// <summary>
        /// 电子面单 with a 圆通 network account (the OBTEVO courier client, as the e-waybill print calls it): one number for the group of
        /// orders, signed with the account's key, and its 大头笔 (the receiver's city) from the courier stand-in, which keeps the number
        /// under the order codes; a wrong key is refused with the courier's reason.
        /// </summary>
        [Fact]
        public void YtoAccountWaybillGivesTheGroupOneNumberWithItsRoutingMark_AWrongKeyIsRefused()
        {
            using (Renrafen.Tests.MarketSite market = new Renrafen.Tests.MarketSite())
            {
                market.Put("yto", "accounts", "[{\"ShipperCode\":\"YTO\",\"CustomerName\":\"K1\",\"CustomerPwd\":\"KEY1\"}]");
                Session own = OwnDbWith(new[] { "0", "SD1", "2026-12-10 09:00:00", "杯子", "SKU-1" });
                own.ExecuteNonQuery("insert into bill_deliveryAddress (shopid, contact, province, city, district, streetaddress, mobile) values (0, '王发货', '浙江省', '杭州市', '余杭区', '文一西路1号', '13800000000')");
                own.ExecuteNonQuery("update bill_order set receivername = '李雷', receiverdistrict = '江苏省 南京市 玄武区', receiverstreetaddress = '中山路1号', receivermobile = '139', deliveryaddressid = 1, productname = '杯子', nums = 1");
                Bill_order order = own.GetEntityListByWhere<Bill_order>("1=1").Single();
                WithOrderModules();
                IPresenter.IOrdersPrintPresenter presenter = ObjectGetter.GetPresenter<IPresenter.IOrdersPrintPresenter>();

                string[] answer = presenter.GetYTOResponse(order, "K1", "KEY1", "SD1,SD2").Split('_');

                Assert.Equal("南京市,玄武区", answer[1]);
                Assert.Contains("\"" + answer[0] + "\"", market.Read("yto", "waybills"));
                Assert.Contains("SD1,SD2", market.Read("yto", "waybills"));
                Assert.DoesNotContain("_", presenter.GetYTOResponse(order, "K1", "KEY2", "SD3"));
            }
        }

        /// <summary>
        /// 订单录入: a product saved to the product list, then an order with the chosen products (their payment its items' total): an order
        /// of the same code is replaced, with its items.
        /// </summary>
        [Fact]
        public void OrderEntrySavesTheOrderWithTheChosenProductsReplacingAnOrderOfTheSameCode()
        {
            Session own = OwnDbWith(new[] { "0", "SD1", "2026-12-10 09:00:00", "旧杯子", "OLD" });
            IPresenter.IOrderEnterPresenter presenter = ObjectGetter.GetPresenter<IPresenter.IOrderEnterPresenter>();
            IList<Bill_product> saved = presenter.InsertBillProduct(new List<Bill_product> { new Bill_product { Productname = "杯子", Outercode = "SKU-1", Price = 10m, Nums = 2, Payment = 20m } });

            Dictionary<string, IList<Bill_orderProduct>> products = presenter.getProductToBillDic("SD1", saved.Select(p => p.Id).ToList());
            presenter.InsertBillOrderAndProduct(new Dictionary<string, Bill_order> { { "SD1", new Bill_order { Ordercode = "SD1", Receivername = "张三", Isdelete = 0 } } }, products);

            Bill_order order = own.GetEntityListByWhere<Bill_order>("1=1").Single();
            Assert.Equal("张三", order.Receivername);
            Bill_orderProduct item = own.GetEntityListByWhere<Bill_orderProduct>("1=1").Single();
            Assert.Equal(order.Id, item.Bill_order_id);
            Assert.Equal("杯子:SKU-1:2:20", item.Productname + ":" + item.Outercode + ":" + item.Nums + ":" + item.Totalprice.ToString("0"));
            Assert.Single(presenter.getListFromProduct());
        }
    }
}
