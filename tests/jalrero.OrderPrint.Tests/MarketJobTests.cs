using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Autofac;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using Jalrero.OrderCommon.DzmdInfo.View;
using jalrero.OrderPrint.DbEntity;
using jalrero.OrderPrint.DbEntity.ViewEntity;
using jalrero.OrderPrint.IPresenter;
using jalrero.OrderPrint.IService;
using Newtonsoft.Json.Linq;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.Tests;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Xunit;

namespace jalrero.OrderPrint.Tests
{
    /// <summary>
    /// The tool's marketplace jobs as the shell runs them: the shell's container, database and ToolServer with the registers of the
    /// tool and its modules, the tool's database; Taobao and Paipai sellers whose shops and orders the marketplace stand-in holds.
    /// </summary>
    public class MarketJobTests
    {
        private static readonly string Hours2Ago = DateTime.Now.AddHours(-2).ToString("yyyy-MM-dd HH:mm:ss");

        /// <summary>
        /// 订单下载 of a Taobao shop stores the seller's trades of the asked states (other states and sellers' stay out) with the
        /// tool's states, receiver and products.
        /// </summary>
        [Fact]
        public void TaobaoTradesOfTheAskedStatesAreDownloaded()
        {
            using (MarketSite market = new MarketSite())
            {
                market.Put("taobao", "shops", "[{\"user_id\":7301,\"nick\":\"tb-down\",\"type\":\"C\",\"session\":\"TOKEN-7301\"},{\"user_id\":7302,\"nick\":\"other\",\"session\":\"TOKEN-7302\"}]");
                market.Put("taobao", "trades", "[" + Trade("3201", "tb-down", "WAIT_SELLER_SEND_GOODS", "张三") + "," + Trade("3202", "tb-down", "WAIT_BUYER_CONFIRM_GOODS", "李四") + ","
                    + Trade("3203", "tb-down", "TRADE_CLOSED", "王五") + "," + Trade("3204", "other", "WAIT_SELLER_SEND_GOODS", "赵六") + "]");
                using (OrderSite site = StartShellWithTool())
                {
                    // The order modules' database: the tool's own (the tool folder's DB/nsdata.sdf), as the tool's start opens it.
                    File.Copy(new System.Data.SQLite.SQLiteConnectionStringBuilder(Common.CommonData.ConnString).DataSource, Path.Combine(AppConfig.CurrentDomainDirectory, "DB", "nsdata.sdf"), true);
                    Jalrero.OrderCommon.Common.CommonData.Initial("ORDERCOMMON");
                    int shopId = AddShop(1, "tb-down", "TOKEN-7301");

                    Download(shopId, "WAIT_SELLER_SEND_GOODS;WAIT_BUYER_CONFIRM_GOODS", 2);

                    IList<Bill_order> orders = site.Db.GetEntityListByWhere<Bill_order>("shopid={0}", shopId).OrderBy(o => o.Ordercode).ToList();
                    Assert.Equal(new[] { "3201", "3202" }, orders.Select(o => o.Ordercode).ToArray());
                    Assert.Equal(new[] { (int)OrderStateEnum.WAIT_SELLER_SEND_GOODS, (int)OrderStateEnum.WAIT_BUYER_CONFIRM_GOODS }, orders.Select(o => o.State).ToArray());
                    Assert.Equal("张三", orders[0].Receivername);
                    Bill_orderProduct product = site.Db.GetEntityListByWhere<Bill_orderProduct>("bill_order_id={0}", orders[0].Id).Single();
                    Assert.Equal("红色T恤", product.Productname);
                    Assert.Equal(2, product.Nums);
                }
            }
        }

        /// <summary>
        /// A Taobao shop saved with no auth expiry (a typed auth code leaves it unset): its download ends without an error (the
        /// session refresh after it took three days off DateTime.MinValue and threw, which the download window shows as a failed download).
        /// </summary>
        [Fact]
        public void ADownloadOfAShopWithNoStoredExpiryEndsWithoutAnError()
        {
            using (MarketSite market = new MarketSite())
            {
                market.Put("taobao", "shops", "[{\"user_id\":7311,\"nick\":\"tb-noexp\",\"type\":\"C\",\"session\":\"TOKEN-7311\"}]");
                market.Put("taobao", "trades", "[" + Trade("3211", "tb-noexp", "WAIT_SELLER_SEND_GOODS", "张三") + "]");
                using (OrderSite site = StartShellWithTool())
                {
                    File.Copy(new System.Data.SQLite.SQLiteConnectionStringBuilder(Common.CommonData.ConnString).DataSource, Path.Combine(AppConfig.CurrentDomainDirectory, "DB", "nsdata.sdf"), true);
                    Jalrero.OrderCommon.Common.CommonData.Initial("ORDERCOMMON");
                    int shopId = AddShop(1, "tb-noexp", "TOKEN-7311", false);

                    Download(shopId, "WAIT_SELLER_SEND_GOODS", 1);
                }
            }
        }

        /// <summary>
        /// A downloaded Taobao order: the seller note and flag go back to the trade; shipping (a waybill entered by hand) marks the
        /// trade shipped in the stand-in and the order shipped in the tool.
        /// </summary>
        [Fact]
        public void TaobaoNoteAndShipGoBackToTheStandIn()
        {
            using (MarketSite market = new MarketSite())
            {
                market.Put("taobao", "shops", "[{\"user_id\":7101,\"nick\":\"tb-orders\",\"type\":\"C\",\"session\":\"TOKEN-7101\"}]");
                market.Put("taobao", "companies", "[{\"id\":1,\"code\":\"OTHER\",\"name\":\"其他\"}]");
                market.Put("taobao", "trades", "[" + Trade("3001", "tb-orders", "WAIT_SELLER_SEND_GOODS", "张三") + "]");
                using (OrderSite site = StartShellWithTool())
                {
                    Bill_order order = StoredOrder(site, AddShop(1, "tb-orders", "TOKEN-7101"), "3001");

                    order.Orderremark = "周五前发";
                    order.Orderremarkflag = 2;
                    Assert.True(ObjectGetter.GetService<IBatchEditSellerNoteService>().UploadRemark(order));
                    JObject trade = TradeIn(market, "3001");
                    Assert.Equal("周五前发", (string)trade["seller_memo"]);
                    Assert.Equal(2, (int)trade["seller_flag"]);

                    order.Logisticsno = "YT100200";
                    Assert.Equal(string.Empty, OffThread(() => ObjectGetter.GetService<IBatchSendItemService>().ScanCodeSendItem(order)));
                    trade = TradeIn(market, "3001");
                    Assert.Equal("WAIT_BUYER_CONFIRM_GOODS", (string)trade["status"]);
                    Assert.Equal("YT100200", (string)trade["shipping"]["out_sid"]);
                    Assert.Equal((int)OrderStateEnum.WAIT_BUYER_CONFIRM_GOODS, site.Order(order.Id).State);
                }
            }
        }

        /// <summary>
        /// 批量评价 of a finished Taobao order: the rating goes to the trade in the stand-in and the tool's finished event reports it done.
        /// </summary>
        [Fact]
        public void TaobaoRateGoesBackToTheStandIn()
        {
            using (MarketSite market = new MarketSite())
            {
                market.Put("taobao", "shops", "[{\"user_id\":7102,\"nick\":\"tb-rate\",\"type\":\"C\",\"session\":\"TOKEN-7102\"}]");
                market.Put("taobao", "trades", "[" + Trade("3011", "tb-rate", "TRADE_FINISHED", "张三") + "]");
                using (OrderSite site = StartShellWithTool())
                {
                    Bill_order order = StoredOrder(site, AddShop(1, "tb-rate", "TOKEN-7102"), "3011");
                    IBatchTradeRateService rate = ObjectGetter.GetService<IBatchTradeRateService>();
                    List<TradeRateStateEntity> states = null;
                    TradeRateFinished finished = list => states = list;
                    rate.TradeRateFinished += finished;
                    try
                    {
                        rate.TradeRate(new List<Bill_order> { order }, AppraiseLevelEnum.good, "好买家");
                        Pump(() => states != null);
                    }
                    finally
                    {
                        rate.TradeRateFinished -= finished;
                    }

                    Assert.True(states.Single().Success);
                    Assert.True((bool)TradeIn(market, "3011")["seller_rate"]);
                }
            }
        }

        /// <summary>
        /// 快递账号设置 as the outlet-account e-waybill fetch opens it for 圆通 (no account kept): the account typed there is the one that
        /// fetch reads, and the dialog of 电子面单网点账号设置 (the courier's code, YTO) shows the same account.
        /// </summary>
        [Fact]
        public void CourierAccountTypedInItsDialogIsTheOneTheWaybillFetchReads()
        {
            using (new MarketSite())
            using (StartShellWithTool())
            {
                using (AddKdInfoView dialog = new AddKdInfoView("圆通"))
                {
                    dialog.Controls["txtAccount"].Text = "yto-7103";
                    dialog.Controls["txtPassword"].Text = "pw-7103";
                    Assert.True(dialog.SaveAccount());
                }

                Assert.Equal("yto-7103/pw-7103", ObjectGetter.GetPresenter<IPrintCommonPresenter>().GetAccount("圆通"));
                using (AddKdInfoView dialog = new AddKdInfoView("YTO"))
                {
                    Assert.Equal("yto-7103", dialog.Controls["txtAccount"].Text);
                }
            }
        }

        /// <summary>
        /// 回收菜鸟运单号 of an order whose cainiao number the seller was handed out: the stand-in marks the number recycled and the
        /// order loses it; recycling it again is refused with the platform's reason.
        /// </summary>
        [Fact]
        public void RecycledCainiaoNumberIsMarkedInTheStandInAndLeavesTheOrder()
        {
            using (MarketSite market = new MarketSite())
            {
                market.Put("taobao", "shops", "[{\"user_id\":7501,\"nick\":\"tb-cn\",\"type\":\"C\",\"session\":\"TOKEN-7501\"}]");
                market.Put("taobao", "accounts", "[{\"ShipperCode\":\"YTO\",\"CustomerName\":\"tb-cn\",\"Balance\":10}]");
                market.Put("taobao", "waybills", "{\"numbers\":[{\"ShipperCode\":\"YTO\",\"LogisticCode\":\"100000000007\",\"OrderCode\":\"3501\",\"CustomerName\":\"tb-cn\",\"Cancelled\":false}]}");
                using (OrderSite site = StartShellWithTool())
                {
                    // The order modules' database: the tool's own, as the tool's start opens it.
                    File.Copy(new System.Data.SQLite.SQLiteConnectionStringBuilder(Common.CommonData.ConnString).DataSource, Path.Combine(AppConfig.CurrentDomainDirectory, "DB", "nsdata.sdf"), true);
                    Jalrero.OrderCommon.Common.CommonData.Initial("ORDERCOMMON");
                    int shopId = AddShop(1, "tb-cn", "TOKEN-7501");
                    Bill_order order = site.Order(site.AddOrder("3501", "张三", 20m, "红色T恤", 10m, 2));
                    order.Shopid = shopId;
                    order.Logisticsno = "100000000007";
                    order.Logisticscompanyid = 3;
                    order.Logisticscompany = "圆通速递";
                    order.PrintedShopId = shopId;
                    order.Islogisticsprinted = 1;
                    site.Db.UpdateByKey(order);
                    IOrdersPrintPresenter presenter = ObjectGetter.GetPresenter<IOrdersPrintPresenter>();

                    IList<Bill_order> updated = new List<Bill_order>();
                    Assert.Equal("", presenter.Cancel(new List<Bill_order> { order }, ref updated));

                    Assert.True((bool)JObject.Parse(market.Read("taobao", "waybills"))["numbers"][0]["Cancelled"]);
                    Assert.Equal("", site.Order(order.Id).Logisticsno);
                    order.Logisticsno = "100000000007";
                    Assert.StartsWith("取消电子面单：100000000007失败，原因：", presenter.Cancel(new List<Bill_order> { order }, ref updated));
                }
            }
        }

        /// <summary>
        /// 短信提醒 of shipped orders with the type-2 template (as the SMS tool saves it, for the order's shop): each receiver gets the
        /// template filled with the order's fields through the SMS gateway stand-in.
        /// </summary>
        [Fact]
        public void ShipReminderGoesThroughTheSmsGatewayWithTheTemplateFilled()
        {
            using (MarketSite market = new MarketSite())
            {
                market.Put("sms", "users", "[{\"account\":\"sms-7601\",\"leftCount\":50}]");
                using (OrderSite site = StartShellWithTool())
                {
                    File.Copy(new System.Data.SQLite.SQLiteConnectionStringBuilder(Common.CommonData.ConnString).DataSource, Path.Combine(AppConfig.CurrentDomainDirectory, "DB", "nsdata.sdf"), true);
                    Jalrero.OrderCommon.Common.CommonData.Initial("ORDERCOMMON");
                    ObjectGetter.GetDao<Jalrero.OrderCommon.SmsTmp.IDao.ISMSTemplateManageDao>().InsertOrUpdateSmsTemplate(new Jalrero.OrderCommon.SmsTmp.DbEntity.Sys_SmsDefualtTemplate
                    {
                        TemplateType = 2, ShopId = "1", IsWork = "True", TemplateSkuName = "发货提醒", ModifyTime = DateTime.Now,
                        TemplateMessage = "【店】[收货人姓名]您好，订单[订单编号]已由[快递公司]发出，单号[快递单号]"
                    });
                    Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("APPConfig", "SMSC", "SMSCUSER", "sms-7601");
                    Bill_order order = site.Order(site.AddOrder("3601", "张三", 20m, "红色T恤", 10m, 2));
                    order.Receivermobile = "13900000001";
                    order.Logisticscompany = "圆通速递";
                    order.Logisticsno = "YT3601";

                    string message = OffThread(() => ObjectGetter.GetPresenter<IBatchSendItemPresenter>().SendSmsMessage(null, new List<Bill_order> { order }, 2));

                    Assert.Equal("", message);
                    JObject sent = (JObject)Assert.Single(JArray.Parse(market.Read("sms", "messages")));
                    Assert.Equal("13900000001", (string)sent["mobile"]);
                    Assert.Equal("【店】张三您好，订单3601已由圆通速递发出，单号YT3601", (string)sent["content"]);
                }
            }
        }

        /// <summary>
        /// 好评提醒 after 批量评价 of two loaded orders of which only one was rated (the other skipped, or the rating stopped before it):
        /// only the rated order's receiver gets the type-3 text.
        /// </summary>
        [Fact]
        public void RateReminderGoesOnlyToTheRatedOrder()
        {
            using (MarketSite market = new MarketSite())
            {
                market.Put("sms", "users", "[{\"account\":\"sms-7602\",\"leftCount\":50}]");
                using (OrderSite site = StartShellWithTool())
                {
                    File.Copy(new System.Data.SQLite.SQLiteConnectionStringBuilder(Common.CommonData.ConnString).DataSource, Path.Combine(AppConfig.CurrentDomainDirectory, "DB", "nsdata.sdf"), true);
                    Jalrero.OrderCommon.Common.CommonData.Initial("ORDERCOMMON");
                    ObjectGetter.GetDao<Jalrero.OrderCommon.SmsTmp.IDao.ISMSTemplateManageDao>().InsertOrUpdateSmsTemplate(new Jalrero.OrderCommon.SmsTmp.DbEntity.Sys_SmsDefualtTemplate
                    {
                        TemplateType = 3, ShopId = "1", IsWork = "True", TemplateSkuName = "好评提醒", ModifyTime = DateTime.Now, TemplateMessage = "【店】[收货人姓名]您好，谢谢好评"
                    });
                    Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("APPConfig", "SMSC", "SMSCUSER", "sms-7602");
                    Bill_order rated = site.Order(site.AddOrder("3611", "张三", 20m, "红色T恤", 10m, 2));
                    Bill_order skipped = site.Order(site.AddOrder("3612", "李四", 20m, "红色T恤", 10m, 2));
                    rated.Receivermobile = "13900000011";
                    skipped.Receivermobile = "13900000012";
                    List<TradeRateStateEntity> states = new List<TradeRateStateEntity> { new TradeRateStateEntity { orderId = rated.Id, Success = true } };

                    string message = OffThread(() => ObjectGetter.GetPresenter<IBatchTradeRatePresenter>().SendSmsMessage(states, new List<Bill_order> { rated, skipped }, 3));

                    Assert.Equal("", message);
                    JObject sent = (JObject)Assert.Single(JArray.Parse(market.Read("sms", "messages")));
                    Assert.Equal("13900000011", (string)sent["mobile"]);
                }
            }
        }

        /// <summary>
        /// The decryption before 获取又一电子面单号 of two orders of one buyer that carry the same OAID (the stand-in answers its receiver
        /// once): both orders take the receiver and stay in the list.
        /// </summary>
        [Fact]
        public void OrdersOfOneOaidAreBothDecrypted()
        {
            using (MarketSite market = new MarketSite())
            {
                market.Put("taobao", "shops", "[{\"user_id\":7701,\"nick\":\"tb-oaid\",\"type\":\"C\",\"session\":\"TOKEN-7701\"}]");
                market.Put("taobao", "receivers", "[{\"oaid\":\"OA-7701\",\"name\":\"张三\",\"mobile\":\"13900000077\",\"town\":\"西溪街道\",\"address_detail\":\"文三路1号\"}]");
                using (OrderSite site = StartShellWithTool())
                {
                    int shopId = AddShop(1, "tb-oaid", "TOKEN-7701");
                    List<Bill_order> orders = new[] { "3701", "3702" }.Select(tid => StoredOrder(site, shopId, tid)).ToList();
                    orders.ForEach(o => o.OAID = "OA-7701");
                    IOrderListPresenter presenter = ObjectGetter.GetPresenter<IOrderListPresenter>();
                    // The notice of orders left out, should one be, is closed as the user would.
                    System.Windows.Forms.Timer user = new System.Windows.Forms.Timer { Interval = 100 };
                    user.Tick += delegate { Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList().ForEach(f => f.Close()); };
                    user.Start();

                    IList<Bill_order> decrypted = (IList<Bill_order>)presenter.GetType().GetMethod("GetOrderListDecryptData", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(presenter, new object[] { orders, "1004" });

                    user.Stop();
                    Assert.Equal(2, decrypted.Count);
                    Assert.All(decrypted, o => Assert.Equal("13900000077", o.Receivermobile));
                    Assert.All(decrypted, o => Assert.Equal("西溪街道文三路1号", o.Receiverstreetaddress));
                }
            }
        }

        /// <summary>
        /// 立即打印 with 智能检测是否可派送: an order to a place the marketplace lists as unreachable for the template's courier is held back
        /// with its reason; one to another place passes.
        /// </summary>
        [Fact]
        public void TheSmartCheckHoldsBackAnOrderToAnUnreachablePlace()
        {
            using (MarketSite market = new MarketSite())
            {
                market.Put("taobao", "shops", "[{\"user_id\":7401,\"nick\":\"tb-reach\",\"type\":\"C\",\"session\":\"TOKEN-7401\"}]");
                market.Put("taobao", "unreachable", "[{\"province\":\"西藏自治区\",\"city\":\"\"}]");
                using (OrderSite site = StartShellWithTool())
                {
                    File.Copy(new System.Data.SQLite.SQLiteConnectionStringBuilder(Common.CommonData.ConnString).DataSource, Path.Combine(AppConfig.CurrentDomainDirectory, "DB", "nsdata.sdf"), true);
                    Jalrero.OrderCommon.Common.CommonData.Initial("ORDERCOMMON");
                    int shopId = AddShop(1, "tb-reach", "TOKEN-7401");
                    new Session(AppConfig.DbType, AppConfig.SqlServerCe_Conn).ExecuteNonQuery("update sys_shop set orderDeadLine={0} where id={1}", DateTime.Now.AddDays(30), shopId);
                    var far = new Jalrero.OrderCommon.Common.DbEntity.Bill_orders { Shopid = shopId, Receiverdistrict = "西藏自治区 拉萨市 城关区", Receiverdistrictid = 1, Orderremark = "", Buyermessage = "" };
                    var near = new Jalrero.OrderCommon.Common.DbEntity.Bill_orders { Shopid = shopId, Receiverdistrict = "浙江省 杭州市 西湖区", Receiverdistrictid = 1, Orderremark = "", Buyermessage = "" };

                    object[] result = ObjectGetter.GetPresenter<Jalrero.OrderCommon.LogisticsTmp.IPresenter.ILogisticsAddressReachablePresenter>().SmartCheckProvinceWithBill(
                        new[] { far, near }, new Jalrero.OrderCommon.Common.DbEntity.Sys_shipTemplate { Id = 1, Shipcompanyid = 3 });

                    var passed = (Dictionary<Jalrero.OrderCommon.Common.DbEntity.Bill_orders, bool>)result[2];
                    Assert.False(passed[far]);
                    Assert.Contains("西藏自治区", ((Dictionary<Jalrero.OrderCommon.Common.DbEntity.Bill_orders, string>)result[0])[far]);
                    Assert.True(passed[near]);
                }
            }
        }

        /// <summary>
        /// 订单下载 of a Paipai shop: a deal waiting for shipping is stored from the list, a shipped one from its detail (with its
        /// courier); the tool's states, receiver, money in yuan and products.
        /// </summary>
        [Fact]
        public void PaipaiDealsAreDownloadedFromTheListAndTheDetail()
        {
            using (MarketSite market = new MarketSite())
            {
                market.Put("paipai", "shops", "[{\"uin\":\"10021\",\"accessToken\":\"PP-TOKEN\"}]");
                market.Put("paipai", "deals", "[" + Deal("PD01", "DS_WAIT_SELLER_DELIVERY", "孙七") + "," + Deal("PD02", "DS_WAIT_BUYER_RECEIVE", "周八") + "]");
                using (OrderSite site = StartShellWithTool())
                {
                    int shopId = AddShop(2, "10021", "PP-TOKEN");

                    Download(shopId, null, 2);

                    IList<Bill_order> orders = site.Db.GetEntityListByWhere<Bill_order>("shopid={0}", shopId).OrderBy(o => o.Ordercode).ToList();
                    Assert.Equal(new[] { "PD01", "PD02" }, orders.Select(o => o.Ordercode).ToArray());
                    Assert.Equal(new[] { (int)OrderStateEnum.WAIT_SELLER_SEND_GOODS, (int)OrderStateEnum.WAIT_BUYER_CONFIRM_GOODS }, orders.Select(o => o.State).ToArray());
                    Assert.Equal("孙七", orders[0].Buyername);
                    Assert.Equal(45m, orders[0].Payment);
                    Assert.Equal("SF9001", orders[1].Logisticsno);
                    Bill_orderProduct product = site.Db.GetEntityListByWhere<Bill_orderProduct>("bill_order_id={0}", orders[0].Id).Single();
                    Assert.Equal("拍拍帽子", product.Productname);
                    Assert.Equal(20m, product.Price);
                }
            }
        }

        /// <summary>
        /// A Paipai shop whose auth code the marketplace does not know (a Taobao one opens the shell's re-authorisation window):
        /// the download's count ends not ok, so the download window stops, and nothing is stored.
        /// </summary>
        [Fact]
        public void UnknownAuthCodeStopsTheDownloadWithoutOrders()
        {
            using (MarketSite market = new MarketSite())
            {
                market.Put("paipai", "shops", "[{\"uin\":\"10031\",\"accessToken\":\"PP-TOKEN-31\"}]");
                market.Put("paipai", "deals", "[" + Deal("PD31", "DS_WAIT_SELLER_DELIVERY", "孙七").Replace("10021", "10031") + "]");
                using (OrderSite site = StartShellWithTool())
                {
                    int shopId = AddShop(2, "10031", "EXPIRED-TOKEN");
                    IDownloadOfOrderDetailService download = ObjectGetter.GetService<IDownloadOfOrderDetailService>();
                    int totalPage = 0;

                    DownloadMessage message = OffThread(() => download.GetOrderTotalResults(Condition(shopId, null), ref totalPage));

                    Assert.False(message.IsOk);
                    Assert.Equal(0, message.TotalResults);
                    Assert.Empty(site.Db.GetEntityListByWhere<Bill_order>("shopid={0}", shopId));
                }
            }
        }

        /// <summary>
        /// A Taobao order of the shop as the download stores it, shipped offline (logistics type 0).
        /// </summary>
        private static Bill_order StoredOrder(OrderSite site, int shopId, string tid)
        {
            int id = site.AddOrder(tid, "张三", 50m, "红色T恤", 20m, 2);
            site.Db.ExecuteNonQuery("update bill_order set shopid=" + shopId + ", logisticstype=0 where id=" + id);
            return site.Order(id);
        }

        private static string Trade(string tid, string nick, string status, string receiver)
        {
            return "{\"tid\":" + tid + ",\"seller_nick\":\"" + nick + "\",\"status\":\"" + status + "\",\"type\":\"fixed\",\"created\":\"" + Hours2Ago + "\",\"modified\":\"" + Hours2Ago
                + "\",\"pay_time\":\"" + Hours2Ago + "\",\"buyer_nick\":\"buyer" + tid + "\",\"receiver_name\":\"" + receiver + "\",\"receiver_state\":\"浙江省\",\"receiver_city\":\"杭州市\","
                + "\"receiver_district\":\"西湖区\",\"receiver_address\":\"文三路1号\",\"receiver_mobile\":\"13900000000\",\"payment\":\"50.00\",\"post_fee\":\"10.00\",\"total_fee\":\"40.00\","
                + "\"orders\":[{\"oid\":" + tid + "1,\"title\":\"红色T恤\",\"num\":2,\"price\":\"20.00\",\"num_iid\":600001,\"outer_iid\":\"TS-R\",\"status\":\"" + status + "\"}]}";
        }

        private static string Deal(string code, string state, string receiver)
        {
            return "{\"SellerUin\":\"10021\",\"DealCode\":\"" + code + "\",\"DealState\":\"" + state + "\",\"CreateTime\":\"" + Hours2Ago + "\",\"PayTime\":\"" + Hours2Ago
                + "\",\"BuyerUin\":20001,\"BuyerName\":\"pp-buyer\",\"ReceiverName\":\"" + receiver + "\",\"ReceiverAddress\":\"广东省 深圳市 南山区 科技园1号\",\"ReceiverMobile\":\"13700000000\","
                + "\"DealPayFeeTotal\":4500,\"Freight\":500,\"TransportType\":\"TRANSPORT_EXPRESS\",\"DealRateState\":\"DEAL_RATE_BUYER_NO_SELLER_NO\","
                + (state == "DS_WAIT_BUYER_RECEIVE" ? "\"WuliuCompany\":\"顺丰速运\",\"WuliuCode\":\"SF9001\"," : string.Empty)
                + "\"ItemList\":[{\"DealSubCode\":\"" + code + "-1\",\"ItemCode\":\"PPI01\",\"ItemName\":\"拍拍帽子\",\"ItemLocalCode\":\"H1\",\"ItemDealPrice\":2000,\"ItemDealCount\":2,\"ItemDealState\":\"" + state + "\"}]}";
        }

        private static JObject TradeIn(MarketSite market, string tid)
        {
            return JArray.Parse(market.Read("taobao", "trades")).OfType<JObject>().Single(t => (string)t["tid"] == tid);
        }

        private static OrderConditionEntity Condition(int shopId, string state)
        {
            return new OrderConditionEntity { ShopId = shopId, State = state, CreateOrUpdate = "Create", StartTime = DateTime.Now.AddDays(-1), EndTime = DateTime.Now };
        }

        /// <summary>
        /// The download as its window runs it (the total, then the orders), until the orders (of one product each) are stored.
        /// </summary>
        private static void Download(int shopId, string state, int expected)
        {
            IDownloadOfOrderDetailService download = ObjectGetter.GetService<IDownloadOfOrderDetailService>();
            int totalPage = 0;
            DownloadMessage total = OffThread(() => download.GetOrderTotalResults(Condition(shopId, state), ref totalPage));
            Assert.True(total.IsOk, total.ErrorMessage);
            Assert.Equal(expected, total.TotalResults);
            DownloadMessage message = OffThread(() => download.DownloadOrderDetail(Condition(shopId, state)));
            Assert.True(message.IsOk, message.ErrorMessage);
            Session db = new Session(DbTypeEnum.Sqlite, Common.CommonData.ConnString);
            // The orders are saved by the download's workers, each with its one product.
            Pump(() => db.ExecuteScalarToInt("select count(*) from bill_orderProduct p join bill_order o on p.bill_order_id=o.id where o.shopid=" + shopId) == expected);
        }

        /// <summary>
        /// The shell started in this test's folder (its container, database and ToolServer), the tool's and its modules' registers
        /// run into that container and the tool's database opened.
        /// </summary>
        internal static OrderSite StartShellWithTool()
        {
            Directory.CreateDirectory(Path.Combine(AppConfig.CurrentDomainDirectory, "DB"));
            Assembly shell = Assembly.Load("Renrafen.ToolBox");
            IContainer container = (IContainer)Call(shell.GetType("Renrafen.ToolBox.Program"), "BuildContainer");
            ObjectGetter.Container = container;
            Type programPresenter = shell.GetType("Renrafen.ToolBox.Presenter.ProgramPresenter");
            Call(programPresenter, "SetupDatabase");
            Call(programPresenter, "InitialToolServer");
            return new OrderSite(container);
        }

        /// <summary>
        /// A shop saved in the shell as its set-up saves it (platform, seller account, the auth code encrypted); a new id each test.
        /// </summary>
        private static int AddShop(int sysId, string account, string token, bool withExpiry = true)
        {
            Sys_shop shop = new Sys_shop();
            shop.Sysid = sysId;
            shop.Name = "测试店 " + account + " " + Guid.NewGuid().ToString("N").Substring(0, 6);
            shop.Username = account;
            shop.Remark = account;
            shop.Authcode = RijndaelCrypt.EncryptTo(token);
            if (withExpiry)
            {
                shop.R2_expires_in = DateTime.Now.AddDays(30);
                shop.W2_expires_in = DateTime.Now.AddDays(30);
            }
            return new Session(AppConfig.DbType, AppConfig.SqlServerCe_Conn).Insert(shop).Id;
        }

        /// <summary>
        /// Runs the job on a worker, as the tool's windows do, while this thread runs its messages (the calls through ToolServer.InvokeLabel).
        /// </summary>
        private static T OffThread<T>(Func<T> job)
        {
            T result = default(T);
            Exception error = null;
            bool done = false;
            Thread worker = new Thread(() =>
            {
                try
                {
                    result = job();
                }
                catch (Exception e)
                {
                    error = e;
                }
                done = true;
            });
            worker.Start();
            Pump(() => done);
            if (error != null)
            {
                throw new InvalidOperationException(error.ToString());
            }
            return result;
        }

        private static void Pump(Func<bool> done)
        {
            DateTime end = DateTime.Now.AddSeconds(60);
            while (!done())
            {
                Assert.True(DateTime.Now < end, "timed out");
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        private static object Call(Type type, string method)
        {
            return type.GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
        }
    }
}
