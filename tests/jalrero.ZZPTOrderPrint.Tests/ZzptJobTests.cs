using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using jalrero.ZZPTOrderPrint.Common;
using jalrero.ZZPTOrderPrint.DbEntity;
using jalrero.ZZPTOrderPrint.DbEntity.Enum;
using jalrero.ZZPTOrderPrint.DbEntity.ViewEntity;
using jalrero.ZZPTOrderPrint.IPresenter;
using jalrero.ZZPTOrderPrint.IService;
using jalrero.ZZPTOrderPrint.Presenter;
using jalrero.ZZPTOrderPrint.View;
using Newtonsoft.Json.Linq;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.Tests;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using System.Windows.Forms;
using Renrafen.ToolBox.Tool;
using Xunit;

// The tool's CommonData, the shell's settings and container are shared: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace jalrero.ZZPTOrderPrint.Tests
{
    /// <summary>
    /// The tool's download and ship through its services as its registers join them in the shell's container, over the tool database that
    /// DB/zzptorder.sql makes, for an own-platform shop of the shell (its address shop.zzpt.example), against the marketplace stand-in.
    /// </summary>
    public sealed class ZzptJobTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "zzpt-" + Guid.NewGuid().ToString("N"));
        private readonly MarketSite _market = new MarketSite();
        private readonly Session _db;
        private readonly int _shopId;

        private class ZzptToolView : ToolViewBase
        {
            public override void InitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList) { needUpdateBaseDataTypeList = null; }
            public override void OpenTool() { }
            public override void CloseTool(bool beforeAppExit, out bool cancelClose, params string[] parms) { cancelClose = false; }
        }

        public ZzptJobTests()
        {
            ShellDatabase.Renew();
            ObjectGetter.Container = Renrafen.ToolBox.Program.BuildContainer();
            Renrafen.ToolBox.Presenter.ProgramPresenter.SetupDatabase();
            Renrafen.ToolBox.Presenter.ProgramPresenter.InitialToolServer();
            // as the shell's loader: the registers of the tool's folder, the tool's and the order modules' shipped with it
            foreach (Assembly module in new[] { typeof(CommonData).Assembly, typeof(Jalrero.OrderCommon.DeliveryTmp.Dao.InvoiceTmpDao).Assembly,
                typeof(Jalrero.OrderCommon.LogisticsTmp.Dao.ShipTemplateDao).Assembly, typeof(Jalrero.OrderCommon.DzmdInfo.Dao.LogisticsNoCountDao).Assembly })
            {
                ContainerBuilderFactory.GetContainerBuilderFromAssebly(module).Build(ObjectGetter.Container);
            }
            Directory.CreateDirectory(_dir);
            CommonData.Initial(new ZzptToolView { Code = "ZZPTORDER" }, "Data Source=" + Path.Combine(_dir, "nsdata.db"));
            typeof(Jalrero.OrderCommon.Common.CommonData).GetField("_commonToolCode", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, "ZZPTORDER");
            _db = new Session(DbTypeEnum.Sqlite, CommonData.ConnString);
            Sys_shop shop = new Sys_shop();
            shop.Sysid = 46;
            shop.Name = "自营店一号";
            shop.Authcode = RijndaelCrypt.EncryptTo("ZZ-USER-1");
            shop.Appsecret = RijndaelCrypt.EncryptTo("ZZ-KEY-1");
            shop.Shopshowurl = "http://shop.zzpt.example/api";
            shop.OrderDeadLine = DateTime.Now.AddDays(30);
            Session shellDb = new Session();
            shellDb.Insert(shop);
            _shopId = shellDb.GetFristEntityByWhere<Sys_shop>("name={0}", "自营店一号").Id;
            _market.Put("zzpt", "shops", "[{\"appKey\":\"ZZ-KEY-1\",\"userId\":\"ZZ-USER-1\",\"name\":\"自营店一号\"}]");
            _market.Put("zzpt", "orders", "[" + Order("Z5001", 0, 30) + "," + Order("Z5002", 1, 20) + "," + Order("Z5003", 0, 60 * 24 * 3) + "]");
        }

        private static string Order(string sn, int deliver, int minutesAgo)
        {
            string time = DateTime.Now.AddMinutes(-minutesAgo).ToString("yyyy-MM-dd HH:mm:ss");
            return "{\"userId\":\"ZZ-USER-1\",\"Sn\":\"" + sn + "\",\"Deliver\":" + deliver + ",\"CreateTime\":\"" + time + "\",\"PayTime\":\"" + time +
                   "\",\"Amount\":29.9,\"ShipFee\":5,\"BuyerName\":\"买家" + sn + "\",\"ReceiverName\":\"张三\",\"ReceiverMobile\":\"13800000000\"," +
                   "\"Province\":\"浙江省\",\"City\":\"杭州市\",\"District\":\"西湖区\",\"Address\":\"文三路100号\",\"Memo\":\"尽快发货\"," +
                   "\"Items\":[{\"GoodsId\":\"88\",\"GoodsName\":\"保温杯\",\"SkuName\":\"白色\",\"Num\":1,\"Price\":24.9,\"OuterId\":\"BWB-1\"}]}";
        }

        private DownloadMessage Download(string state, int days = 1)
        {
            return ObjectGetter.GetService<IDownloadOfOrderDetailService>().Download(new OrderConditionEntity
            {
                ShopId = _shopId,
                State = state,
                StartTime = DateTime.Now.AddDays(-days),
                EndTime = DateTime.Now,
                CreateOrUpdate = DownloadTypeEnum.新订单.ToString()
            });
        }

        [Fact]
        public void Download_SavesTheShopsOrdersOfTheAskedDeliveryStateInTheSpan_WithTheirLines()
        {
            DownloadMessage message = Download("0;");

            Assert.True(message.IsOk, message.ErrorMessage);
            Bill_order order = _db.GetEntityListByWhere<Bill_order>("1=1").Single();
            Assert.Equal("Z5001", order.Ordercode);
            Assert.Equal((int)OrderStateEnum.待发货, order.State);
            Assert.Equal("浙江省 杭州市 西湖区", order.Receiverdistrict);
            Assert.Equal(29.9m, order.Payment);
            Bill_orderProduct product = _db.GetEntityListByWhere<Bill_orderProduct>("bill_order_id={0}", order.Id).Single();
            Assert.Equal("保温杯", product.Productname);
            Assert.Equal(24.9m, product.Price);
        }

        [Fact]
        public void Ship_SendsTheWaybill_WhichTheShopMarksShipped_AndTheOrderIsShippedHere_ButAShippedOrderIsRefused()
        {
            Assert.True(Download("0;").IsOk);
            Bill_order order = _db.GetEntityListByWhere<Bill_order>("1=1").Single();
            order.Logisticscompanyid = 2;
            order.Logisticsno = "STO0001";
            _db.UpdateByKey(order);
            IBatchSendItemService ship = ObjectGetter.GetService<IBatchSendItemService>();
            List<SendItemStateEntity> result = Ship(ship, order.Id);

            Assert.True(result.Single().Success, result.Single().Errors);
            Assert.Equal((int)OrderStateEnum.已发货, _db.GetEntityByKey<Bill_order>(order.Id).State);
            JToken shipped = JArray.Parse(_market.Read("zzpt", "orders")).Single(o => (string)o["Sn"] == "Z5001");
            Assert.Equal(1, (int)shipped["Deliver"]);
            Assert.Equal("STO0001", (string)shipped["DeliverSn"]);

            // the shop refuses a second ship of the same order, and its own message comes back
            List<SendItemStateEntity> again = Ship(ObjectGetter.GetService<IBatchSendItemService>(), order.Id);
            Assert.False(again.Single().Success);
            Assert.Contains("已发货", again.Single().Errors);
        }

        private static List<SendItemStateEntity> Ship(IBatchSendItemService ship, int orderId)
        {
            List<SendItemStateEntity> result = null;
            System.Threading.ManualResetEvent finished = new System.Threading.ManualResetEvent(false);
            ship.SendItemFinished += states => { result = states; finished.Set(); };
            ship.SendItem(ship.GetNeedSendItemOrderList(new[] { orderId }));
            DateTime deadline = DateTime.Now.AddSeconds(20);
            while (!finished.WaitOne(50) && DateTime.Now < deadline)
            {
                System.Windows.Forms.Application.DoEvents();
            }
            Assert.NotNull(result);
            return result;
        }

        private Bill_order Downloaded(string sn)
        {
            return _db.GetFristEntityByWhere<Bill_order>("ordercode={0}", sn);
        }

        /// <summary>
        /// The tool opens as the shell opens it (the type that derives directly from ToolViewBase, initialised and opened: ToolPresenter → its
        /// start presenter → the order list, its database DB/nsdata.sdf beside the tool); the list's presenter downloads the chosen shop's
        /// orders and lists them by its conditions (list 待发货 1 / 已发货 2, the last days, the key word, the shop), newest first, or by the
        /// columns 排序设置 keeps, a column the orders have not being left out.
        /// </summary>
        [Fact]
        public void TheToolOpensOnItsOrderList_WhoseConditionsAndSortSettingListTheDownloadedOrders()
        {
            Type start = typeof(CommonData).Assembly.GetTypes().First(t => t.BaseType == typeof(ToolViewBase));
            ToolViewBase toolView = (ToolViewBase)Activator.CreateInstance(start);
            toolView.Code = "ZZPTORDER";
            toolView.Caption = "自主平台";
            IList<ToolBaseDataTypeEnum> baseData;
            toolView.InitialTool(out baseData);
            toolView.OpenTool();

            Assert.IsType<OrderListView>(toolView.GetCurrentDisplayView());
            Assert.Contains("DB\\nsdata.sdf", CommonData.ConnString);
            Assert.True(File.Exists(Path.Combine(AppConfig.CurrentDomainDirectory, "DB", "nsdata.sdf")));
            IOrderListPresenter list = ObjectGetter.GetPresenter<IOrderListPresenter>();
            Assert.Contains(list.GetAllShopWithImage(), shop => shop.Value == _shopId.ToString());
            Assert.Equal(new[] { "SY", "DFH", "YFH" }, list.GetBillGrids().Select(g => g.Gridcode));
            DownloadMessage message = list.DownloadOrder(new OrderConditionEntity { ShopId = _shopId, State = "", StartTime = DateTime.Now.AddDays(-5), EndTime = DateTime.Now, CreateOrUpdate = DownloadTypeEnum.新订单.ToString() });
            Assert.True(message.IsOk, message.ErrorMessage);

            Func<int, int, string, int, string[]> codes = (shop, state, key, days) => list.SearchColumnsAndData(new OrderListSearchConditionEntity
            {
                shopId = shop, orderState = state, printState = -1, keyWord = key, orderTimeValue = days
            }).Select(o => o.Ordercode).ToArray();
            Assert.Equal(new[] { "Z5001", "Z5003" }, codes(_shopId, (int)OrderStateEnum.待发货, "", -1));
            Assert.Equal(new[] { "Z5002" }, codes(0, (int)OrderStateEnum.已发货, null, -1));
            Assert.Equal(new[] { "Z5001" }, codes(0, (int)OrderStateEnum.待发货, "", 1));
            Assert.Equal(new[] { "Z5003" }, codes(0, -1, "5003", -1));
            Assert.Empty(codes(_shopId + 1, -1, "", -1));

            ObjectGetter.GetPresenter<IBillOrderSortSettingPresenter>().SaveColumns("nosuchcolumn,ordercode", "DESC");
            Assert.Equal(new[] { "Z5003", "Z5001" }, codes(0, (int)OrderStateEnum.待发货, "", -1));
            ObjectGetter.GetPresenter<IBillOrderSortSettingPresenter>().SaveColumns("ordercode", "ASC");
            Assert.Equal(new[] { "Z5001", "Z5002", "Z5003" }, codes(0, -1, "", -1));
        }

        /// <summary>
        /// 添加网店 → 自主平台 (the shell's set-up that the list's 添加网店 opens): the vendor lists the platforms it serves, the seller's login at
        /// the chosen one gives the seller id that the shop keeps as its authorization (a wrong password answers the platform's reason), and
        /// the shop is saved with the platform's address, where the tool's calls go.
        /// </summary>
        [Fact]
        public void AddShop_ListsTheVendorsPlatforms_AndSavesTheShopWithTheSellerIdOfItsLogin()
        {
            _market.Put("zzpt", "shops", "[{\"appKey\":\"ZZ-KEY-2\",\"userId\":\"ZZ-USER-2\",\"name\":\"自营店二号\",\"userName\":\"seller2\",\"password\":\"pw2\"}]");
            _market.Put("zzpt", "platforms", "[{\"PlatName\":\"自营商城\",\"AppKey\":\"ZZ-KEY-2\",\"ApiDomain\":\"http://shop2.zzpt.example/api\",\"Status\":3,\"PayType\":1,\"ServiceCode\":\"ZZ-SVC\",\"ServiceId\":7001}]");
            Assembly shell = Assembly.Load("Renrafen.ToolBox");
            Type shopService = shell.GetType("Renrafen.ToolBox.IService.IShopService");
            object service = typeof(ObjectGetter).GetMethod("GetServiceByName").MakeGenericMethod(shopService).Invoke(null, new object[] { "ShopService_ZZPT" });

            ZZPTSDK.response.UserInfoResponse platform = ((ZZPTSDK.response.UserInfosGetResponse)service.GetType().GetMethod("GetZZPTSysList").Invoke(service, null)).responseList.Single();
            object[] login = { platform.ApiDomain, "seller2", "wrong", platform.AppKey, null };
            Assert.Equal(string.Empty, service.GetType().GetMethod("CheckedLogin").Invoke(service, login));
            Assert.Equal("账号或密码错误", login[4]);
            login = new object[] { platform.ApiDomain, "seller2", "pw2", platform.AppKey, null };
            string authCode = (string)service.GetType().GetMethod("CheckedLogin").Invoke(service, login);
            Assert.Equal("ZZ-USER-2", authCode);

            object shop = Activator.CreateInstance(shell.GetType("Renrafen.ToolBox.ViewEntity.ShopViewEntity"), true);
            foreach (KeyValuePair<string, object> value in new Dictionary<string, object> { { "Acount", "seller2" }, { "ShopName", "自营商城seller2" }, { "AwsSecret", "pw2" },
                { "SysId", 46 }, { "AuthCode", authCode }, { "AppSecret", platform.AppKey }, { "ServiceCode", platform.ServiceCode }, { "ApiDomain", platform.ApiDomain } })
            {
                shop.GetType().GetProperty(value.Key).SetValue(shop, value.Value, null);
            }
            Assert.Equal(string.Empty, shopService.GetMethod("CheckShop").Invoke(service, new[] { shop }));
            shopService.GetMethod("InserOrUpdateShop").Invoke(service, new[] { shop });

            Sys_shop saved = new Session().GetFristEntityByWhere<Sys_shop>("name={0}", "自营商城seller2");
            Assert.Equal(46, saved.Sysid);
            Assert.Equal("http://shop2.zzpt.example/api", saved.Shopshowurl);
            Assert.Equal("ZZ-USER-2", RijndaelCrypt.DecryptTo(saved.Authcode));
        }

        /// <summary>
        /// 修改备注: the note and flag are kept in the tool's orders (the own platform has no note call), and the list shows them.
        /// </summary>
        [Fact]
        public void SellerNoteAndFlag_AreKeptInTheToolsOrders()
        {
            Assert.True(Download("0;").IsOk);
            IOrderListPresenter list = ObjectGetter.GetPresenter<IOrderListPresenter>();
            list.OnBatchEditSellerNote(new[] { Downloaded("Z5001").Id }, "call first", (int)RemarkColorEnum.Red);

            Assert.Equal("call first", Downloaded("Z5001").Orderremark);
            Assert.Equal((int)RemarkColorEnum.Red, Downloaded("Z5001").Orderremarkflag);
            Assert.Null((string)JArray.Parse(_market.Read("zzpt", "orders")).Single(o => (string)o["Sn"] == "Z5001")["SellerMemo"]);
        }

        /// <summary>
        /// A Grid++Report template of the order modules' folder (Tool/ORDERCOMMON/Report, where the print services load it by name).
        /// </summary>
        private static void WriteTemplate(string name, params string[] fields)
        {
            string dir = Path.Combine(AppConfig.CurrentDomainDirectory, "Tool", "ORDERCOMMON", "Report");
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, name + ".grf"), "<Report><DetailGrid>" + string.Concat(fields.Select(f => "<Field Name=\"" + f + "\" DBFieldName=\"" + f + "\"/>")) + "</DetailGrid></Report>");
        }

        /// <summary>
        /// The files that a print job added to the program folder's Print/.
        /// </summary>
        private static string[] PrintedBy(Action job)
        {
            string dir = Path.Combine(AppConfig.CurrentDomainDirectory, "Print");
            Directory.CreateDirectory(dir);
            string[] before = Directory.GetFiles(dir);
            job();
            return Directory.GetFiles(dir).Except(before).OrderBy(f => f).Select(File.ReadAllText).ToArray();
        }

        /// <summary>
        /// 打印发货单: each order's note carries its lines, its receiver and the short title kept for its product (商品简称), under a print
        /// number of its own (the user's running number) or, merged, one per receiver; a printed order is marked so and keeps its number.
        /// </summary>
        [Fact]
        public void PrintDelivery_PrintsEachOrdersLinesUnderItsPrintNumber_WithTheProductsShortTitle()
        {
            Assert.True(Download("", 5).IsOk);
            WriteTemplate("自营发货单", "saleCheckCode", "ordernos", "receiverName", "itemName", "itemShortName", "nums");
            IOrderListPresenter list = ObjectGetter.GetPresenter<IOrderListPresenter>();
            Bill_orderProduct product = _db.GetEntityListByWhere<Bill_orderProduct>("1=1").First();
            list.SaveProductShortName(new Bill_itemShortName { Itemname = product.Productname, Onlinekey = product.Productonlinekey, Itemshortname = "杯" }, false);
            ToolServer.ConfigData.SetUserConfig("AppConfig", "Basic", "DeliverPrintNo", "000000041");

            string text = PrintedBy(() => list.PrintDelivery(new List<Bill_order> { Downloaded("Z5001") }, "打印机1", "自营发货单", false)).Single();

            Assert.Contains("Printer: 打印机1", text);
            Assert.Contains("saleCheckCode = 000000042", text);
            Assert.Contains("ordernos = Z5001", text);
            Assert.Contains("receiverName = 张三", text);
            Assert.Contains("itemName = 保温杯", text);
            Assert.Contains("itemShortName = 杯", text);
            Assert.Equal(1, Downloaded("Z5001").Isdeliveryprinted);
            Assert.Equal("000000042", Downloaded("Z5001").Deliveryprintno);

            // merged: the printed order keeps its number, the two others of the same receiver share the next one
            text = PrintedBy(() => ObjectGetter.GetPresenter<IOrdersPrintPresenter>().DeliveryPrinted(new List<Bill_order> { Downloaded("Z5001"), Downloaded("Z5002"), Downloaded("Z5003") }, true, "打印机1", "自营发货单", false)).Single();
            Assert.Contains("saleCheckCode = 000000042", text);
            Assert.Contains("saleCheckCode = 000000043", text);
            Assert.Contains("ordernos = Z5002,Z5003", text);
            Assert.DoesNotContain("000000044", text);
        }

        /// <summary>
        /// Runs a job that opens modal windows as the user: each step handles the first open window it recognises, in turn; the messages
        /// of the job's workers are run until every step is done.
        /// </summary>
        private static void AsUser(Action job, params Func<Form, bool>[] steps)
        {
            int next = 0;
            System.Windows.Forms.Timer user = new System.Windows.Forms.Timer { Interval = 100 };
            user.Tick += delegate
            {
                Form form = next < steps.Length ? Application.OpenForms.Cast<Form>().FirstOrDefault(steps[next]) : null;
                if (form != null)
                {
                    next++;
                }
            };
            user.Start();
            try
            {
                job();
                DateTime deadline = DateTime.Now.AddSeconds(30);
                while (next < steps.Length && DateTime.Now < deadline)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(20);
                }
            }
            finally
            {
                user.Stop();
            }
            Assert.Equal(steps.Length, next);
        }

        /// <summary>
        /// A step that closes a message box whose text holds the given words, keeping its text.
        /// </summary>
        private static Func<Form, bool> Message(string words, List<string> shown)
        {
            return form =>
            {
                FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                string message = text == null ? null : (string)text.GetValue(form);
                if (message == null || !message.Contains(words))
                {
                    return false;
                }
                shown.Add(message);
                form.Close();
                return true;
            };
        }

        private static IEnumerable<Control> All(Control parent)
        {
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));
        }

        /// <summary>
        /// 打印快递单 (the print dialog as the user fills it: the 圆通速递 template, 自动生成运单号 from a typed number): each order gets the
        /// template's courier and the next waybill number, is kept as printed, and its slip carries its receiver; 发货 then sends it.
        /// </summary>
        [Fact]
        public void PrintExpressSlip_GivesEachOrderTheNextWaybillOfTheTemplatesCourier_AndPrintsIt()
        {
            Assert.True(Download("", 5).IsOk);
            WriteTemplate("圆通速递", "receiverName", "receiverAddress", "receiverMobile");
            IOrderListPresenter list = ObjectGetter.GetPresenter<IOrderListPresenter>();
            string[] printed = null;

            AsUser(() => printed = PrintedBy(() => list.PrintLogistics(new List<Bill_order> { Downloaded("Z5001"), Downloaded("Z5003") })), form =>
            {
                if (!(form is LogisticsSinglePrintView))
                {
                    return false;
                }
                ComboBox template = All(form).OfType<ShipTmpAndLogisticNoView>().SelectMany(All).OfType<ComboBox>().First();
                template.SelectedItem = template.Items.Cast<Jalrero.OrderCommon.Common.DbEntity.Sys_shipTemplate>().Single(t => t.ShipTemplateName == "圆通速递");
                All(form).OfType<ShipTmpAndLogisticNoView>().SelectMany(All).OfType<TextBox>().Single().Text = "YT1000000001";
                All(form).OfType<Button>().Single(b => b.Text == "打印").PerformClick();
                return true;
            });

            Assert.Contains("receiverName = 张三", printed.Single());
            Assert.Equal("YT1000000001", Downloaded("Z5001").Logisticsno);
            Assert.Equal("YT1000000002", Downloaded("Z5003").Logisticsno);
            Assert.Equal("圆通速递", Downloaded("Z5003").Logisticscompany);
            Assert.Equal(1, Downloaded("Z5003").Islogisticsprinted);

            List<string> shown = new List<string>();
            AsUser(() => list.OnBatchSendItem(0, new List<Bill_order> { Downloaded("Z5003") }), Message("成功发货1个订单", shown));
            JToken shipped = JArray.Parse(_market.Read("zzpt", "orders")).Single(o => (string)o["Sn"] == "Z5003");
            Assert.Equal(1, (int)shipped["Deliver"]);
            Assert.Equal("YT1000000002", (string)shipped["DeliverSn"]);
            Assert.Equal((int)OrderStateEnum.已发货, Downloaded("Z5003").State);
        }

        /// <summary>
        /// 发货 with no order of the selection waiting to be shipped is refused with the tool's own message, and nothing is sent.
        /// </summary>
        [Fact]
        public void ShipWithoutAWaitingOrder_ShowsTheToolsMessage()
        {
            List<string> shown = new List<string>();
            AsUser(() => ObjectGetter.GetPresenter<IOrderListPresenter>().OnBatchSendItem(2, new List<Bill_order>()), Message("没有可以发货的订单", shown));
            Assert.Equal("所选订单中没有可以发货的订单（2个订单不是待发货订单）。", shown.Single());
        }

        /// <summary>
        /// 导出订单: one row per order line with the chosen export fields by their names (设置导出列 hides or orders them).
        /// </summary>
        [Fact]
        public void Export_WritesEachLineOfTheChosenOrdersUnderTheChosenFields()
        {
            Assert.True(Download("0;").IsOk);
            IExportOrderPresenter export = ObjectGetter.GetPresenter<IExportOrderPresenter>();
            IList<Bill_exportField> fields = ObjectGetter.GetService<IExportOrderService>().GetAllExportField();
            export.SaveExportField(fields.Where(f => f.Fieldname != "订单编号" && f.Fieldname != "商品名称" && f.Fieldname != "店铺名称").ToList(),
                fields.Where(f => f.Fieldname == "商品名称" || f.Fieldname == "订单编号" || f.Fieldname == "店铺名称").Reverse().ToList());
            export.ExportOrderIdList = new[] { Downloaded("Z5001").Id };

            System.Data.DataTable table = export.GetExportOrderTable();

            Assert.Equal(new[] { "商品名称", "店铺名称", "订单编号" }, table.Columns.Cast<System.Data.DataColumn>().Select(c => c.ColumnName));
            Assert.Equal(new object[] { "保温杯", "自营店一号", "Z5001" }, table.Rows.Cast<System.Data.DataRow>().Single().ItemArray);
        }

        /// <summary>
        /// 删除历史订单: the shop's orders placed before the deadline go with their lines, the later ones stay.
        /// </summary>
        [Fact]
        public void DeleteHistory_RemovesTheShopsOrdersBeforeTheDeadline_WithTheirLines()
        {
            Assert.True(Download("", 5).IsOk);
            IBatchDeleteOrderListService delete = ObjectGetter.GetService<IBatchDeleteOrderListService>();
            System.Threading.ManualResetEvent finished = new System.Threading.ManualResetEvent(false);
            delete.UpdateFinished += (count, info) => finished.Set();

            delete.DeleteOrderList(delete.GetOrderList(DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd HH:mm:ss"), _shopId));

            DateTime deadline = DateTime.Now.AddSeconds(20);
            while (!finished.WaitOne(50) && DateTime.Now < deadline)
            {
                Application.DoEvents();
            }
            Assert.Null(Downloaded("Z5003"));
            Assert.Equal(new[] { "Z5001", "Z5002" }, _db.GetEntityListByWhere<Bill_order>("1=1 order by ordercode").Select(o => o.Ordercode));
            Assert.Equal(2, _db.GetEntityListByWhere<Bill_orderProduct>("1=1").Count);
        }

        /// <summary>
        /// The settings dialogs: 列表字段设置 sets the columns a list shows, 发货单模板管理 adds a template based on a system one, and its
        /// 打印效果设置 the number of copies, each printed as its own numbered copy.
        /// </summary>
        [Fact]
        public void Settings_SetTheListsColumns_TheDeliveryTemplates_AndTheCopiesEachNoteIsPrintedIn()
        {
            IColumnShowsSetPresenter columns = ObjectGetter.GetPresenter<IColumnShowsSetPresenter>();
            IList<Bill_gridColumn> shown;
            columns.GetColumns("DFH", out shown);
            columns.InsertOrUpdateOrDelete(shown.Where(c => c.Columncode != "buyerNick").ToList(), "DFH");
            Assert.DoesNotContain(ObjectGetter.GetPresenter<IOrderListPresenter>().GetGridColumns("DFH"), c => c.Columncode == "buyerNick");
            Assert.Contains(ObjectGetter.GetPresenter<IOrderListPresenter>().GetGridColumns("SY"), c => c.Columncode == "buyerNick");

            IInvoiceTemplateManagePresenter templates = ObjectGetter.GetPresenter<IInvoiceTemplateManagePresenter>();
            Jalrero.OrderCommon.Common.DbEntity.Sys_invoiceTmp baseTemplate = templates.GetBaseTemplate().First(t => t.Tmpname == "发货单");
            templates.Save(new Jalrero.OrderCommon.Common.DbEntity.Sys_invoiceTmp { Tmpname = "自营发货单", Basetmpid = baseTemplate.Id, Basetmpname = baseTemplate.Tmpname, Show = true, Modifytime = DateTime.Now });
            Assert.Contains(ObjectGetter.GetPresenter<IOrderListPresenter>().GetAllInvoiceTem(), t => t.Tmpname == "自营发货单");

            InvoiceBillPrintSettingEntity settings = templates.OnGetSettings();
            settings.printCopies = "2";
            settings.copyTitle2 = "存根联";
            templates.SaveSettings(settings);
            Assert.True(Download("0;").IsOk);
            WriteTemplate("自营发货单", "ordernos", "copy", "memoBox");
            string text = PrintedBy(() => ObjectGetter.GetPresenter<IOrderListPresenter>().PrintDelivery(new List<Bill_order> { Downloaded("Z5001") }, "打印机1", "自营发货单", false)).Single();
            Assert.Contains("copy = 1", text);
            Assert.Contains("copy = 2", text);
            Assert.Contains("memoBox = 存根联", text);
        }

        /// <summary>
        /// The JD e-waybill (京东快递) of the print: a group of orders gets one number that JD hands out for the merchant code of the chosen
        /// JD shop, kept by JD as handed out; a group one of whose orders holds a number already keeps it for all, and asks none.
        /// </summary>
        [Fact]
        public void JdExpress_TakesOneWaybillPerGroupFromJdForTheMerchantCode_AndAGroupWithANumberKeepsIt()
        {
            Assert.True(Download("", 5).IsOk);
            _market.Put("jd", "shops", "[{\"vender_id\":8001,\"pin\":\"jd-pin\",\"shop_name\":\"京东店\",\"access_token\":\"JD-TOKEN-8001\"}]");
            _market.Put("jd", "customers", "[{\"customerCode\":\"010K0001\",\"vender_id\":8001,\"prefix\":\"JDV\",\"next\":7,\"provinces\":[\"浙江\"]}]");
            // the JD settings that the login reads into the shell's cache
            Type jdAppInfo = Assembly.Load("Renrafen.ToolBox").GetType("Renrafen.ToolBox.Service.Cache.JDAppInfo");
            jdAppInfo.GetProperty("RequestUrl", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, AppConfig.GetConfig("AppConfig", "Jingdong", "requestUrl"), null);
            Sys_shop jdShop = new Sys_shop { Sysid = 9, Name = "京东店", Username = "jd-pin", Remark = "SOP", Authcode = RijndaelCrypt.EncryptTo("JD-TOKEN-8001") };
            int jdShopId = new Session().Insert(jdShop).Id;
            OrdersPrintPresenter print = (OrdersPrintPresenter)ObjectGetter.GetPresenter<IOrdersPrintPresenter>();
            string error;

            IList<Bill_order> group = print.GetLogisticsJD(new List<Bill_order> { Downloaded("Z5001"), Downloaded("Z5003") }, jdShopId, "010K0001", out error, true);

            Assert.Equal(string.Empty, error);
            Assert.Equal(new[] { "JDV0000000007", "JDV0000000007" }, group.Select(o => o.Logisticsno));
            Assert.True(group.All(o => o.Islogisticsprinted == 1 && o.CN_ShopID == jdShopId));
            Assert.Equal("JDV0000000007", (string)JArray.Parse(_market.Read("jd", "waybills")).Single()["deliveryId"]);

            Bill_order numbered = Downloaded("Z5002");
            numbered.Logisticsno = "JDV0000000005";
            group = print.GetLogisticsJD(new List<Bill_order> { Downloaded("Z5001"), numbered }, jdShopId, "010K0001", out error, false);
            Assert.Equal(new[] { "JDV0000000005", "JDV0000000005" }, group.Select(o => o.Logisticsno));
            Assert.Single(JArray.Parse(_market.Read("jd", "waybills")));

            print.GetLogisticsJD(new List<Bill_order> { Downloaded("Z5001") }, jdShopId, "NO-SUCH-CODE", out error, false);
            Assert.Equal("获取电子面单号失败", error);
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
