using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Text.RegularExpressions;
using Autofac;
using jalrero.OrderSaleQuery.Common;
using jalrero.OrderSaleQuery.DbEntity;
using jalrero.OrderSaleQuery.DbEntity.ViewEntity;
using jalrero.OrderSaleQuery.IPresenter;
using jalrero.OrderSaleQuery.IService;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Xunit;

// The shell's settings and container are static and shared: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace jalrero.OrderSaleQuery.Tests
{
    /// <summary>
    /// The shell's shops, settings and districts as the tool reads them through ToolServer: the shops given, every setting at its default, no district;
    /// and its Taobao calls (ToolServer.Taobao, its WuliuNew), which the shell sends with the TOP client and the shop's token (Session), as here.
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
            ToolServer.Taobao = (IAPITaobao)new ShellData(typeof(IAPITaobao), shops).GetTransparentProxy();
            // the tool's own database is made by the test, with the tables of its script
            ToolServer.UpgradeToolDb = (IUpgradeToolDb)new ShellData(typeof(IUpgradeToolDb), shops).GetTransparentProxy();
        }

        public static string Session { get; set; }

        public override IMessage Invoke(IMessage msg)
        {
            IMethodCallMessage call = (IMethodCallMessage)msg;
            object result;
            if (call.ArgCount > 0 && (call.Args[0] is Top.Api.Request.WlbWaybillIGetRequest || call.Args[0] is Top.Api.Request.LogisticsPartnersGetRequest) || call.MethodName == "UserSellerGet" || call.MethodName.StartsWith("WlbWaybill"))
            {
                Top.Api.DefaultTopClient client = new Top.Api.DefaultTopClient("http://main.toolserver.example/Handlers/TopApiDefaultTopClientHandler.ashx", "key", "secret");
                System.Reflection.MethodInfo execute = typeof(Top.Api.DefaultTopClient).GetMethods().Single(m => m.Name == "Execute" && m.GetParameters().Length == 2);
                result = execute.MakeGenericMethod(((System.Reflection.MethodInfo)call.MethodBase).ReturnType).Invoke(client, new[] { call.Args[0], Session });
                return new ReturnMessage(result, null, 0, call.LogicalCallContext, call);
            }
            switch (call.MethodName)
            {
                case "get_WuliuNew": result = new ShellData(typeof(IAPITaobaoWuliuNew), _shops).GetTransparentProxy(); break;
                case "SetUserConfig": case "UpgardeToolDb": result = null; break;
                case "GetShops": result = _shops; break;
                case "GetShopById": result = _shops.FirstOrDefault(s => s.Id == (int)call.Args[0]); break;
                case "GetUserConfig": case "GetSysConfig": result = call.Args[3]; break;
                case "GetDistrictById": result = (int)call.Args[0] == 363 ? new Sys_sysDistrict { Id = 363, District = "西湖区", Districtcode = "330106" } : null; break;
                case "GetShipCompanyList": result = new List<Sys_shipCompany>(); break;
                case "ConvertShipCompanyBySysId": result = new Sys_sysShipCompany { Value = (int)call.Args[0] == 3 ? "YTO" : "ZTO" }; break;
                default: throw new NotSupportedException(call.MethodName);
            }
            return new ReturnMessage(result, null, 0, call.LogicalCallContext, call);
        }
    }

    /// <summary>
    /// The tool's jobs through its services as its registers join them: it reads the orders that the order tools keep in their own
    /// databases (Tool/ORDERPRINT/DB/nsdata.sdf for Taobao, Tool/ZYORDER/... for Tmall shops), one database per platform, beside its own
    /// (the export fields). The databases get the tables of the tool's script (UpdateDbSql), as the shell's UpgradeToolDb gives them.
    /// </summary>
    public class OrderQueryJobTests : IDisposable
    {
        private readonly string _toolDir;
        private readonly List<string> _made = new List<string>();

        public OrderQueryJobTests()
        {
            // The order modules find an order tool's database beside the folder they were loaded from (OrderDbSessionHelper).
            _toolDir = Path.GetDirectoryName(Path.GetDirectoryName(typeof(Jalrero.OrderCommon.Common.SessionHelper).Assembly.Location));
            ObjectGetter.Container = new Container();
            ContainerBuilderFactory.GetContainerBuilderFromAssebly(typeof(CommonData).Assembly).Build(ObjectGetter.Container);
            // The order modules that the tool ships in its folder, registered by the shell with the tool.
            foreach (string module in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "Jalrero.OrderCommon.*.dll"))
            {
                ContainerBuilderFactory.GetContainerBuilderFromAssebly(System.Reflection.Assembly.Load(System.Reflection.AssemblyName.GetAssemblyName(module))).Build(ObjectGetter.Container);
            }
            ShellData.Start(Shop(7, 1, 0), Shop(8, 1, 0), Shop(9, 1, 1));
            CommonData.Session = MakeDb(Path.Combine(_toolDir, "ORDERQUERY", "DB", "nsdata.sdf"));
        }

        public void Dispose()
        {
            CommonData.Session = null;
            foreach (string dir in _made)
            {
                Directory.Delete(dir, true);
            }
        }

        private Session MakeDb(string file)
        {
            string dir = Path.GetDirectoryName(Path.GetDirectoryName(file));
            if (!Directory.Exists(dir))
            {
                _made.Add(dir);
            }
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            Session session = new Session(DbTypeEnum.Sqlite, "Data Source=" + file);
            foreach (Match m in Regex.Matches(UpdateDbSql.GetUpdateSql(), "<sql[^>]*>(.*?)</sql>", RegexOptions.Singleline))
            {
                session.ExecuteNonQuery(m.Groups[1].Value);
            }
            return session;
        }

        private Session OrderDb(string tool)
        {
            return MakeDb(Path.Combine(_toolDir, tool, "DB", "nsdata.sdf"));
        }

        private static int AddOrder(Session db, int shopId, string code, string nick, string receiver, string mobile, string product)
        {
            db.ExecuteNonQuery("insert into bill_order (shopid, ordercode, buyernick, buyername, receivername, receivermobile, productname, state, isdelete) values ({0}, {1}, {2}, {3}, {4}, {5}, {6}, 1, 0)",
                shopId, code, nick, nick, receiver, mobile, product);
            int id = db.ExecuteScalarToInt("select max(id) from bill_order");
            db.ExecuteNonQuery("insert into bill_orderProduct (bill_order_id, ordercode, productname, nums) values ({0}, {1}, {2}, 2)", id, code, product);
            return id;
        }

        private static Sys_shop Shop(int id, int sysId, int isTmall)
        {
            return new Sys_shop { Id = id, Sysid = sysId, Istmall = isTmall };
        }

        /// <summary>
        /// The tool's start (ToolView.InitialTool, its ToolPresenter.OnInitialTool) with an update record (Update/updateConfig.xml) that
        /// does not read: its versions count as none, as with no record, and the start ends.
        /// </summary>
        [Fact]
        public void TheToolStartsWithAnUpdateRecordThatDoesNotRead()
        {
            string db = Path.Combine(Path.GetDirectoryName(typeof(View.ToolView).Assembly.Location), "DB", "nsdata.sdf");
            string record = Path.Combine(AppConfig.CurrentDomainDirectory, "Update", "updateConfig.xml");
            MakeDb(db);
            Directory.CreateDirectory(Path.GetDirectoryName(record));
            File.WriteAllText(record, "<updateConfig><lastVer>4.3.1");
            try
            {
                IList<ToolBaseDataTypeEnum> baseData;
                new View.ToolView { Code = "ORDERQUERY" }.InitialTool(out baseData);

                Assert.Equal(new[] { ToolBaseDataTypeEnum.SzSoftShop }, baseData);
            }
            finally
            {
                File.Delete(record);
                File.Delete(db);
            }
        }

        [Fact]
        public void QueryFindsTheShopsOrdersByItsConditions()
        {
            Session taobao = OrderDb("ORDERPRINT");
            AddOrder(taobao, 7, "T1001", "小明", "王小明", "13800000001", "杯子");
            AddOrder(taobao, 7, "T1002", "小红", "李红", "13900000002", "盘子");
            AddOrder(taobao, 8, "T2001", "小明", "王小明", "13800000001", "碗");

            IOrderListService service = ObjectGetter.GetService<IOrderListService>();
            IList<Bill_order> found = service.GetBillListBy(Shop(7, 1, 0), "小明", "", "", "", "");
            Assert.Equal(new[] { "T1001" }, found.Select(o => o.Ordercode).ToArray());

            // The grid gets the found orders with the tool's columns.
            OrderGridColumnAndDataEntity grid = service.GetOrderListColumnAndData(found);
            Assert.Equal("T1001", grid.billOrderList.Single().Ordercode);
        }

        [Fact]
        public void OrderDetailReadsTheOrderAndItsItemsFromItsPlatformsDatabase()
        {
            int id = AddOrder(OrderDb("ORDERPRINT"), 7, "T1001", "小明", "王小明", "13800000001", "杯子");

            OrderAndProductDetailEntity detail = ObjectGetter.GetService<IOrderListService>().GetOrderDetailInfoByOrderId(1, id);
            Assert.Equal("T1001", detail.billOrder.Ordercode);
            Assert.Equal("杯子", detail.billOrderProductList.Single().Productname);
        }

        [Fact]
        public void ExportTurnsTheChosenOrdersOfEachPlatformIntoTheExportFieldsTable()
        {
            Session taobao = OrderDb("ORDERPRINT");
            int first = AddOrder(taobao, 7, "T1001", "小明", "王小明", "13800000001", "杯子");
            int second = AddOrder(taobao, 7, "T1002", "小红", "李红", "13900000002", "盘子");
            int tmall = AddOrder(OrderDb("ZYORDER"), 9, "M3001", "阿强", "张强", "13700000003", "锅");

            DataTable table = ObjectGetter.GetService<IExportOrderService>().GetExportOrderTable(
                new Dictionary<int, IList<int>> { { 1, new List<int> { second } }, { 0, new List<int> { tmall } } });
            Assert.Contains("订单编号", table.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
            Assert.Equal(new[] { "M3001", "T1002" }, table.Rows.Cast<DataRow>().Select(r => Convert.ToString(r["订单编号"])).OrderBy(c => c).ToArray());

            // Two platforms' orders of the same id go in one export, each with its own items and receiver's district.
            taobao.ExecuteNonQuery("update bill_order set receiverdistrict='浙江省杭州市' where id={0}", first);
            table = ObjectGetter.GetService<IExportOrderService>().GetExportOrderTable(
                new Dictionary<int, IList<int>> { { 1, new List<int> { first } }, { 0, new List<int> { tmall } } });
            Assert.Equal(new[] { "M3001/锅/", "T1001/杯子/浙江省杭州市" }, table.Rows.Cast<DataRow>().Select(r => r["订单编号"] + "/" + r["商品名称"] + "/" + r["收货人所在地区"]).OrderBy(c => c).ToArray());
        }

        /// <summary>
        /// The export fields that the tool adds at its start (ToolDao: 商品价格, 发货时间, 店铺名称, 付款方式, 付款时间) are read back by the
        /// export with the others.
        /// </summary>
        [Fact]
        public void ExportReadsTheFieldsTheToolAddsAtItsStart()
        {
            int id = AddOrder(OrderDb("ORDERPRINT"), 7, "T1001", "小明", "王小明", "13800000001", "杯子");
            jalrero.OrderSaleQuery.IDao.IToolDao tool = ObjectGetter.GetDao<jalrero.OrderSaleQuery.IDao.IToolDao>();
            tool.InsertBaseData();
            tool.updateBaseDate10032();
            tool.updateBaseDate10033();

            DataTable table = ObjectGetter.GetService<IExportOrderService>().GetExportOrderTable(
                new Dictionary<int, IList<int>> { { 1, new List<int> { id } } });
            Assert.True(table.Columns.Contains("店铺名称"));
            Assert.Equal("T1001", table.Rows.Cast<DataRow>().Single()["订单编号"]);
        }

        [Fact]
        public void WithNoShopEveryPlatformOfTheShopsIsQueriedAndATmallShopReadsTheTmallDatabase()
        {
            AddOrder(OrderDb("ORDERPRINT"), 7, "T1001", "小明", "王小明", "13800000001", "杯子");
            AddOrder(OrderDb("ZYORDER"), 9, "M3001", "小明", "张强", "13700000003", "锅");
            IOrderListService service = ObjectGetter.GetService<IOrderListService>();

            // No shop chosen: the platforms of the shell's shops (Taobao here) and the Tmall database (0), in that order.
            Assert.Equal(new[] { 1, 0 }, service.GetAllSysId().ToArray());
            Assert.Equal(new[] { "T1001", "M3001" }, service.GetBillListBy(null, "小明", "", "", "", "").Select(o => o.Ordercode).ToArray());

            // A Tmall shop's orders are in the Tmall database, whatever its platform id says.
            Assert.Equal("M3001", service.GetBillListBy(Shop(9, 1, 1), "", "", "", "", "").Single().Ordercode);
            // A platform whose order tool has no database yet gives no list (the order list then stays as it was).
            Assert.Null(service.GetBillListBy(Shop(5, 26, 0), "", "", "", "", ""));
        }

        /// <summary>
        /// Suning's tool keeps its orders in DB/nsdata.db, beside the order modules' own DB/nsdata.sdf: the search by order number reads
        /// them there, alone and with every platform's.
        /// </summary>
        [Fact]
        public void TheOrdersOfAToolThatKeepsThemInNsdataDbAreFoundByTheirNumber()
        {
            ShellData.Start(Shop(7, 1, 0), Shop(10, 12, 0));
            AddOrder(OrderDb("ORDERPRINT"), 7, "7001001", "小明", "王小明", "13800000001", "杯子");
            AddOrder(MakeDb(Path.Combine(_toolDir, "SUNINGORDER", "DB", "nsdata.db")), 10, "7003001", "苏宁买家", "李苏", "13800000003", "保温杯");
            new Session(DbTypeEnum.Sqlite, "Data Source=" + Path.Combine(_toolDir, "SUNINGORDER", "DB", "nsdata.sdf")).ExecuteNonQuery("create table sys_shipTemplate (id integer primary key autoincrement)");
            IOrderListService service = ObjectGetter.GetService<IOrderListService>();

            Assert.Equal("7003001", service.GetBillListBy(Shop(10, 12, 0), "", "", "7003001", "", "").Single().Ordercode);
            Assert.Equal(new[] { "7001001", "7003001" }, service.GetBillListBy(null, "", "", "700", "", "").Select(o => o.Ordercode).OrderBy(c => c).ToArray());
        }

        [Fact]
        public void TheConditionsMatchPartsOfTheirFieldsAndTheNameMatchesBuyerOrReceiver()
        {
            Session taobao = OrderDb("ORDERPRINT");
            AddOrder(taobao, 7, "T1001", "小明", "王小明", "13800000001", "杯子");
            AddOrder(taobao, 7, "T1002", "小红", "李红", "13900000002", "盘子");
            IOrderListService service = ObjectGetter.GetService<IOrderListService>();
            Func<string, string, string, string, string[]> find = (name, code, phone, nick) =>
                service.GetBillListBy(Shop(7, 1, 0), nick, name, code, "", phone).Select(o => o.Ordercode).ToArray();

            Assert.Equal(new[] { "T1001" }, find("王小", "", "", ""));
            Assert.Equal(new[] { "T1002" }, find("小红", "", "", ""));
            Assert.Equal(new[] { "T1001", "T1002" }, find("", "T100", "", ""));
            Assert.Equal(new[] { "T1002" }, find("", "", "0002", ""));
            Assert.Empty(find("", "T1001", "", "小红"));
        }

        /// <summary>
        /// 批量修改 → 卖家备注: the chosen orders are read from their platform's database and the note and flag written back there by
        /// the service's workers, which report the end.
        /// </summary>
        [Fact]
        public void SellerNoteIsWrittenToTheOrdersOfTheirPlatformsDatabase()
        {
            Session taobao = OrderDb("ORDERPRINT");
            int first = AddOrder(taobao, 7, "T1001", "小明", "王小明", "13800000001", "杯子");
            int second = AddOrder(taobao, 8, "T2001", "小红", "李红", "13900000002", "盘子");
            AddOrder(taobao, 7, "T1002", "小刚", "赵刚", "13700000003", "碗");
            typeof(ToolServer).GetField("_invokeLabel", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, new System.Windows.Forms.Label());

            IBatchEditSellerNoteService service = ObjectGetter.GetService<IBatchEditSellerNoteService>();
            Dictionary<int, string> products;
            IList<Bill_order> orders = service.GetBillOrders(1, new List<int> { first, second }, out products);
            Assert.Equal(new[] { "T1001", "T2001" }, orders.Select(o => o.Ordercode).OrderBy(c => c).ToArray());
            foreach (Bill_order order in orders)
            {
                order.Orderremark = "先打电话";
                order.Orderremarkflag = 1;
            }
            System.Threading.ManualResetEvent finished = new System.Threading.ManualResetEvent(false);
            service.UpdateFinished += delegate { finished.Set(); };
            service.Update(orders);
            Assert.True(finished.WaitOne(20000));

            Assert.Equal(new[] { "T1001:1:先打电话", "T1002:0:", "T2001:1:先打电话" },
                taobao.GetEntityListByWhere<Bill_order>("1=1").Select(o => o.Ordercode + ":" + o.Orderremarkflag + ":" + o.Orderremark).OrderBy(c => c, StringComparer.Ordinal).ToArray());
        }

        /// <summary>
        /// 系统设置 → 发货人管理 lists the senders that the Taobao tool keeps in its database; 批量修改 → 发货人信息 writes the chosen
        /// sender to the orders of their platform's database.
        /// </summary>
        [Fact]
        public void SenderBookReadsTheTaobaoDatabaseAndTheChosenSenderIsWrittenToTheOrders()
        {
            Session taobao = OrderDb("ORDERPRINT");
            int id = AddOrder(taobao, 7, "T1001", "小明", "王小明", "13800000001", "杯子");
            taobao.ExecuteNonQuery("insert into bill_deliveryAddress (shopid, contact, province, city, district, streetaddress, mobile, isdefault) values (7, '张三', '浙江省', '杭州市', '西湖区', '文三路9号', '13900000000', 1)");

            IManageDeleveryService book = ObjectGetter.GetService<IManageDeleveryService>();
            Bill_deliveryAddress sender = book.GetBillDeliveryAddressesList().Single();
            Assert.Equal("张三", book.GetBillDeliveryAddress(sender.Id).Contact);

            Bill_order order = taobao.GetEntityByKey<Bill_order>(id);
            order.Deliveryaddressid = sender.Id;
            order.Deliveryaddress = "浙江省 杭州市 西湖区 文三路9号";
            CommonData.Session = taobao; // as the list does when an order of that platform is chosen
            ObjectGetter.GetService<IChooseSalerService>().SaveOrder(new List<Bill_order> { order });
            Assert.Equal(sender.Id, taobao.GetEntityByKey<Bill_order>(id).Deliveryaddressid);
        }

        /// <summary>
        /// 系统设置 → 打印设置 → 确定: the print settings (printers, express template, delivery-note template) are kept in the tool's own
        /// database and the chosen sender becomes the only default one.
        /// </summary>
        [Fact]
        public void PrintSettingsAreKeptInTheToolsDatabaseWithOneDefaultSender()
        {
            CommonData.Session.ExecuteNonQuery("insert into bill_deliveryAddress (shopid, contact, isdefault) values (7, '张三', 1)");
            CommonData.Session.ExecuteNonQuery("insert into bill_deliveryAddress (shopid, contact, isdefault) values (7, '李四', 0)");
            IPrintSetPresenter presenter = ObjectGetter.GetPresenter<IPrintSetPresenter>();
            presenter.SavePrintSet(new Bill_printSet { Logisticsprinters = "P1", Invoicetmpprinter = "P2", Defaultlogisticsid = 9, Defaultinvoicetmpid = 1, Modifytime = DateTime.Now });
            presenter.SaveDefaultDeliver(2);

            Bill_printSet saved = ObjectGetter.GetService<IPrintSetService>().GetPrintSet();
            Assert.Equal("P1/P2/9", saved.Logisticsprinters + "/" + saved.Invoicetmpprinter + "/" + saved.Defaultlogisticsid);
            Assert.Equal("李四", CommonData.Session.GetFristEntityByWhere<Bill_deliveryAddress>("isDefault=1").Contact);
        }

        /// <summary>
        /// 批量发货 (BatchSendItemPresenter → its service): an order whose shop the shell knows is marked shipped in its platform's
        /// database; one whose shop is gone fails with the service's message and stays as it was.
        /// </summary>
        [Fact]
        public void BatchShipMarksTheOrdersOfKnownShopsShipped()
        {
            Session taobao = OrderDb("ORDERPRINT");
            int known = AddOrder(taobao, 7, "T1001", "小明", "王小明", "13800000001", "杯子");
            int gone = AddOrder(taobao, 99, "T1002", "小刚", "赵刚", "13700000003", "碗");
            CommonData.Session = taobao; // as the list does when an order of that platform is chosen
            typeof(ToolServer).GetField("_invokeLabel", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, new System.Windows.Forms.Label());
            Assert.NotNull(ObjectGetter.GetPresenter<IBatchSendItemPresenter>());

            IBatchSendItemService service = ObjectGetter.GetService<IBatchSendItemService>();
            List<SendItemStateEntity> states = null;
            System.Threading.ManualResetEvent finished = new System.Threading.ManualResetEvent(false);
            service.SendItemFinished += delegate(List<SendItemStateEntity> list) { states = list; finished.Set(); };
            service.SendItem(service.GetNeedSendItemOrderList(new List<int> { known, gone }));
            Assert.True(finished.WaitOne(20000));

            Assert.Equal(new[] { "True:", "False:获取网店数据失败" }, states.OrderBy(x => x.orderId).Select(x => x.Success + ":" + x.Errors).ToArray());
            Assert.Equal(new[] { "T1001:2", "T1002:1" }, taobao.GetEntityListByWhere<Bill_order>("1=1").Select(o => o.Ordercode + ":" + o.State).OrderBy(c => c).ToArray());
        }

        /// <summary>
        /// 批量修改 → 打印信息 → 确定: the orders read for the dialog get the express template's courier and the numbers made from the
        /// start number, written to their platform's database through the presenter.
        /// </summary>
        [Fact]
        public void PrintInfoWritesTheCourierAndNumbersToTheOrders()
        {
            Session taobao = OrderDb("ORDERPRINT");
            int first = AddOrder(taobao, 7, "T1001", "小明", "王小明", "13800000001", "杯子");
            int second = AddOrder(taobao, 7, "T1002", "小刚", "赵刚", "13700000003", "碗");
            CommonData.Session = taobao; // as the list does when an order of that platform is chosen
            Dictionary<int, string> products;
            IList<Bill_order> orders = ObjectGetter.GetService<IBatchEditPrintInfoService>().GetBillOrders(new List<int> { first, second }, out products);
            int n = 0;
            foreach (Bill_order order in orders)
            {
                order.Logisticscompany = "顺丰速运";
                order.Logisticscompanyid = 10;
                order.Logisticsno = "12345678901" + (++n);
            }
            ObjectGetter.GetPresenter<IBatchEditPrintInfoPresenter>().OnUpdateBill(orders);

            Assert.Equal(new[] { "T1001:顺丰速运:123456789011", "T1002:顺丰速运:123456789012" },
                taobao.GetEntityListByWhere<Bill_order>("1=1").Select(o => o.Ordercode + ":" + o.Logisticscompany + ":" + o.Logisticsno).OrderBy(c => c).ToArray());
        }

        /// <summary>
        /// Order entry (OrderEnterView → 保存): the order is stored with its lines made from the chosen goods of the goods store; entering
        /// the same order number again replaces the order and its lines.
        /// </summary>
        [Fact]
        public void OrderEntryStoresTheOrderWithTheChosenGoodsAndReplacesAnOrderOfTheSameNumber()
        {
            Session db = CommonData.Session;
            db.ExecuteNonQuery("insert into bill_product (productName, price, sellProperty, outerCode, nums, adjustfee, payment) values ('杯子', 10, '红色', 'C-1', 2, 0, 20)");
            int cup = db.ExecuteScalarToInt("select max(id) from bill_product");
            IOrderEnterPresenter presenter = ObjectGetter.GetPresenter<IOrderEnterPresenter>();
            for (int i = 0; i < 2; i++)
            {
                Bill_order order = new Bill_order { Ordercode = "E1", Receivername = "王小明", State = 1 };
                presenter.InsertBillOrderAndProduct(new Dictionary<string, Bill_order> { { "E1", order } }, presenter.getProductToBillDic("E1", new List<int> { cup }));
            }

            Bill_order stored = db.GetEntityListByWhere<Bill_order>("1=1").Single();
            Bill_orderProduct line = db.GetEntityListByWhere<Bill_orderProduct>("1=1").Single();
            Assert.Equal("E1:王小明", stored.Ordercode + ":" + stored.Receivername);
            Assert.Equal(stored.Id + ":杯子:红色:C-1:2:20", line.Bill_order_id + ":" + line.Productname + ":" + line.Productsellproperty + ":" + line.Outercode + ":" + line.Nums + ":" + line.Totalprice.ToString("0"));
        }

        /// <summary>
        /// 批量评价 lists the chosen orders with the state names its service gives them: the trade state, and "待评价" while the seller
        /// has not rated (nobody, or the buyer only), "已评价" once the seller has (alone or both).
        /// </summary>
        [Fact]
        public void BatchRateListsTheOrdersWithTheirTradeAndRateStates()
        {
            Session db = CommonData.Session;
            int[] ids = new int[4];
            for (int i = 0; i < 4; i++)
            {
                ids[i] = AddOrder(db, 7, "R" + i, "小明", "王小明", "13800000001", "杯子");
                db.ExecuteNonQuery("update bill_order set state = {0}, appraisestate = {1} where id = {2}", new[] { 0, 1, 3, 5 }[i], i, ids[i]);
            }

            IList<BatchTradeRateViewEntity> list = ObjectGetter.GetService<IBatchTradeRateService>().GetListBatchTradeRateViewEntity(ids);

            Assert.Equal(new[] { "R0:待付款:待评价", "R1:待发货:待评价", "R2:交易成功:已评价", "R3:退款中:已评价" },
                list.Select(e => e.OrderCode + ":" + e.OrderState + ":" + e.appraiseName).OrderBy(c => c).ToArray());
        }
            /// <summary>
        /// The one file that a print job added to the program folder's Print/ (the print stand-in writes each job there).
        /// </summary>
        private static string PrintedBy(Action job)
        {
            string dir = Path.Combine(AppConfig.CurrentDomainDirectory, "Print");
            Directory.CreateDirectory(dir);
            string[] before = Directory.GetFiles(dir);
            job();
            return File.ReadAllText(Directory.GetFiles(dir).Except(before).Single());
        }

        private static void WriteTemplate(string name, params string[] fields)
        {
            string dir = Path.Combine(AppConfig.CurrentDomainDirectory, "Tool", "ORDERCOMMON", "Report");
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, name + ".grf"), "<Report><DetailGrid>" + string.Concat(fields.Select(f => "<Field Name=\"" + f + "\" DBFieldName=\"" + f + "\"/>")) + "</DetailGrid></Report>");
        }

        /// <summary>
        /// 打印发货单: the chosen orders of a platform are printed from its database (items not refunded) with their shop's name, one note per print number.
        /// </summary>
        [Fact]
        public void DeliveryNotePrintsTheOrdersAndItemsOfTheirPlatformsDatabase()
        {
            Session taobao = OrderDb("ORDERPRINT");
            int id = AddOrder(taobao, 7, "T1001", "小明", "王小明", "13800000001", "杯子");
            taobao.ExecuteNonQuery("update bill_orderProduct set refundstate = -1");
            Bill_order order = taobao.GetFristEntityByWhere<Bill_order>("id = {0}", id);
            WriteTemplate("查询发货单", "receiverName", "ordernos", "itemName", "nums", "shopName");
            ShellData.Start(new Sys_shop { Id = 7, Sysid = 1, Name = "杯子小店" });

            string text = PrintedBy(() => ObjectGetter.GetService<IOrdersPrintDeliveryService>().DeliveryPrinted(
                new Dictionary<string, IList<Bill_order>> { { "1", new List<Bill_order> { order } } }, "打印机1", "查询发货单"));

            Assert.Contains("Printer: 打印机1", text);
            Assert.Contains("receiverName = 王小明", text);
            Assert.Contains("ordernos = T1001", text);
            Assert.Contains("itemName = 杯子", text);
            Assert.Contains("shopName = 杯子小店", text);
        }

        /// <summary>
        /// 打印发货单 of the orders of tools whose downloads set no refund state on the items (Pinduoduo 26, Beike 47, Shopee 45; the Tmall
        /// purchase tool's 经销 orders, 11; Eleme's items outside a part refund, 63): each tool's database has the tables of its own script,
        /// and the items are printed as not refunded.
        /// </summary>
        [Fact]
        public void DeliveryNotePrintsTheItemsThatTheToolsDownloadsKeepWithNoRefundState()
        {
            WriteTemplate("查询发货单", "ordernos", "itemName");
            ShellData.Start(Shop(21, 26, 0), Shop(22, 47, 0), Shop(23, 45, 0), Shop(24, 11, 0), Shop(25, 63, 0));
            foreach (string[] tool in new[] { new[] { "21", "PDDORDER", "nsdata.sdf", "" }, new[] { "22", "BKYPORDER", "nsdata.db", "bkyporder.sql" }, new[] { "23", "XPORDER", "nsdata.sdf", "xporder.sql" },
                new[] { "24", "CAIGOUDAN", "nsdata.sdf", "caigoudan.sql" }, new[] { "25", "ELMORDER", "nsdata.db", "elmorder.sql" } })
            {
                string file = Path.Combine(_toolDir, tool[1], "DB", tool[2]);
                _made.Add(Path.GetDirectoryName(Path.GetDirectoryName(file)));
                Directory.CreateDirectory(Path.GetDirectoryName(file));
                Session db = new Session(DbTypeEnum.Sqlite, "Data Source=" + file);
                if (tool[3] == "")
                {
                    System.Xml.XmlDocument xml = new System.Xml.XmlDocument();
                    xml.LoadXml(jalrero.PDDOrderPrint.Common.UpdateDbSql.GetUpdateSql(0));
                    foreach (System.Xml.XmlNode sql in xml.SelectNodes("root/version/sql"))
                    {
                        db.ExecuteNonQuery(sql.InnerText.Trim());
                    }
                }
                else
                {
                    db.ExecuteNonQuery(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Tool", tool[1], "DB", tool[3])));
                }
                int id = AddOrder(db, int.Parse(tool[0]), tool[1] + "-1", "小明", "王小明", "13800000001", tool[1] + "杯子");
                Bill_order order = db.GetFristEntityByWhere<Bill_order>("id = {0}", id);

                string text = PrintedBy(() => ObjectGetter.GetService<IOrdersPrintDeliveryService>().DeliveryPrinted(
                    new Dictionary<string, IList<Bill_order>> { { "1", new List<Bill_order> { order } } }, "打印机1", "查询发货单"));

                Assert.Contains("itemName = " + tool[1] + "杯子", text);
            }
        }
            /// <summary>
        /// 打印快递单 with an express template: each order's receiver is printed with the template of its name on the order's printer.
        /// </summary>
        [Fact]
        public void ExpressSlipPrintsTheReceiverWithTheChosenTemplate()
        {
            // Its daos read the tool's own database (with the module's tables, DB/logisticstmp.sql), which the tool names to the order modules at its start.
            string toolDb = Path.Combine(_toolDir, "ORDERQUERY", "DB");
            CommonData.Session.ExecuteNonQuery(File.ReadAllText(Path.Combine(AppConfig.CurrentDomainDirectory, "Tool", "ORDERQUERY", "DB", "logisticstmp.sql")));
            ToolServer.SetDdConnString("ORDERQUERY", "Data Source=" + Path.Combine(toolDb, "nsdata.sdf"));
            typeof(Jalrero.OrderCommon.Common.CommonData).GetField("_commonToolCode", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, "ORDERQUERY");
            Session taobao = OrderDb("ORDERPRINT");
            int id = AddOrder(taobao, 7, "T1001", "小明", "王小明", "13800000001", "杯子");
            Bill_order order = taobao.GetFristEntityByWhere<Bill_order>("id = {0}", id);
            order.Logisticsprinter = "打印机2";
            WriteTemplate("查询快递单", "receiverName", "receiverMobile", "billNo");
            var template = new Jalrero.OrderCommon.Common.DbEntity.Sys_shipTemplate { Id = 1, ShipTemplateName = "查询快递单", Width = 2300, Height = 1270 };

            string text = PrintedBy(() => ObjectGetter.GetService<IOrdersPrintLogisticsSingleService>().LogisticsPrinted(
                new Dictionary<string, IList<Bill_order>> { { "1", new List<Bill_order> { order } } }, template, false));

            Assert.Contains("Printer: 打印机2", text);
            Assert.Contains("receiverName = 王小明", text);
            Assert.Contains("receiverMobile = 13800000001", text);
            Assert.Contains("billNo = T1001", text);
        }
            /// <summary>
        /// 打印快递单 / 套打 first checks each order with a receiver district against the couriers that serve its route
        /// (taobao.logistics.partners.get, the stand-in's companies): the chosen template's courier (圆通) is among them.
        /// </summary>
        [Fact]
        public void TheRouteCheckOfExpressPrintingFindsTheTemplatesCourierAmongThePartners()
        {
            using (Renrafen.Tests.MarketSite site = new Renrafen.Tests.MarketSite())
            {
                site.Put("taobao", "companies", "[{\"id\":1,\"code\":\"ZTO\",\"name\":\"中通快递\"},{\"id\":2,\"code\":\"YTO\",\"name\":\"圆通速递\"}]");
                IOrdersPrintPresenter presenter = ObjectGetter.GetPresenter<IOrdersPrintPresenter>();
                // the template box of the print dialog, its 圆通速递 template chosen
                using (View.ShipTmpAndLogisticNoView box = new View.ShipTmpAndLogisticNoView { CurrentShipTemplate = new Jalrero.OrderCommon.Common.DbEntity.Sys_shipTemplate { Shipcompanyid = 3, ShipTemplateName = "圆通速递" } })
                {
                    ((Presenter.ShipTmpAndLogisticNoPresenter)presenter.ShipTmpAndLogisticNoPresenter).LogisticNoView = box;

                    Top.Api.Domain.LogisticsPartner partner = (Top.Api.Domain.LogisticsPartner)presenter.GetType().GetMethod("CheckLogistics", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                        .Invoke(presenter, new object[] { new Bill_order { Shopid = 7, Receiverdistrictid = 363 } });

                    Assert.Equal("YTO", partner.Partner.CompanyCode);
                }
            }
        }
            /// <summary>
        /// 淘宝面单: an order gets the next number of the seller's courier subscription (wlb.waybill.i.get), with the short address the
        /// courier gives, and the number is kept with the order in the stand-in.
        /// </summary>
        [Fact]
        public void TaobaoWaybillGivesTheOrderTheNextNumberOfTheShopsSubscription()
        {
            using (Renrafen.Tests.MarketSite site = new Renrafen.Tests.MarketSite())
            {
                site.Put("taobao", "shops", "[{\"user_id\":\"7007\",\"nick\":\"tb7\",\"session\":\"tok7\"}]");
                site.Put("taobao", "accounts", "[{\"ShipperCode\":\"ZTO\",\"CustomerName\":\"tb7\",\"CpType\":2,\"BranchCode\":\"Z1\",\"Balance\":5}]");
                ShellData.Session = "tok7";
                Session taobao = OrderDb("ORDERPRINT");
                int id = AddOrder(taobao, 7, "T1001", "小明", "王小明", "13800000001", "杯子");
                Bill_order order = taobao.GetFristEntityByWhere<Bill_order>("id = {0}", id);
                order.Logisticscompanyid = (int)jalrero.OrderSaleQuery.DbEntity.Enum.LogisticsCompanyEnum.ZTO;
                order.Receiverdistrict = "北京 北京市 朝阳区";

                Bill_order got = ObjectGetter.GetPresenter<IOrdersPrintPresenter>().GetLogisticsID(order, false, 7, "T1001", false);

                Assert.Equal("100000000001", got.Logisticsno);
                Assert.Contains("\"T1001\"", site.Read("taobao", "waybills"));
                Assert.Equal(4L, (long)Newtonsoft.Json.Linq.JArray.Parse(site.Read("taobao", "accounts"))[0]["Balance"]);
            }
        }
    }
}
