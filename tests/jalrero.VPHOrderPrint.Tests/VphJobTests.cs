using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;
using jalrero.VPHOrderPrint.Common;
using jalrero.VPHOrderPrint.DbEntity;
using jalrero.VPHOrderPrint.DbEntity.ViewEntity;
using jalrero.VPHOrderPrint.IService;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.Tests;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Xunit;

// The tool's CommonData, the shell's settings and container are shared: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace jalrero.VPHOrderPrint.Tests
{
    /// <summary>
    /// The tool's jobs through its services and presenters as its registers join them in the shell's container, over the tool database
    /// of its script (in the folder where the order modules look for it), for a Vipshop shop (vendor 5501, the shop's 备注) of the shell,
    /// against the marketplace stand-in.
    /// </summary>
    public sealed partial class VphJobTests : IDisposable
    {
        private const string Token = "VIP-TOKEN-1";
        /// <summary>
        /// The tool's database folder where the order modules look for platform 19's orders: the folder that toolboxdata.sql's
        /// sys_sysConfig AppConfig/Basic/19 names (VIPORDER, beside the modules' folder; PathGetter's own name is VPHORDER).
        /// </summary>
        private readonly string _dir = Path.Combine(Path.GetDirectoryName(Path.GetDirectoryName(typeof(Jalrero.OrderCommon.Common.SessionHelper).Assembly.Location)), "VIPORDER", "DB");
        private readonly MarketSite _market = new MarketSite();
        private readonly Session _db;
        private readonly int _shopId;

        private class VphToolView : ToolViewBase
        {
            public override void InitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList) { needUpdateBaseDataTypeList = null; }
            public override void OpenTool() { }
            public override void CloseTool(bool beforeAppExit, out bool cancelClose, params string[] parms) { cancelClose = false; }
        }

        public VphJobTests()
        {
            ShellDatabase.Renew();
            ObjectGetter.Container = Renrafen.ToolBox.Program.BuildContainer();
            Renrafen.ToolBox.Presenter.ProgramPresenter.SetupDatabase();
            Renrafen.ToolBox.Presenter.ProgramPresenter.InitialToolServer();
            ContainerBuilderFactory.GetContainerBuilderFromAssebly(typeof(CommonData).Assembly).Build(ObjectGetter.Container);
            Directory.CreateDirectory(_dir);
            string conn = "Data Source=" + Path.Combine(_dir, "nsdata.sdf");
            _db = new Session(DbTypeEnum.Sqlite, conn);
            XmlDocument script = new XmlDocument();
            script.LoadXml(UpdateDbSql.GetUpdateSql((int)DbTypeEnum.Sqlite));
            foreach (XmlNode sql in script.SelectNodes("//sql"))
            {
                _db.ExecuteNonQuery(sql.InnerText);
            }
            CommonData.Initial(new VphToolView { Code = "VIPORDER" }, conn);
            // the tables the tool's start makes itself, and the e-waybill module the tool folder holds (registered as the shell registers it)
            IToolService toolTables = ObjectGetter.GetService<IToolService>();
            toolTables.CreateRefundOrder();
            toolTables.CreateJDTable();
            toolTables.CreateSkuShortName();
            toolTables.CreateRemoteArea();
            toolTables.CreateDistrictScreening();
            toolTables.CreateExpressReconciliation();
            ContainerBuilderFactory.GetContainerBuilderFromAssebly(typeof(Jalrero.OrderCommon.DzmdInfo.IPresenter.IKdnWaybillCodeGetPresenter).Assembly).Build(ObjectGetter.Container);
            typeof(Jalrero.OrderCommon.Common.CommonData).GetField("_commonToolCode", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, "VIPORDER");
            Sys_shop shop = new Sys_shop();
            shop.Sysid = 19;
            shop.Name = "唯品会一号";
            shop.Remark = "5501";
            shop.Authcode = RijndaelCrypt.EncryptTo(Token);
            shop.R2_expires_in = DateTime.Now.AddDays(7);
            shop.OrderDeadLine = DateTime.Now.AddDays(30);
            Session shellDb = new Session();
            shellDb.Insert(shop);
            _shopId = shellDb.GetFristEntityByWhere<Sys_shop>("remark={0}", "5501").Id;
            _market.Put("vip", "shops", "[{\"vendor_id\":\"5501\",\"access_token\":\"" + Token + "\"}]");
            _market.Put("vip", "orders", "[" + Order("V1001", 10, 60) + "," + Order("V1002", 22, 90) + "," + Order("V1003", 49, 120) + "," + Order("V1004", 10, 60 * 24 * 5) + "]");
        }

        private static string Order(string id, int status, int minutesAgo)
        {
            return "{\"vendor_id\":\"5501\",\"order_id\":\"" + id + "\",\"order_status\":" + status + ",\"add_time\":\"" + DateTime.Now.AddMinutes(-minutesAgo).ToString("yyyy-MM-dd HH:mm:ss") +
                   "\",\"buyer\":\"王五\",\"mobile\":\"13700000000\",\"tel\":\"\",\"state\":\"广东省\",\"city\":\"广州市\",\"county\":\"天河区\",\"address\":\"体育西路1号\"," +
                   "\"postcode\":\"510000\",\"amount\":\"88.50\",\"carriage\":\"6.00\",\"remark\":\"周末送\"," +
                   "\"goods\":[{\"good_name\":\"围巾\",\"size\":\"L\",\"amount\":2,\"price\":\"41.25\",\"barcode\":\"WJ-01\"}]}";
        }

        /// <summary>
        /// 根据创建时间下载 (the last day) of the given status codes, as the download dialog's condition view builds them, through the
        /// service that the download presenter calls.
        /// </summary>
        private DownloadMessage Download(string states)
        {
            return ObjectGetter.GetService<IDownloadOfOrderDetailService>().DownloadOrderDetail(new OrderConditionEntity
            {
                ShopId = _shopId,
                State = states,
                StartTime = DateTime.Now.AddDays(-1),
                EndTime = DateTime.Now,
                CreateOrUpdate = DbEntity.Enum.DownloadTypeEnum.Create.ToString()
            });
        }

        private IList<Bill_order> Orders()
        {
            return _db.GetEntityListByWhere<Bill_order>("1=1");
        }

        [Fact]
        public void DownloadByCreateTime_SavesTheVendorsOrdersOfTheAskedStatusInTheSpan()
        {
            DownloadMessage message = Download("10;");

            Assert.True(message.IsOk, message.ErrorMessage);
            Bill_order order = Orders().Single();
            Assert.Equal("V1001", order.Ordercode);
            Assert.Equal(_shopId, order.Shopid);
            Assert.Equal("王五", order.Receivername);
            Assert.Equal("13700000000", order.Receivermobile);
            Assert.Equal("广东省 广州市 天河区", order.Receiverdistrict);
            Assert.Equal("体育西路1号", order.Receiverstreetaddress);
            Assert.Equal(88.5m, order.Payment);
            Assert.Equal(6m, order.Postfee);
            Assert.Equal("周末送", order.Buyermessage);
        }

        [Fact]
        public void TheStatusCodesOfTheDialogsBoxes_AreSavedAsTheToolsStates()
        {
            Assert.True(Download("10;22;49").IsOk);

            Dictionary<string, int> states = Orders().ToDictionary(o => o.Ordercode, o => o.State);
            Assert.Equal((int)OrderStateEnum.等待发货, states["V1001"]);
            Assert.Equal((int)OrderStateEnum.等待确认收货, states["V1002"]);
            Assert.Equal((int)OrderStateEnum.InRefund, states["V1003"]);
            Assert.False(states.ContainsKey("V1004"));
        }

        [Fact]
        public void ExportThroughItsPresenter_GivesARowPerChosenOrder()
        {
            Assert.True(Download("10;22;").IsOk);
            jalrero.VPHOrderPrint.IPresenter.IExportOrderPresenter export = ObjectGetter.GetPresenter<jalrero.VPHOrderPrint.IPresenter.IExportOrderPresenter>();
            Bill_order chosen = Orders().Single(o => o.Ordercode == "V1002");
            export.ExportOrderIdList = new List<int> { chosen.Id };

            System.Data.DataTable table = export.GetExportOrderTable();

            Assert.Equal("V1002", table.Rows.Cast<System.Data.DataRow>().Single()["订单编号"]);
        }

        [Fact]
        public void BatchDelete_RemovesTheChosenOrders_AndReportsTheCount()
        {
            Assert.True(Download("10;22;").IsOk);
            IBatchDeleteOrderService delete = ObjectGetter.GetService<IBatchDeleteOrderService>();
            string finished = null;
            delete.UpdateFinished += (cur, info) => finished = info;

            delete.DeleteOrderList(Orders());

            for (int i = 0; i < 100 && finished == null; i++)
            {
                System.Windows.Forms.Application.DoEvents();
                System.Threading.Thread.Sleep(100);
            }
            Assert.Equal("共 2 条订单,已删除 2 条，剩余 0条!", finished);
            Assert.Empty(Orders());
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

        private static OrderListSearchConditionEntity Condition(int orderState)
        {
            return new OrderListSearchConditionEntity { shopId = 0, orderState = orderState, printState = -1, keyWord = "", orderTimeValue = -1, unite = -1, combinationSort = "-1", infoName = "-1", shipCompanyId = -1, message = "", pageNum = 1, dicProvinceId = new Dictionary<bool, string>() };
        }

        private static string[] Listed(OrderListSearchConditionEntity condition)
        {
            return ObjectGetter.GetService<IOrderListService>().GetOrderListColumnAndData(condition).billOrderList.Select(o => o.Ordercode).ToArray();
        }

        /// <summary>
        /// The tool opens as the shell opens it (its ToolView initialised and opened: its database in its folder's DB/) on its order list
        /// view, whose 待发货订单 lists the shop's waiting orders once they are downloaded.
        /// </summary>
        [Fact]
        public void TheToolOpensOnItsOrderList_WhoseWaitingTabListsTheDownloadedOrders()
        {
            string toolDb = Path.Combine(Path.GetDirectoryName(typeof(CommonData).Assembly.Location), "DB", "nsdata.sdf");
            System.Data.SQLite.SQLiteConnection.ClearAllPools();
            File.Delete(toolDb);
            View.ToolView toolView = new View.ToolView { Code = "VIPORDER", Caption = "唯品会订单" };
            IList<ToolBaseDataTypeEnum> baseData;
            toolView.InitialTool(out baseData);
            toolView.OpenTool();

            Assert.IsType<View.OrderListView>(toolView.GetCurrentDisplayView());
            Assert.Equal(toolDb, new System.Data.SQLite.SQLiteConnectionStringBuilder(CommonData.ConnString).DataSource);
            Assert.True(Download("10;22;").IsOk);
            Assert.Equal(new[] { "V1001" }, Listed(Condition(0)));
            Assert.Equal(new[] { "V1002" }, Listed(Condition(2)));
        }

        /// <summary>
        /// 下载订单 by an order code that Vipshop lacks ends with 下载失败订单 on; once Vipshop has the order, 下载失败订单 saves it and goes off.
        /// </summary>
        [Fact]
        public void DownloadDialog_RetriesTheFailedOrderCode()
        {
            IPresenter.IDownloadOfOrderDetailPresenter presenter = ObjectGetter.GetPresenter<IPresenter.IDownloadOfOrderDetailPresenter>();
            View.DownloadOfOrderDetailView view = presenter.View;
            view.Show();
            view.InitialView(ObjectGetter.GetService<IDownloadOfOrderDetailService>().GetShop(), presenter.OrderConditionPrensernter.DisplayView, _shopId);
            view.InitOrderCodes("V1009", false);
            System.Windows.Forms.Button retry = (System.Windows.Forms.Button)view.Controls.Find("btnDownFailOrder", true).Single();
            System.Threading.AutoResetEvent changed = new System.Threading.AutoResetEvent(false);
            retry.EnabledChanged += (sender, e) => changed.Set();

            ((System.Windows.Forms.Button)view.Controls.Find("btnStart", true).Single()).PerformClick();
            Pump(changed);
            Assert.True(retry.Enabled);
            _market.Put("vip", "orders", "[" + Order("V1009", 10, 60) + "]");
            retry.PerformClick();
            Pump(changed);
            // the download thread goes on after it sets the buttons, and the dialog's closing aborts a live one: it is let end first
            System.Threading.Thread download = (System.Threading.Thread)typeof(View.DownloadOfOrderDetailView).GetField("thread", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(view);
            for (int i = 0; i < 400 && download.IsAlive; i++)
            {
                System.Windows.Forms.Application.DoEvents();
                download.Join(50);
            }
            view.Close();

            Assert.Equal(new[] { "V1009" }, Listed(Condition(0)));
            Assert.False(retry.Enabled);
        }

        /// <summary>
        /// One order code typed with a trailing separator, as several are typed, is looked up without it.
        /// </summary>
        [Fact]
        public void DownloadByOneCode_WithATrailingSeparator_SavesThatOrder()
        {
            ObjectGetter.GetService<IDownloadOfOrderDetailService>().DownloadOrderDetail(new OrderConditionEntity { ShopId = _shopId, IsSearchByCode = true, OrderCodes = "V1002;" });

            Assert.Equal(new[] { "V1002" }, Orders().Select(o => o.Ordercode).ToArray());
        }

        [Fact]
        public void Download_SavesEachOrdersGoodsFromItsDetail()
        {
            Assert.True(Download("10;").IsOk);

            Bill_order order = Orders().Single();
            Bill_orderProduct product = _db.GetEntityListByWhere<Bill_orderProduct>("bill_order_id={0}", order.Id).Single();
            Assert.Equal("围巾", product.Productname);
            Assert.Equal("L", product.Productsellproperty);
            Assert.Equal("WJ-01", product.Outercode);
            Assert.Equal(2, product.Nums);
            Assert.Equal("围巾", order.Productname);
        }

        [Fact]
        public void Ship_SendsTheWaybillToVipshop_WhichMarksTheOrderShipped_AndTheOrderIsShippedHere()
        {
            Assert.True(Download("10;").IsOk);
            Bill_order order = Orders().Single();
            order.Logisticscompanyid = 1;
            order.Logisticscompany = "顺丰速运";
            order.Logisticsno = "SF1000001";
            _db.UpdateByKey(order);
            IBatchSendItemService ship = ObjectGetter.GetService<IBatchSendItemService>();
            List<SendItemStateEntity> result = null;
            System.Threading.ManualResetEvent finished = new System.Threading.ManualResetEvent(false);
            ship.SendItemFinished += states => { result = states; finished.Set(); };

            ship.SendItem(new List<Bill_order> { order });

            Pump(finished);
            Assert.True(result.Single().Success, result.Single().Errors);
            Assert.Equal((int)OrderStateEnum.等待确认收货, _db.GetEntityByKey<Bill_order>(order.Id).State);
            Newtonsoft.Json.Linq.JToken sent = Newtonsoft.Json.Linq.JArray.Parse(_market.Read("vip", "orders")).Single(o => (string)o["order_id"] == "V1001");
            Assert.Equal(22, (int)sent["order_status"]);
            Assert.Equal("SF1000001", (string)sent["transport_no"]);
            Assert.Equal("顺丰速运", (string)sent["carrier_name"]);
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
            Bill_order order = Orders().Single();
            WriteTemplate("唯品会发货单", "receiverName", "ordernos", "itemName");
            var orders = new Dictionary<string, IList<Bill_order>> { { "1", new List<Bill_order> { order } } };

            string text = PrintedFiles(() => ObjectGetter.GetService<IOrdersPrintDeliveryService>().DeliveryPrinted(orders, "打印机1", "唯品会发货单")).Single();

            Assert.Contains("Printer: 打印机1", text);
            Assert.Contains("receiverName = 王五", text);
            Assert.Contains("ordernos = V1001", text);
            Assert.Contains("itemName = 围巾", text);
        }

        /// <summary>
        /// The express-slip print as its dialog runs it: the sender and template choosers started on the dialog's own controls (the default
        /// sender, the print settings' template with its next waybill number), then the print.
        /// </summary>
        private Presenter.OrdersPrintPresenter StartExpressSlipPrint(IList<Bill_order> orders, Jalrero.OrderCommon.Common.DbEntity.Sys_shipTemplate template = null)
        {
            _db.Insert(new Bill_deliveryAddress { Contact = "张发货", Mobile = "13900000000", Province = "浙江省", City = "杭州市", District = "西湖区", Streetaddress = "文三路99号", Isdefault = true, Modifytime = DateTime.Now });
            IPresenter.IShipTmpAndLogisticNoPresenter shipTemplates = ObjectGetter.GetPresenter<IPresenter.IShipTmpAndLogisticNoPresenter>();
            template = template ?? shipTemplates.GetAllShipTemplate(true).First(t => !t.IsDzmd);
            string printer = ObjectGetter.GetService<IPrintSetService>().GetCurrentPrinters().FirstOrDefault() ?? string.Empty;
            ObjectGetter.GetService<IPrintSetService>().SavePrintSet(new Bill_printSet { Logisticsprinters = printer, Defaultlogisticsid = template.Id, Modifytime = DateTime.Now });
            shipTemplates.SaveShipTmpLogisticNo(new Jalrero.OrderCommon.Common.DbEntity.Bill_logisticsNo { Logisticstmpid = template.Id, Logisticstmpname = template.ShipTemplateName, Printers = printer, Curlogisticsno = "SF0009", Autoadd = 1, Modifytime = DateTime.Now });
            WriteTemplate(template.ShipTemplateName, "receiverName", "senderName", "logisticsNo");
            Presenter.OrdersPrintPresenter print = (Presenter.OrdersPrintPresenter)ObjectGetter.GetPresenter<IPresenter.IOrdersPrintPresenter>();
            View.LogisticsSinglePrintView dialog = new View.LogisticsSinglePrintView { Presenter = print };
            print.ChooseSalerPresenter.Start(dialog.ChooseSalerView1, orders.Select(o => o.Shopid).ToList());
            print.ShipTmpAndLogisticNoPresenter.Start(dialog.ShipTmpAndLogisticNoView, true, false, false);
            // an e-waybill slip asks for a printer: the one the user picks, where this machine lists none
            System.Windows.Forms.ComboBox printers = (System.Windows.Forms.ComboBox)dialog.ShipTmpAndLogisticNoView.GetType().GetField("cmbPrinter", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog.ShipTmpAndLogisticNoView);
            if (template.IsDzmd && printers.SelectedIndex < 0) printers.SelectedIndex = printers.Items.Add("打印机1");
            return print;
        }

        [Fact]
        public void ExpressSlips_TakeTheTemplatesNextWaybillNumbers_WithTheDefaultSender()
        {
            Assert.True(Download("10;").IsOk);
            _market.Put("vip", "orders", "[" + Order("V1001", 10, 60) + "," + Order("V1005", 10, 70).Replace("王五", "李四") + "]");
            Assert.True(Download("10;").IsOk);
            IList<Bill_order> orders = _db.GetEntityListByWhere<Bill_order>("1=1 order by ordercode");
            Presenter.OrdersPrintPresenter print = StartExpressSlipPrint(orders);
            string error = null;

            string text = PrintedFiles(() => error = print.LogisticsPrinted(orders, false)).Single();

            Assert.Empty(error);
            Assert.Contains("senderName = 张发货", text);
            Assert.Equal(new[] { "SF0009", "SF0010" }, _db.GetEntityListByWhere<Bill_order>("islogisticsprinted = 1 order by ordercode").Select(o => o.Logisticsno).ToArray());
            Assert.Contains("logisticsNo = SF0010", text);
        }

        /// <summary>
        /// The e-waybill module the tool ships, registered as the shell registers the tool folder's assemblies, its tables in the tool's
        /// database, a kdniao member (the code's fallback pair, as no 快递鸟注册 is kept) with its 众邮快递 account as 电子面单网点账号设置 keeps it,
        /// and the system e-waybill template for 众邮快递.
        /// </summary>
        private Jalrero.OrderCommon.Common.DbEntity.Sys_shipTemplate KdniaoEwaybill()
        {
            ModuleTables();
            _market.Put("kdniao", "members", "[{\"MemberCode\":\"vip\",\"EBusinessID\":\"YOUR_KDN_EBUSINESS_ID\",\"AppKey\":\"YOUR_KDN_APP_KEY\"}]");
            _market.Put("kdniao", "accounts", "[{\"ShipperCode\":\"ZYKD\",\"CustomerName\":\"zy-kdn\",\"CustomerPwd\":\"zy-pwd\",\"SendSite\":\"WD1\"}]");
            ToolServer.ConfigData.SetUserConfig("AppConfig", "kdInfo", "ZYKDAccount", "zy-kdn");
            ToolServer.ConfigData.SetUserConfig("AppConfig", "kdInfo", "ZYKDPassword", "zy-pwd");
            ToolServer.ConfigData.SetUserConfig("AppConfig", "kdInfo", "ZYKDSendSite", "WD1");
            Jalrero.OrderCommon.Common.DbEntity.Sys_shipTemplate template = new Jalrero.OrderCommon.Common.DbEntity.Sys_shipTemplate { ShipTemplateName = "系统-电子面单-众邮快递", Shipcompanyid = 249, Shipcompanyname = "系统-众邮快递", IsDzmd = true, Show = true, Modifytime = DateTime.Now };
            _db.Insert(template);
            return _db.GetFristEntityByWhere<Jalrero.OrderCommon.Common.DbEntity.Sys_shipTemplate>("shipTemplateName={0}", template.ShipTemplateName);
        }

        /// <summary>
        /// The order modules' tables in the tool's database, as their start makes them.
        /// </summary>
        private void ModuleTables()
        {
            string updates = (string)typeof(Jalrero.OrderCommon.Common.CommonData).Assembly.GetType("Jalrero.OrderCommon.Common.UpdateDbSql").GetMethod("GetUpdateSql").Invoke(null, null);
            ToolServer.UpgradeToolDb.UpgardeToolDb("VIPORDER", CommonData.ConnString, updates);
            // as the order modules' start does on the tool's database (CommonData.Initial: CommonDao.CreateSplitRecordTable, CreateSplitEncryptedData)
            _db.ExecuteNonQuery("alter table bill_SplitRecord add column waybillCode nvarchar(100)");
            _db.ExecuteNonQuery("create table bill_splitEncryptedData (id integer primary key autoincrement, logisticsNo nvarchar(100), encryptedData nvarchar(4000), signature nvarchar(255), ver nvarchar(100), modifyTime datetime)");
        }

        [Fact]
        public void ExpressSlipsOfAnEwaybillTemplate_GoToTheCainiaoPrintComponentWithTheNumbersKdniaoGives()
        {
            Jalrero.OrderCommon.Common.DbEntity.Sys_shipTemplate template = KdniaoEwaybill();
            Assert.True(Download("10;").IsOk);
            IList<Bill_order> orders = Orders();
            Presenter.OrdersPrintPresenter print = StartExpressSlipPrint(orders, template);
            Assert.Equal("电子面单", print.CheckShipTmpAndLogisticNo());
            string error = null;

            string text = PrintedFiles(() => error = print.LogisticsPrintedDzmd(orders, false, false)).Single();

            Assert.Empty(error);
            Bill_order printed = _db.GetEntityListByWhere<Bill_order>("islogisticsprinted = 1").Single();
            Assert.Contains(printed.Logisticsno, _market.Read("kdniao", "waybills"));
            Assert.Contains("ali_waybill_waybill_code = " + printed.Logisticsno, text);
        }

        [Fact]
        public void NewEwaybillNumber_ComesFromKdniaoForAnOrderPrintedWithAnEwaybillTemplate()
        {
            Jalrero.OrderCommon.Common.DbEntity.Sys_shipTemplate template = KdniaoEwaybill();
            Assert.True(Download("10;").IsOk);
            _db.Insert(new Bill_deliveryAddress { Contact = "张发货", Mobile = "13900000000", Province = "浙江省", City = "杭州市", District = "西湖区", Streetaddress = "文三路99号", Isdefault = true, Modifytime = DateTime.Now });
            Bill_order order = Orders().Single();
            order.Logisticscompanyid = template.Shipcompanyid;
            order.Logisticsprinttmpname = template.ShipTemplateName;
            order.Logisticsno = "100000000009";
            order.Deliveryaddressid = _db.GetFristEntityByWhere<Bill_deliveryAddress>("contact={0}", "张发货").Id;
            _db.UpdateByKey(order);
            IList<Bill_order> updated = new List<Bill_order>();

            string error = ObjectGetter.GetPresenter<IPresenter.IOrdersPrintPresenter>().GetNewDzmdCodeLogic(new List<Bill_order> { order }, ref updated);

            Assert.Empty(error);
            string number = _db.GetEntityByKey<Bill_order>(order.Id).Logisticsno;
            Assert.Equal(updated.Single().Logisticsno, number);
            Assert.NotEqual("100000000009", number);
            Assert.Contains(number, _market.Read("kdniao", "waybills"));
        }

        [Fact]
        public void HistoryDelete_RemovesTheOrdersBeforeTheDeadline()
        {
            Assert.True(Download("10;22;").IsOk);
            IBatchDeleteOrderListService history = ObjectGetter.GetService<IBatchDeleteOrderListService>();
            string finished = null;
            history.UpdateFinished += (cur, info) => finished = info;

            history.DeleteOrderList(history.GetOrderList(DateTime.Now.AddMinutes(1).ToString("yyyy-MM-dd HH:mm:ss")));

            for (int i = 0; i < 100 && finished == null; i++)
            {
                System.Windows.Forms.Application.DoEvents();
                System.Threading.Thread.Sleep(100);
            }
            Assert.Equal("共 2 条订单,已删除 2 条，剩余 0条!", finished);
            Assert.Empty(Orders());
            Assert.Empty(_db.GetEntityListByWhere<Bill_orderProduct>("1=1"));
        }

        [Fact]
        public void TheSavedSort_OrdersTheList()
        {
            _market.Put("vip", "orders", "[" + Order("V1001", 10, 60) + "," + Order("V1005", 10, 70).Replace("王五", "李四") + "]");
            Assert.True(Download("10;").IsOk);
            IBillOrderSortSettingService sort = ObjectGetter.GetService<IBillOrderSortSettingService>();

            sort.SaveColumns("receiverName,", "DESC");
            string[] descending = Listed(Condition(0));
            sort.SaveColumns("receiverName,", "ASC");

            Assert.Equal(new[] { "V1001", "V1005" }, descending);
            Assert.Equal(new[] { "V1005", "V1001" }, Listed(Condition(0)));
        }

        // The rules these jobs rest on that differ from the other tools.

        /// <summary>
        /// The order modules (e-waybill numbers, 已拆单面单号查询, …) open platform 19's database by the folder the shell's settings name for
        /// it: toolboxdata.sql names this tool's VIPORDER (PathGetter alone says VPHORDER, where no database is).
        /// </summary>
        [Fact]
        public void TheOrderModulesOpenThisToolsDatabase()
        {
            Assert.True(Download("10;").IsOk);

            Assert.Equal("VIPORDER", ToolServer.ConfigData.GetSysConfig("AppConfig", "Basic", "19"));
            Session modules = Jalrero.OrderCommon.Common.SessionHelper.GetSessionBySysId(19);
            Assert.NotNull(modules);
            Assert.Equal(1, modules.ExecuteScalarToInt("select count(0) from bill_order where ordercode='V1001'"));
        }

        /// <summary>
        /// Vipshop's goods come without a product id: a short title saved from 商品简称库 reaches every order product of the same merchant code.
        /// </summary>
        [Fact]
        public void AShortTitle_ReachesTheOrderProductsOfItsMerchantCode()
        {
            _market.Put("vip", "orders", "[" + Order("V1001", 10, 60) + "," + Order("V1005", 10, 70) + "]");
            Assert.True(Download("10;").IsOk);
            Bill_orderProduct product = _db.GetEntityListByWhere<Bill_orderProduct>("1=1").First();
            product.Shorttitle = "围";

            ObjectGetter.GetService<IManageShortTitleService>().Update(product);

            Assert.Equal(new[] { "围", "围" }, _db.GetEntityListByWhere<Bill_orderProduct>("1=1").Select(p => p.Shorttitle).ToArray());
            Assert.Equal("围", _db.GetFristEntityByWhere<Bill_itemShortName>("code={0}", "WJ-01").Itemshortname);
        }

        /// <summary>
        /// 打印多个运单号（拆单） of the list's menu: the LogisticsTmp module's split print, registered as the shell registers the tool folder,
        /// opened through the tool's own entry, run as the user runs it (two parcels, the printer, 立即打印) with the cainiao e-waybill
        /// template of a Taobao shop's subscription: each parcel gets its own number from the stand-in and its own slip.
        /// </summary>
        [Fact]
        public void SplitPrint_GivesEachParcelItsOwnCainiaoNumberAndSlip()
        {
            Assert.True(Download("10;").IsOk);
            Bill_order order = Orders().Single();
            ModuleTables();
            ContainerBuilderFactory.GetContainerBuilderFromAssebly(typeof(Jalrero.OrderCommon.LogisticsTmp.IPresenter.ILogisticsSplitSinglePrintPresenter).Assembly).Build(ObjectGetter.Container);
            _market.Put("taobao", "shops", "[{\"user_id\":7501,\"nick\":\"tb-cn\",\"type\":\"C\",\"session\":\"TOKEN-7501\"}]");
            _market.Put("taobao", "accounts", "[{\"ShipperCode\":\"YUNDA\",\"CustomerName\":\"tb-cn\",\"Balance\":10,\"Address\":{\"province\":\"浙江省\",\"city\":\"杭州市\",\"district\":\"西湖区\",\"detail\":\"文三路99号\"}}]");
            new Session().Insert(new Sys_shop { Sysid = 1, Name = "淘宝一号", Username = "tb-cn", UserId = 7501, Authcode = RijndaelCrypt.EncryptTo("TOKEN-7501"), R2_expires_in = DateTime.Now.AddDays(7) });
            Jalrero.OrderCommon.Common.DbEntity.Sys_shipTemplate template = new Jalrero.OrderCommon.Common.DbEntity.Sys_shipTemplate { ShipTemplateName = "系统-电子面单-韵达快递", Shipcompanyid = 12, Shipcompanyname = "系统-韵达快递", IsDzmd = true, Show = true, Modifytime = DateTime.Now };
            _db.Insert(template);
            ToolServer.ConfigData.SetUserConfig("AppConfig", "SplitDZMD", "LastTemplate", _db.GetFristEntityByWhere<Jalrero.OrderCommon.Common.DbEntity.Sys_shipTemplate>("shipTemplateName={0}", template.ShipTemplateName).Id.ToString());
            WriteTemplate(template.ShipTemplateName, "logisticsNo", "receiverName");
            EventHandler user = null;
            user = (sender, e) =>
            {
                System.Windows.Forms.Form view = System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().FirstOrDefault(f => f.Name == "LogisticsSplitSinglePrintView");
                if (view == null || !view.Visible || view.InvokeRequired) return;
                System.Windows.Forms.Application.Idle -= user;
                ((System.Windows.Forms.DataGridView)view.Controls.Find("dgvPrintInfo", true)[0]).Rows[0].Cells["SplitNums"].Value = 2;
                System.Windows.Forms.ComboBox printers = (System.Windows.Forms.ComboBox)view.Controls.Find("cmbPrinter", true)[0];
                if (printers.SelectedIndex < 0) printers.SelectedIndex = printers.Items.Add("打印机1");
                ((System.Windows.Forms.Button)view.Controls.Find("btnPrint", true)[0]).PerformClick();
            };
            System.Windows.Forms.Application.Idle += user;

            string text = PrintedFiles(() => ObjectGetter.GetPresenter<IPresenter.IOrdersPrintPresenter>().StartSplitLogisticsSingleView(new List<Bill_order> { order })).Single();

            string[] numbers = text.Split('\n').Where(l => l.Trim().StartsWith("logisticsNo = ")).Select(l => l.Trim().Substring("logisticsNo = ".Length)).ToArray();
            Assert.Equal(2, numbers.Distinct().Count());
            Assert.All(numbers, n => Assert.Contains(n, _market.Read("taobao", "waybills")));
            Assert.Contains("receiverName = 王五", text);
            Assert.Equal(numbers[1], _db.GetEntityByKey<Bill_order>(order.Id).Logisticsno);
        }

        /// <summary>
        /// Opening the list drops the orders of shops that are gone; the orders of this tool's (Vipshop) shops stay.
        /// </summary>
        [Fact]
        public void OpeningTheList_DropsOnlyTheOrdersOfShopsThatAreGone()
        {
            Assert.True(Download("10;").IsOk);
            _db.Insert(new Bill_order { Ordercode = "GONE-1", Shopid = _shopId + 100, State = 1, Modifytime = DateTime.Now });

            ObjectGetter.GetService<IOrderListService>().DelOrder();

            Assert.Equal(new[] { "V1001" }, Orders().Select(o => o.Ordercode).ToArray());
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
