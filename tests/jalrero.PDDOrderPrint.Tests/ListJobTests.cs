using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Autofac;
using jalrero.PDDOrderPrint.Common;
using jalrero.PDDOrderPrint.DbEntity;
using jalrero.PDDOrderPrint.DbEntity.ViewEntity;
using jalrero.PDDOrderPrint.IPresenter;
using jalrero.PDDOrderPrint.IService;
using jalrero.PDDOrderPrint.View;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Tool.SysAPI;
using Xunit;

namespace jalrero.PDDOrderPrint.Tests
{
    /// <summary>
    /// What the shell hands the tool through ToolServer: its one Pinduoduo shop (ShopData), the settings at their defaults (ConfigData; the user's
    /// settings kept from the start on), the platform time (Taobao), the courier's Pinduoduo code (its id here, named 中通快递) and the shell's Pinduoduo
    /// calls (PDD.NewOrder): the ship, the order, its status and the shop's address list are sent to the stand-in with the shop's token, the provinces (BaseData) are none, the others (and the use counts, RenrafenData) answer nothing here.
    /// </summary>
    internal class Shell : RealProxy
    {
        private static readonly Sys_shop Shop = new Sys_shop { Id = 1, Name = "pdd9001", Sysid = 26, UserId = 9001, Appkey = "t9001" };
        private static readonly Dictionary<string, string> UserConfig = new Dictionary<string, string>();

        private Shell(Type type) : base(type) { }

        public static void Start()
        {
            UserConfig.Clear();
            ToolServer.ShopData = (IShopData)new Shell(typeof(IShopData)).GetTransparentProxy();
            ToolServer.ConfigData = (IConfigData)new Shell(typeof(IConfigData)).GetTransparentProxy();
            ToolServer.Taobao = (IAPITaobao)new Shell(typeof(IAPITaobao)).GetTransparentProxy();
            ToolServer.PDD = (IAPIPDD)new Shell(typeof(IAPIPDD)).GetTransparentProxy();
            ToolServer.BaseData = (IBaseData)new Shell(typeof(IBaseData)).GetTransparentProxy();
            ToolServer.RenrafenData = (IRenrafenData)new Shell(typeof(IRenrafenData)).GetTransparentProxy();
        }

        public override IMessage Invoke(IMessage msg)
        {
            IMethodCallMessage call = (IMethodCallMessage)msg;
            object result;
            switch (call.MethodName)
            {
                // its shop answers for the Pinduoduo (26) and JD (9, the merchant-code window's) platforms, no other
                case "GetShopsBySys": result = ((int[])call.Args[0]).Any(p => p == 26 || p == 9) ? new List<Sys_shop> { Shop } : new List<Sys_shop>(); break;
                case "GetAddressBySysIdAndParentId": result = new List<Sys_sysAddress>(); break;
                case "GetShopBeanImgsBySys": result = new List<BeanWithImg> { new BeanWithImg { Name = Shop.Name, Value = Shop.Id.ToString() } }; break;
                case "GetShopById": result = (int)call.Args[0] == Shop.Id ? Shop : null; break;
                case "GetUserConfig": result = UserConfig.TryGetValue(string.Join("/", call.Args.Take(3)), out string value) ? value : call.Args[3]; break;
                case "GetSysConfig": result = call.Args[3]; break;
                case "SetUserConfig": UserConfig[string.Join("/", call.Args.Take(3))] = (string)call.Args[3]; result = null; break;
                case "get_TaobaoTime": result = DateTime.Now; break;
                case "get_NewOrder": result = new Shell(typeof(IAPINewPDDOrder)).GetTransparentProxy(); break;
                case "ConvertShipCompanyBySysId": result = new Sys_sysShipCompany { Value = call.Args[0].ToString(), Name = "中通快递" }; break;
                case "OrderGet": result = Market().Execute((OBLALIA.Request.OrderGetRequest)call.Args[0]); break;
                case "SendGood": result = Market().Execute((OBLALIA.Request.SendGoodRequest)call.Args[0]); break;
                case "GetOrderStatus": result = Market().Execute((OBLALIA.Request.GetOrderStatusRequest)call.Args[0]); break;
                case "PddOpenWaybillTypeReport": result = Market().Execute((OBLALIA.Request.PddOpenWaybillTypeReportRequest)call.Args[0]); break;
                case "RefundAddressListGet": result = Market().Execute((OBLALIA.Request.RefundAddressListGetRequest)call.Args[0]); break;
                case "PddWaybillCancel": result = Market().Execute((OBLALIA.Request.dzmd.PddWaybillCancelRequest)call.Args[0]); break;
                default: if (call.MethodBase.DeclaringType == typeof(IAPINewPDDOrder) || call.MethodBase.DeclaringType == typeof(IBaseData) || call.MethodBase.DeclaringType == typeof(IRenrafenData)) { result = null; break; } throw new NotSupportedException(call.MethodName);
            }
            return new ReturnMessage(result, null, 0, call.LogicalCallContext, call);
        }

        private static OBLALIA.PDDClient Market()
        {
            return new OBLALIA.PDDClient("http://relay.vendor.example/Handlers/DefaultPDDClientHandler.ashx", "key", "secret", Shop.Appkey, string.Empty);
        }
    }

    public partial class ListJobTests
    {
        /// <summary>
        /// The tool's order database as the tool opens it (CommonData.Initial, its upgrade script, three orders of shop 1), and the container that
        /// the registers of the tool and of the modules it ships fill, as the shell's tool loading fills it.
        /// </summary>
        private static Session OpenToolDb(string dir)
        {
            ObjectGetter.Container = new Container();
            foreach (string file in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "*.dll")
                .Where(f => Path.GetFileName(f).StartsWith("Jalrero.OrderCommon.") || Path.GetFileName(f) == "jalrero.PDDOrderPrint.dll"))
            {
                ContainerBuilderFactory.GetContainerBuilderFromAssebly(Assembly.Load(AssemblyName.GetAssemblyName(file))).Build(ObjectGetter.Container);
            }
            Directory.CreateDirectory(dir);
            CommonData.Initial(new ToolView { Code = "PDDORDER" }, "Data source=" + Path.Combine(dir, "nsdata.sdf"));
            Session db = new Session(DbTypeEnum.Sqlite, CommonData.ConnString);
            XmlDocument xml = new XmlDocument();
            xml.LoadXml(UpdateDbSql.GetUpdateSql(0));
            foreach (XmlNode sql in xml.SelectNodes("root/version/sql"))
            {
                db.ExecuteNonQuery(sql.InnerText.Trim());
            }
            db.ReloadDbSchema();
            foreach (string code in new[] { "A1", "A2", "A3" })
            {
                db.Insert(new Bill_order { Ordercode = code, Shopid = 1, State = 1, Isdelete = 0, Remark = "旧" });
            }
            return db;
        }

        /// <summary>
        /// The shell started, and as the tool's ToolPresenter does with CommonData.Initial("ORDERCOMMON"): the order modules' database (here the
        /// tool's) with their tables, and the tool's short-name table.
        /// </summary>
        private static void StartWithOrderModules(Session db)
        {
            Shell.Start();
            Type common = typeof(Jalrero.OrderCommon.Common.CommonData);
            common.GetField("_commonToolCode", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, "ORDERCOMMON");
            ToolServer.SetDdConnString("ORDERCOMMON", CommonData.ConnString);
            XmlDocument xml = new XmlDocument();
            xml.LoadXml((string)common.Assembly.GetType("Jalrero.OrderCommon.Common.UpdateDbSql").GetMethod("GetUpdateSql", Type.EmptyTypes).Invoke(null, null));
            foreach (XmlNode sql in xml.SelectNodes("root/version/sql"))
            {
                try
                {
                    db.ExecuteNonQuery(sql.InnerText.Trim());
                }
                catch (System.Data.SQLite.SQLiteException)
                {
                    // a column that the tool's own script made already
                }
            }
            ObjectGetter.GetService<IToolService>().CreateSkuShortName();
        }

        private static void Close(string dir)
        {
            System.Data.SQLite.SQLiteConnection.ClearAllPools();
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// 下载订单 → 仅下载全部待发货订单 (the download service by the name the download dialog asks for, "Create"): the waiting orders that the
        /// tool's relay (pddApi.ashx, reached through the program's proxy setting) holds for the shop's mall are saved with their products;
        /// a second download updates them.
        /// </summary>
        [Fact]
        public void DownloadSavesTheWaitingOrdersThatTheRelayHoldsForTheShop()
        {
            string dir = Path.Combine(Path.GetTempPath(), "pddorder-" + Guid.NewGuid().ToString("N"));
            IWebProxy proxy = WebRequest.DefaultWebProxy;
            using (Renrafen.Tests.MarketSite site = new Renrafen.Tests.MarketSite())
            {
                try
                {
                    string address = "\"receiver_phone\":\"13800000000\",\"province\":\"浙江省\",\"city\":\"杭州市\",\"town\":\"西湖区\",\"address\":\"文三路1号\",\"remark\":\"\",\"buyer_memo\":\"\",\"gift_list\":[],\"extra_delivery_list\":[]";
                    site.Put("pdd", "shops", "[{\"owner_id\":\"9001\",\"owner_name\":\"pddshop\",\"code\":\"c9001\",\"access_token\":\"t9001\",\"refresh_token\":\"r9001\"}]");
                    site.Put("pdd", "orders", "[" +
                        "{\"owner_id\":\"9001\",\"order_sn\":\"P1\",\"order_status\":1,\"refund_status\":1,\"confirm_time\":\"2026-12-13 12:00:00\",\"receiver_name\":\"张三\"," + address + ",\"item_list\":[{\"goods_name\":\"杯子\",\"goods_spec\":\"白色\",\"goods_count\":2,\"goods_price\":10}]}," +
                        "{\"owner_id\":\"9001\",\"order_sn\":\"P2\",\"order_status\":2,\"refund_status\":1,\"confirm_time\":\"2026-12-13 11:00:00\",\"receiver_name\":\"李四\"," + address + ",\"item_list\":[]}," +
                        "{\"owner_id\":\"7\",\"order_sn\":\"Q1\",\"order_status\":1,\"refund_status\":1,\"confirm_time\":\"2026-12-13 10:00:00\",\"receiver_name\":\"王五\"," + address + ",\"item_list\":[]}]");
                    WebRequest.DefaultWebProxy = new WebProxy(Environment.GetEnvironmentVariable("MARKETSERVER_URL"));
                    Session db = OpenToolDb(dir);
                    db.ExecuteNonQuery("delete from bill_order");
                    StartWithOrderModules(db);

                    IDownloadBaseService download = ObjectGetter.GetServiceByName<IDownloadBaseService>("PDD");
                    OrderConditionEntity condition = new OrderConditionEntity { ShopId = 1, CreateOrUpdate = "Create", IsSortProperty = true };
                    download.Download(condition);
                    DownloadMessage message = download.GetOrderTotalResults(condition);

                    Assert.Equal(1, message.SuceesTotal);
                    Bill_order order = db.GetEntityListByWhere<Bill_order>("1=1").Single();
                    Assert.Equal("P1", order.Ordercode);
                    Assert.Equal(1, order.State);
                    Assert.Equal("杯子", db.GetEntityListByWhere<Bill_orderProduct>("bill_order_id={0}", order.Id).Single().Productname);

                    // Downloaded again, the stored order is updated and its products replaced in one transaction.
                    download.Download(condition);
                    System.Threading.Tasks.Task<DownloadMessage> again = System.Threading.Tasks.Task.Run(() => download.GetOrderTotalResults(condition));
                    Assert.True(again.Wait(30000), "the second download did not end");
                    Assert.Equal(1, again.Result.SuceesTotal);
                    Assert.Equal(order.Id, db.GetEntityListByWhere<Bill_orderProduct>("1=1").Single().Bill_order_id);
                }
                finally
                {
                    WebRequest.DefaultWebProxy = proxy;
                    Close(dir);
                }
            }
        }

        /// <summary>
        /// 下载订单's dialog: when the shop's download has run, the dialog says it is finished (and gives its buttons back) with the counts.
        /// </summary>
        [Fact]
        public void TheDownloadDialogReportsTheEndOfTheShopsDownload()
        {
            WithDownloadDialog((site, db, presenter, view) =>
            {
                presenter.DownLoadOfOrderDetail(new OrderConditionEntity { ShopId = 1, CreateOrUpdate = "Create", IsSortProperty = true });

                Control bar = view.Controls.Find("renrafenProgressBar", true).Single();
                Assert.Contains(bar.Controls.Cast<Control>(), c => c.Text.StartsWith("下载完成"));
            });
        }

        /// <summary>
        /// 下载订单 → 按订单编号下载 of an order the platform does not hold (the dialog, its presenter and the download service as the registers
        /// join them): the download ends with 下载失败订单 on; once the platform holds the order, 下载失败订单 saves it and turns itself off.
        /// </summary>
        [Fact]
        public void TheFailedOrderIsSavedByTheRetryOnceThePlatformHoldsIt()
        {
            WithDownloadDialog((site, db, presenter, view) =>
            {
                view.Show();
                Control retry = view.Controls.Find("btnDownFailOrder", true).Single();
                Action<string> click = delegate (string button)
                {
                    ((Button)view.Controls.Find(button, true).Single()).PerformClick();
                    Assert.True(((Thread)typeof(DownloadOfOrderDetailView).GetField("thread", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(view)).Join(30000), "the download did not end");
                };
                ((RadioButton)view.Controls.Find("rdDownloadByOrderCodes", true).Single()).Checked = true;
                view.Controls.Find("txtOrderCodes", true).Single().Text = "P9";

                click("btnStart");
                Assert.True(retry.Enabled);

                site.Put("pdd", "orders", "[{\"owner_id\":\"9001\",\"order_sn\":\"P9\",\"order_status\":1,\"refund_status\":1,\"confirm_time\":\"2026-12-13 12:00:00\",\"receiver_name\":\"张三\",\"receiver_phone\":\"13800000000\",\"province\":\"浙江省\",\"city\":\"杭州市\",\"town\":\"西湖区\",\"address\":\"文三路1号\",\"remark\":\"\",\"buyer_memo\":\"\",\"gift_list\":[],\"extra_delivery_list\":[],\"item_list\":[{\"goods_name\":\"杯子\",\"goods_spec\":\"白色\",\"goods_count\":1,\"goods_price\":10}]}]");
                click("btnDownFailOrder");

                Assert.Single(db.GetEntityListByWhere<Bill_order>("ordercode='P9'"));
                Assert.False(retry.Enabled);
            });
        }

        /// <summary>
        /// The download dialog of the tool's one shop as its presenter gives it, the shop held by the stand-in with no orders yet.
        /// </summary>
        private static void WithDownloadDialog(Action<Renrafen.Tests.MarketSite, Session, IDownloadOfOrderDetailPresenter, DownloadOfOrderDetailView> job)
        {
            string dir = Path.Combine(Path.GetTempPath(), "pddorder-" + Guid.NewGuid().ToString("N"));
            IWebProxy proxy = WebRequest.DefaultWebProxy;
            using (Renrafen.Tests.MarketSite site = new Renrafen.Tests.MarketSite())
            {
                try
                {
                    site.Put("pdd", "shops", "[{\"owner_id\":\"9001\",\"owner_name\":\"pddshop\",\"code\":\"c9001\",\"access_token\":\"t9001\",\"refresh_token\":\"r9001\"}]");
                    site.Put("pdd", "orders", "[]");
                    WebRequest.DefaultWebProxy = new WebProxy(Environment.GetEnvironmentVariable("MARKETSERVER_URL"));
                    Session db = OpenToolDb(dir);
                    StartWithOrderModules(db);
                    IDownloadOfOrderDetailPresenter presenter = ObjectGetter.GetPresenter<IDownloadOfOrderDetailPresenter>();
                    DownloadOfOrderDetailView view = ((jalrero.PDDOrderPrint.Presenter.DownloadOfOrderDetailPrensenter)presenter).View;
                    view.InitialView(new List<BeanWithImg> { new BeanWithImg("全部网店", "0", null), new BeanWithImg("pddshop", "1", null) }, presenter.OrderConditionPrensernter.DisplayView, 1);
                    job(site, db, presenter, view);
                    presenter.Dispose();
                }
                finally
                {
                    WebRequest.DefaultWebProxy = proxy;
                    Close(dir);
                }
            }
        }

        /// <summary>
        /// 导出 (the export dialog's presenter, as the registers join it): a row per product line of the chosen orders; export-and-delete
        /// then removes those orders.
        /// </summary>
        [Fact]
        public void ExportGivesARowPerProductLineOfTheChosenOrdersAndCanDeleteThem()
        {
            string dir = Path.Combine(Path.GetTempPath(), "pddorder-" + Guid.NewGuid().ToString("N"));
            try
            {
                Session db = OpenToolDb(dir);
                Shell.Start();
                Dictionary<string, int> ids = db.GetEntityListByWhere<Bill_order>("1=1").ToDictionary(o => o.Ordercode, o => o.Id);
                foreach (string name in new[] { "陶瓷杯", "帆布袋" })
                {
                    db.Insert(new Bill_orderProduct { Bill_order_id = ids["A1"], Ordercode = "A1", Productname = name, Nums = 1 });
                }
                db.Insert(new Bill_orderProduct { Bill_order_id = ids["A3"], Ordercode = "A3", Productname = "雨伞", Nums = 2 });
                IExportOrderPresenter presenter = ObjectGetter.GetPresenter<IExportOrderPresenter>();
                presenter.ExportOrderIdList = new List<int> { ids["A1"], ids["A2"] };

                Assert.Equal(2, presenter.GetExportOrderTable().Rows.Count);

                presenter.DeleteOrder();
                Assert.Equal(new[] { "A3" }, db.GetEntityListByWhere<Bill_order>("1=1").Select(o => o.Ordercode).ToArray());
            }
            finally
            {
                Close(dir);
            }
        }

        /// <summary>
        /// 删除 (the delete dialog's service, as the registers join it): the chosen orders leave the tool's order table, the others stay.
        /// </summary>
        /// <summary>
        /// The list's query on a fresh database: each order list (所有, 待发货, 待付款, 已发货) shows the orders' base columns first (the upgrade
        /// script's first rows), the tool's later columns after them, and the orders.
        /// </summary>
        [Fact]
        public void EachOrderListShowsTheOrdersBaseColumnsOnAFreshDatabase()
        {
            string dir = Path.Combine(Path.GetTempPath(), "pddorder-" + Guid.NewGuid().ToString("N"));
            try
            {
                OpenToolDb(dir);
                Shell.Start();
                foreach (int state in new[] { -1, 0, 1, 2 })
                {
                    OrderGridColumnAndDataEntity data = ObjectGetter.GetService<IOrderListService>().GetOrderListColumnAndData(
                        new OrderListSearchConditionEntity { shopId = -1, orderState = state, printState = -1, orderTimeValue = -1, unite = -1, combinationSort = "-1", shipCompanyId = -1, infoName = "全部信息" });

                    Assert.Equal(new[] { "orderCode", "state", "buyerNick", "receiverName" }, data.billGridColumnList.Take(4).Select(c => c.Columncode).ToArray());
                }
            }
            finally
            {
                Close(dir);
            }
        }

        [Fact]
        public void DeleteRemovesTheChosenOrders()
        {
            string dir = Path.Combine(Path.GetTempPath(), "pddorder-" + Guid.NewGuid().ToString("N"));
            try
            {
                Session db = OpenToolDb(dir);
                IList<int> ids = db.GetEntityListByWhere<Bill_order>("ordercode in ('A1','A3')").Select(o => o.Id).ToList();

                ObjectGetter.GetService<IBatchDeleteOrderService>().Delete(ids);

                Assert.Equal(new[] { "A2" }, db.GetEntityListByWhere<Bill_order>("1=1").Select(o => o.Ordercode).ToArray());
            }
            finally
            {
                Close(dir);
            }
        }

        /// <summary>
        /// 修改备注 (the seller note dialog's service, as the tool's registers join it): every chosen order gets its note (remark) and flag (remarktag) in the
        /// tool's order table, made by the tool's own upgrade script, and the service reports the end; an order not chosen keeps its note.
        /// </summary>
        [Fact]
        public void SellerNoteIsSavedOnEveryChosenOrder()
        {
            string dir = Path.Combine(Path.GetTempPath(), "pddorder-" + Guid.NewGuid().ToString("N"));
            try
            {
                Session db = OpenToolDb(dir);
                IList<int> ids = db.GetEntityListByWhere<Bill_order>("ordercode in ('A1','A2')").Select(o => o.Id).ToList();
                // The service reports through the shell's ToolServer.InvokeLabel (made by ToolServer.Initial in the program).
                typeof(Renrafen.ToolBox.Tool.ToolServer).GetField("_invokeLabel", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, new Label());

                IBatchEditSellerNoteService service = ObjectGetter.GetService<IBatchEditSellerNoteService>();
                ManualResetEvent finished = new ManualResetEvent(false);
                service.UpdateFinished += delegate { finished.Set(); };
                Dictionary<int, string> products;
                IList<Bill_order> orders = service.GetBillOrders(ids, out products);
                foreach (Bill_order order in orders)
                {
                    order.Remark = "加急";
                    order.RemarkTag = 1;
                }
                service.Update(orders);

                Assert.True(finished.WaitOne(10000));
                Dictionary<string, Bill_order> saved = db.GetEntityListByWhere<Bill_order>("1=1").ToDictionary(o => o.Ordercode);
                Assert.Equal("加急", saved["A1"].Remark);
                Assert.Equal(1, saved["A2"].RemarkTag);
                Assert.Equal("旧", saved["A3"].Remark);
            }
            finally
            {
                Close(dir);
            }
        }

        private static Renrafen.Tests.MarketSite ShipSite()
        {
            Renrafen.Tests.MarketSite site = new Renrafen.Tests.MarketSite();
            site.Put("pdd", "shops", "[{\"owner_id\":\"9001\",\"owner_name\":\"pddshop\",\"code\":\"c9001\",\"access_token\":\"t9001\",\"refresh_token\":\"r9001\"}]");
            site.Put("pdd", "orders", "[{\"owner_id\":\"9001\",\"order_sn\":\"A1\",\"order_status\":1,\"refund_status\":1}," +
                "{\"owner_id\":\"9001\",\"order_sn\":\"A2\",\"order_status\":1,\"refund_status\":4}," +
                "{\"owner_id\":\"9001\",\"order_sn\":\"A3\",\"order_status\":2,\"refund_status\":1}]");
            return site;
        }

        /// <summary>
        /// 批量发货 (the ship service, as the registers join it): each order goes to the platform with its courier and waybill; the one shipped
        /// there (the stand-in writes its waybill and order_status 2) is stored as shipped (2), the one the platform refuses (in after-sale)
        /// keeps its state and is reported failed.
        /// </summary>
        [Fact]
        public void ShipSendsEachOrderAndStoresTheShippedOnesAsShipped()
        {
            string dir = Path.Combine(Path.GetTempPath(), "pddorder-" + Guid.NewGuid().ToString("N"));
            using (Renrafen.Tests.MarketSite site = ShipSite())
            {
                try
                {
                    Session db = OpenToolDb(dir);
                    Shell.Start();
                    typeof(ToolServer).GetField("_invokeLabel", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, new Label());
                    IBatchSendItemService service = ObjectGetter.GetService<IBatchSendItemService>();
                    ManualResetEvent finished = new ManualResetEvent(false);
                    List<SendItemStateEntity> results = null;
                    service.SendItemFinished += delegate (List<SendItemStateEntity> states) { results = states; finished.Set(); };
                    IList<Bill_order> orders = service.GetNeedSendItemOrderList(db.GetEntityListByWhere<Bill_order>("ordercode in ('A1','A2')").Select(o => o.Id).ToList());
                    foreach (Bill_order order in orders)
                    {
                        order.Logisticscompanyid = 115;
                        order.Logisticsno = "YT" + order.Ordercode;
                    }

                    service.SendItem(orders);

                    Assert.True(finished.WaitOne(30000));
                    Dictionary<string, Bill_order> saved = db.GetEntityListByWhere<Bill_order>("1=1").ToDictionary(o => o.Ordercode);
                    Assert.Equal(2, saved["A1"].State);
                    Assert.Equal("YTA1", saved["A1"].Logisticsno);
                    Assert.Equal("中通快递", saved["A1"].Logisticscompany);
                    Assert.Equal(1, saved["A2"].State);
                    Assert.False(results.Single(r => r.orderId == saved["A2"].Id).Success);
                    Newtonsoft.Json.Linq.JObject shipped = Newtonsoft.Json.Linq.JArray.Parse(site.Read("pdd", "orders")).OfType<Newtonsoft.Json.Linq.JObject>().First();
                    Assert.Equal("2", (string)shipped["order_status"]);
                    Assert.Equal("YTA1", (string)shipped["tracking_number"]);
                }
                finally
                {
                    Close(dir);
                }
            }
        }

        /// <summary>
        /// 批量评价 (the rating service, as the registers join it): Pinduoduo has no rating call, so a rated order is marked seller-rated, a second
        /// rating marks it both-rated; an order not chosen stays unrated, and an order of no shop fails.
        /// </summary>
        [Fact]
        public void RatingMarksTheChosenOrdersRatedAndFailsAnOrderOfNoShop()
        {
            string dir = Path.Combine(Path.GetTempPath(), "pddorder-" + Guid.NewGuid().ToString("N"));
            try
            {
                Session db = OpenToolDb(dir);
                db.Insert(new Bill_order { Ordercode = "B9", Shopid = 9, State = 1, Isdelete = 0 });
                Shell.Start();
                typeof(ToolServer).GetField("_invokeLabel", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, new Label());
                IBatchTradeRateService service = ObjectGetter.GetService<IBatchTradeRateService>();
                AutoResetEvent finished = new AutoResetEvent(false);
                service.TradeRateFinished += delegate { finished.Set(); };
                IList<int> ids = db.GetEntityListByWhere<Bill_order>("ordercode in ('A1','B9')").Select(o => o.Id).ToList();

                service.TradeRate(service.GetBillOrder(ids), AppraiseLevelEnum.five, "好评");
                Assert.True(finished.WaitOne(10000));
                service.TradeRate(service.GetBillOrder(ids.Take(1).ToList()), AppraiseLevelEnum.five, "好评");
                Assert.True(finished.WaitOne(10000));

                Dictionary<string, Bill_order> saved = db.GetEntityListByWhere<Bill_order>("1=1").ToDictionary(o => o.Ordercode);
                Assert.Equal((int)AppraiseStateEnum.RATE_BUYER_SELLER, saved["A1"].Appraisestate);
                Assert.Equal((int)AppraiseStateEnum.RATE_UNBUYER_UNSELLER, saved["A2"].Appraisestate);
                Assert.Equal((int)AppraiseStateEnum.RATE_UNBUYER_UNSELLER, saved["B9"].Appraisestate);
            }
            finally
            {
                Close(dir);
            }
        }

        /// <summary>
        /// 扫描发货's look-up by waybill: the waiting orders found are refreshed from the platform: one in after-sale becomes a refund order (5),
        /// which the scan dialog does not ship; one shipped on the platform becomes shipped (2); one still waiting stays waiting (1).
        /// </summary>
        [Fact]
        public void ScanLookUpMarksAfterSaleOrdersRefundedAndPlatformShippedOnesShipped()
        {
            string dir = Path.Combine(Path.GetTempPath(), "pddorder-" + Guid.NewGuid().ToString("N"));
            using (ShipSite())
            {
                try
                {
                    Session db = OpenToolDb(dir);
                    Shell.Start();
                    IBatchSendItemService service = ObjectGetter.GetService<IBatchSendItemService>();
                    IList<Bill_order> orders = db.GetEntityListByWhere<Bill_order>("1=1");
                    foreach (Bill_order order in orders)
                    {
                        order.Logisticscompanyid = 115;
                        order.Logisticsno = "YT9";
                    }
                    service.UpdateBillOrder(orders);

                    Dictionary<string, int> states = service.GetOrderByLogisticNo("YT9").ToDictionary(o => o.Ordercode, o => o.State);

                    Assert.Equal(1, states["A1"]);
                    Assert.Equal(5, states["A2"]);
                    Assert.Equal(2, states["A3"]);
                }
                finally
                {
                    Close(dir);
                }
            }
        }

        /// <summary>
        /// 打印发货单 → 立即打印 (the list's button → the print dialog with its sender, printer and template, as the registers join them):
        /// the note's layout from Tool/ORDERCOMMON/Report is filled with each order's fields and printed through grproLib to the program's
        /// Print/ (the two orders of one receiver on one note, 合并打印 being ticked); the orders are marked printed, and the list's rows
        /// carry the mark to the next job, which saves them whole.
        /// </summary>
        [Fact]
        public void DeliveryNotePrintsEachOrdersFields()
        {
            string dir = Path.Combine(Path.GetTempPath(), "pddorder-" + Guid.NewGuid().ToString("N"));
            try
            {
                Session db = OpenToolDb(dir);
                StartWithOrderModules(db);
                foreach (string sql in File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Tool", "PDDORDER", "DB", "deliverytmp.sql")).Split(new[] { ";\n" }, StringSplitOptions.RemoveEmptyEntries))
                {
                    string statement = string.Join("\n", sql.Split('\n').Where(l => !l.TrimStart().StartsWith("--")));
                    if (statement.Trim().Length > 0) db.ExecuteNonQuery(statement);
                }
                db.Insert(new Bill_deliveryAddress { Shopid = 1, Contact = "赵发货", Isdefault = true });
                db.Insert(new Sys_ShopDefault { Shopid = 1, deliveryAddressId = db.GetEntityListByWhere<Bill_deliveryAddress>("1=1").Single().Id });
                string report = Path.Combine(AppConfig.CurrentDomainDirectory, "Tool", "ORDERCOMMON", "Report");
                Directory.CreateDirectory(report);
                File.WriteAllText(Path.Combine(report, "发货单.grf"), "<Report><DetailGrid><Field Name=\"ordernos\" DBFieldName=\"ordernos\"/><Field Name=\"shopName\" DBFieldName=\"shopName\"/></DetailGrid></Report>");
                string print = Path.Combine(AppConfig.CurrentDomainDirectory, "Print");
                Directory.CreateDirectory(print);
                string[] before = Directory.GetFiles(print);
                foreach (Bill_order order in db.GetEntityListByWhere<Bill_order>("1=1"))
                {
                    db.Insert(new Bill_orderProduct { Bill_order_id = order.Id, Ordercode = order.Ordercode, Productname = "杯子", Nums = 1, Price = 10 });
                }
                Form shell;
                OrderListView list = ShowList(out shell);
                list.LoadOrderListGridData(db.GetEntityListByWhere<Bill_order>("ordercode in ('A1','A3')"));
                DataGridView rows = (DataGridView)typeof(OrderListView).GetField("grdOrders", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(list);
                rows.SelectAll();
                System.Windows.Forms.Timer user = new System.Windows.Forms.Timer { Interval = 100 };
                user.Tick += delegate
                {
                    DeliveryPrintView dialog = Application.OpenForms.OfType<DeliveryPrintView>().FirstOrDefault(f => f.Visible);
                    if (dialog == null) return;
                    user.Stop();
                    ComboBox printers = (ComboBox)typeof(ChoosePrinterAndTmpView).GetField("cmbPrinter", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog.ChoosePrinterAndTmpView1);
                    printers.Items.Add("打印机1");
                    printers.SelectedItem = "打印机1";
                    typeof(DeliveryPrintView).GetMethod("btnPrint_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(dialog, new object[] { null, EventArgs.Empty });
                };
                user.Start();

                list.Controls.OfType<Control>().SelectMany(c => c.Controls.OfType<Button>()).Single(b => b.Text == "打印发货单").PerformClick();
                user.Stop();

                string text = File.ReadAllText(Directory.GetFiles(print).Except(before).Single());
                Assert.Contains("ordernos = A3,A1", text);
                Assert.Contains("shopName = pdd9001", text);
                Assert.Equal(new[] { 1, 0, 1 }, db.GetEntityListByWhere<Bill_order>("1=1").OrderBy(o => o.Ordercode).Select(o => o.Isdeliveryprinted).ToArray());
                Assert.All(rows.Rows.Cast<DataGridViewRow>(), r => Assert.Equal(1, ((Bill_order)r.Tag).Isdeliveryprinted));
                shell.Close();
            }
            finally
            {
                Close(dir);
            }
        }
            /// <summary>
        /// 打印提货单 (the list's button → BillOfLoadingPresenter, as the registers join it): the chosen orders' products are summed per name and
        /// sale property, printed with the template 提货单 through grproLib to the program's Print/, and the orders are marked printed.
        /// </summary>
        [Fact]
        public void BillOfLoadingSumsTheChosenOrdersProductsPrintsThemAndMarksTheOrders()
        {
            string dir = Path.Combine(Path.GetTempPath(), "pddorder-" + Guid.NewGuid().ToString("N"));
            try
            {
                Session db = OpenToolDb(dir);
                Shell.Start();
                string report = Path.Combine(AppConfig.CurrentDomainDirectory, "Tool", "ORDERCOMMON", "Report");
                Directory.CreateDirectory(report);
                File.WriteAllText(Path.Combine(report, "提货单.grf"), "<Report><DetailGrid><Field Name=\"itemName\" DBFieldName=\"itemName\"/><Field Name=\"nums\" DBFieldName=\"nums\"/></DetailGrid></Report>");
                string print = Path.Combine(AppConfig.CurrentDomainDirectory, "Print");
                Directory.CreateDirectory(print);
                string[] before = Directory.GetFiles(print);
                IList<Bill_order> orders = db.GetEntityListByWhere<Bill_order>("ordercode in ('A1','A2')");
                foreach (Bill_order order in orders)
                {
                    db.Insert(new Bill_orderProduct { Bill_order_id = order.Id, Ordercode = order.Ordercode, Productname = "杯子", Productsellproperty = "白色", Nums = 2, Price = 10 });
                }
                db.Insert(new Bill_orderProduct { Bill_order_id = orders[0].Id, Ordercode = orders[0].Ordercode, Productname = "杯子", Productsellproperty = "蓝色", Nums = 1, Price = 10 });

                IList<Bill_orderProduct> products = ObjectGetter.GetService<IBillOfLoadingService>().GetBillProdect(orders);
                ObjectGetter.GetPresenter<IBillOfLoadingPresenter>().Print(products, "打印机1");

                Assert.Equal(new[] { 4, 1 }, products.OrderByDescending(p => p.Nums).Select(p => p.Nums).ToArray());
                string text = File.ReadAllText(Directory.GetFiles(print).Except(before).Single());
                Assert.Contains("nums = 4", text);
                Assert.Equal(new[] { 1, 1, 0 }, db.GetEntityListByWhere<Bill_order>("1=1").OrderBy(o => o.Ordercode).Select(o => o.IsBillOfLoadingPrinted).ToArray());
            }
            finally
            {
                Close(dir);
            }
        }

        /// <summary>
        /// 打印快递单 → 立即打印 (the list's button → the single-printer view with its sender, template chooser and printer, as the registers
        /// join them; template 顺丰速运 of the order module): the orders are reported to Pinduoduo (pdd.open.waybill.type.report), get the
        /// template's courier and numbers from the start number and are marked printed on the chosen printer, which the slips carry; the list's
        /// rows show the courier and number at once.
        /// </summary>
        [Fact]
        public void ExpressSlipGivesTheOrdersTheCourierAndNumbersAndPrintsThemOnTheChosenPrinter()
        {
            string dir = Path.Combine(Path.GetTempPath(), "pddorder-" + Guid.NewGuid().ToString("N"));
            using (Renrafen.Tests.MarketSite site = ShipSite())
            {
                try
                {
                    Session db = OpenToolDb(dir);
                    StartWithOrderModules(db);
                    foreach (string sql in File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Tool", "PDDORDER", "DB", "logisticstmp.sql")).Split(new[] { ";\n" }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        string statement = string.Join("\n", sql.Split('\n').Where(l => !l.TrimStart().StartsWith("--")));
                        if (statement.Trim().Length > 0) db.ExecuteNonQuery(statement);
                    }
                    string report = Path.Combine(AppConfig.CurrentDomainDirectory, "Tool", "ORDERCOMMON", "Report");
                    Directory.CreateDirectory(report);
                    File.WriteAllText(Path.Combine(report, "顺丰速运.grf"), "<Report><DetailGrid><Field Name=\"logisticsNo\" DBFieldName=\"logisticsNo\"/></DetailGrid></Report>");
                    string print = Path.Combine(AppConfig.CurrentDomainDirectory, "Print");
                    Directory.CreateDirectory(print);
                    string[] before = Directory.GetFiles(print);
                    db.Insert(new Bill_deliveryAddress { Shopid = 1, Contact = "赵发货", Isdefault = true });
                    db.Insert(new Sys_ShopDefault { Shopid = 1, deliveryAddressId = db.GetEntityListByWhere<Bill_deliveryAddress>("1=1").Single().Id });
                    ObjectGetter.GetPresenter<IPrintSetPresenter>().SavePrintSet(new Bill_printSet { Usemultiprinter = false, Modifytime = DateTime.Now });
                    Form shell;
                    OrderListView list = ShowList(out shell);
                    list.LoadOrderListGridColumns(ObjectGetter.GetService<IOrderListService>().GetOrderListColumnAndData(new OrderListSearchConditionEntity { shopId = -1, orderState = -1, printState = -1, orderTimeValue = -1, unite = -1, combinationSort = "-1", shipCompanyId = -1, infoName = "全部信息" }).billGridColumnList, null);
                    list.LoadOrderListGridData(db.GetEntityListByWhere<Bill_order>("ordercode in ('A1','A3')"));
                    DataGridView rows = (DataGridView)typeof(OrderListView).GetField("grdOrders", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(list);
                    rows.SelectAll();
                    System.Windows.Forms.Timer user = new System.Windows.Forms.Timer { Interval = 100 };
                    user.Tick += delegate
                    {
                        LogisticsSinglePrintView dialog = Application.OpenForms.OfType<LogisticsSinglePrintView>().FirstOrDefault(f => f.Visible);
                        if (dialog == null) return;
                        user.Stop();
                        ComboBox printers = (ComboBox)typeof(ShipTmpAndLogisticNoView).GetField("cmbPrinter", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog.ShipTmpAndLogisticNoView);
                        printers.Items.Add("PrintToFile");
                        printers.SelectedItem = "PrintToFile";
                        ((TextBox)typeof(ShipTmpAndLogisticNoView).GetField("txtLogisticNo", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog.ShipTmpAndLogisticNoView)).Text = "755300400501";
                        ((CheckBox)typeof(LogisticsSinglePrintView).GetField("chkMergePrint", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog)).Checked = false;
                        typeof(LogisticsSinglePrintView).GetMethod("btnPrint_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(dialog, new object[] { null, EventArgs.Empty });
                    };
                    user.Start();

                    list.Controls.OfType<Control>().SelectMany(c => c.Controls.OfType<Button>()).Single(b => b.Text == "打印快递单").PerformClick();
                    user.Stop();

                    Assert.Equal(new[] { "A1", "A3" }, ((Newtonsoft.Json.Linq.JArray)Newtonsoft.Json.Linq.JArray.Parse(site.Read("pdd", "orders"))).Where(o => (string)o["waybill_type"] == "99").Select(o => (string)o["order_sn"]).ToArray());
                    Assert.Contains("\nPrinter: PrintToFile\n", File.ReadAllText(Directory.GetFiles(print).Except(before).Single()));
                    IList<Bill_order> printed = db.GetEntityListByWhere<Bill_order>("ordercode in ('A1','A3')").OrderBy(o => o.Ordercode).ToList();
                    Assert.All(printed, o => Assert.Equal("顺丰速运", o.Logisticscompany));
                    Assert.All(printed, o => Assert.Equal(1, o.Islogisticsprinted));
                    Assert.Contains("755300400501", printed.Select(o => o.Logisticsno));
                    Assert.NotEqual(printed[0].Logisticsno, printed[1].Logisticsno);
                    Assert.Equal(printed.Select(o => "顺丰速运 " + o.Logisticsno), rows.Rows.Cast<DataGridViewRow>().OrderBy(r => ((Bill_order)r.Tag).Ordercode).Select(r => r.Cells["logisticsCompany"].Value + " " + r.Cells["logisticsNo"].Value));
                    shell.Close();
                }
                finally
                {
                    Close(dir);
                }
            }
        }

        /// <summary>
        /// The tool's list view joined to its presenter as the tool's view does, shown in a form.
        /// </summary>
        private static OrderListView ShowList(out Form shell)
        {
            IOrderListPresenter presenter = ObjectGetter.GetPresenter<IOrderListPresenter>();
            OrderListView list = new OrderListView { OrderListPresenter = presenter };
            presenter.GetType().GetField("_orderListView", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(presenter, list);
            shell = new Form();
            shell.Controls.Add(list);
            shell.Show();
            return list;
        }

        /// <summary>
        /// The list view at its own size: the filter row's 查询 and 高级查询 lie within their row, clear of the job buttons below it; after a
        /// 高级查询 (its dialog confirmed empty: all orders), 查询 searches by the filter row again (仅快递单已打印: the one order with a slip), and
        /// the detail shows the order of the row it leaves selected, not the order chosen before that the query dropped.
        /// </summary>
        [Fact]
        public void QueryButtonsLieWithinTheirRowAndQuerySearchesByTheFilterRowAfterAHighSearch()
        {
            string dir = Path.Combine(Path.GetTempPath(), "pddorder-" + Guid.NewGuid().ToString("N"));
            try
            {
                Session db = OpenToolDb(dir);
                Shell.Start();
                db.ExecuteNonQuery("update bill_order set isLogisticsPrinted = 1 where ordercode = 'A2'");
                Form shell;
                OrderListView list = ShowList(out shell);
                shell.ClientSize = list.Size;
                Button[] buttons = list.Controls.OfType<Control>().SelectMany(c => c.Controls.OfType<Button>()).ToArray();
                Button download = buttons.Single(b => b.Text == "下载订单");
                foreach (Button query in buttons.Where(b => b.Text == "查询" || b.Text == "高级查询"))
                {
                    Assert.True(query.Parent.ClientRectangle.Contains(query.Bounds), query.Text + " " + query.Bounds + " " + query.Parent.ClientRectangle);
                    Assert.False(query.Parent.RectangleToScreen(query.Bounds).IntersectsWith(download.Parent.RectangleToScreen(download.Bounds)));
                }
                System.Windows.Forms.Timer user = new System.Windows.Forms.Timer { Interval = 100 };
                user.Tick += delegate
                {
                    HighSearchView dialog = Application.OpenForms.OfType<HighSearchView>().FirstOrDefault(f => f.Visible);
                    if (dialog == null) return;
                    user.Stop();
                    typeof(HighSearchView).GetMethod("btnOK_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(dialog, new object[] { null, EventArgs.Empty });
                };
                user.Start();
                buttons.Single(b => b.Text == "高级查询").PerformClick();
                user.Stop();
                DataGridView rows = (DataGridView)typeof(OrderListView).GetField("grdOrders", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(list);
                Assert.Equal(3, rows.Rows.Count);
                list.InitcmbPrintState((IList<Bean>)list.OrderListPresenter.GetType().GetMethod("GetAllPrintState", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(list.OrderListPresenter, null));
                ComboBox printState = (ComboBox)typeof(OrderListView).GetField("cmbPrintState", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(list);
                printState.SelectedItem = printState.Items.Cast<Bean>().Single(b => b.Name == "仅快递单已打印");
                rows.CurrentCell = rows.Rows.Cast<DataGridViewRow>().Single(r => ((Bill_order)r.Tag).Ordercode == "A3").Cells[0];
                TextBox detail = (TextBox)typeof(OrderListView).GetField("txtDetail", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(list);
                Assert.StartsWith("订单编号：A3 ", detail.Text);

                buttons.Single(b => b.Text == "查询").PerformClick();

                Assert.Equal(new[] { "A2" }, rows.Rows.Cast<DataGridViewRow>().Select(r => ((Bill_order)r.Tag).Ordercode).ToArray());
                Assert.True(rows.Rows[0].Selected);
                Assert.StartsWith("订单编号：A2 ", detail.Text);
                shell.Close();
            }
            finally
            {
                Close(dir);
            }
        }

        /// <summary>
        /// 打印设置 (PrintSetPresenter, as the registers join it with the order module's template services): the settings it saves are the ones
        /// that 打印快递单 reads to choose the single- or multi-printer view, and the chosen sender becomes the default.
        /// </summary>
        [Fact]
        public void PrintSettingsAreSavedForTheExpressSlipAndTheSenderBecomesTheDefault()
        {
            string dir = Path.Combine(Path.GetTempPath(), "pddorder-" + Guid.NewGuid().ToString("N"));
            try
            {
                Session db = OpenToolDb(dir);
                Shell.Start();
                db.Insert(new Bill_deliveryAddress { Contact = "甲", Isdefault = true });
                db.Insert(new Bill_deliveryAddress { Contact = "乙", Isdefault = false });
                int second = db.GetEntityListByWhere<Bill_deliveryAddress>("contact='乙'").Single().Id;
                IPrintSetPresenter presenter = ObjectGetter.GetPresenter<IPrintSetPresenter>();

                presenter.SavePrintSet(new Bill_printSet { Usemultiprinter = false, Logisticsprinters = "打印机1", Defaultlogisticsid = 4, Modifytime = DateTime.Now });
                presenter.SaveDefaultDeliver(second);

                Bill_printSet saved = ObjectGetter.GetService<IPrintSetService>().GetPrintSet();
                Assert.Equal("打印机1", saved.Logisticsprinters);
                Assert.False(saved.Usemultiprinter);
                Assert.Equal(new[] { "乙" }, presenter.GetDelivers().Where(d => d.Isdefault).Select(d => d.Contact).ToArray());
            }
            finally
            {
                Close(dir);
            }
        }
    }
}
